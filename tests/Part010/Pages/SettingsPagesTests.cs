/*
 * Tests the settings pages and the dialogs they open. Pick, Type, Press and the local Slide change
 * a row. Answer and AnswerFile prepare the dialog a press opens, Reply collects the messages
 * shown, and Conf reads the result from the project XML. Some tests change state that outlives the
 * project: the controller's character ranges are reset in finally, and the row added to the
 * address book's image database is deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using calravia.AddressBook;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;
using Xunit;
using static calravia.Tests.Part010.ProgramUi;
using AB = calravia.AddressBook.Managers;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;

namespace calravia.Tests.Part010.Pages
{
    /// <summary>
    /// The settings pages of the tree (call, contacts, setup, video, audio, light point, homepage,
    /// password) and the dialogs they open, driven as a user does.
    /// </summary>
    [Collection(ProgramUi.Name)]
    public class SettingsPagesTests
    {
        /// <summary>Moves the property's slider to value.</summary>
        static void Slide(PropertyGrid page, int id, int value)
        {
            // Editor returns the row's editing control, which for these rows is a TrackBar.
            var bar = (TrackBar)Editor(page, id);
            bar.Value = value;
            // Setting Value from code does not raise Scroll, so OnScroll is invoked through
            // reflection to let the page react as to a user's drag.
            typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
        }

        /// <summary>Answers the next file dialog with file.</summary>
        static void AnswerFile(string file)
        {
            // The filter matches only the next form whose type name ends in DialogForm, so other
            // forms shown meanwhile are not answered.
            Answer<Form>(f => {
                // Declared null first so the lambda can call itself; it yields every descendant
                // control, each before its own children.
                Func<Control, IEnumerable<Control>> all = null;
                all = c => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(all(x)));
                // The file name goes into the last ComboBox in that order, and AcceptButton
                // confirms it.
                all(f).Last(c => c.GetType() == typeof(ComboBox)).Text = file;
                f.AcceptButton.PerformClick();
            }, f => f.GetType().FullName.EndsWith("DialogForm"));
        }

        /// <summary>
        /// Each case picks an index from a list row and expects its stored value, e.g. index 2 on
        /// contacts row 2 stores size "24".
        /// </summary>
        [Theory]
        [InlineData("call_node", 2, 1, "//pe_param//call_param/insert_type", "1")]
        [InlineData("call_node", 5, 2, "//pe_param//call_param/ring_tone", "2")]
        [InlineData("contacts_node", 2, 2, "//pe_param//contacts/size", "24")]
        [InlineData("contacts_node", 4, 1, "//pe_param//contacts/order_by", "1")]
        public void APickedEntryIsWrittenToConf(string node, int id, int index, string xpath, string value)
        {
            Ui(() => {
                NewProject("Picked", 0);
                Pick(Page(node), id, index);
                Assert.Equal(value, Conf(xpath));
                Assert.True(AppHelper.PrjManager.IsModified());
            });
        }

        /// <summary>The first display selects the page's root (id 0); a timeout changed to 7 and back to
        /// 5 is 5 in the project.</summary>
        [Fact]
        public void TheCallTimeoutGoesBackToItsFirstValue()
        {
            Ui(() => {
                NewProject("Timeout", 0);
                var call = Page("call_node");
                // Row 3 first shows 5; index 7 writes "7" and index 5 writes "5", so index and
                // value match in this list.
                Assert.Equal("5", call.FindProperty(3).Property.Value.DisplayString);
                Pick(call, 3, 7);
                Assert.Equal("7", Conf("//pe_param//call_param/LocalRecallTime"));
                Pick(Page("call_node"), 3, 5);
                Assert.Equal("5", Conf("//pe_param//call_param/LocalRecallTime"));
            });
        }

        [Fact]
        public void TheLightPointIsEnabledAddressedAndDisabled()
        {
            Ui(() => {
                NewProject("Light", 0);
                var page = Page("lightPoint_node");
                // Row 2 is disabled at first; index 1 on row 1 writes address 11.
                Assert.False(page.FindProperty(2).Property.Enabled);
                Pick(page, 1, 1);
                Assert.Equal("11", Conf("//pe_param//light_settings/light_addr"));
                Pick(Page("lightPoint_node"), 2, 4);
                // Index 4 on row 2 and index 8 on row 3 together give address 59.
                Pick(Page("lightPoint_node"), 3, 8);
                Assert.Equal("59", Conf("//pe_param//light_settings/light_addr"));
                // Index 0 on row 1 writes address 0 and disables row 3 again.
                Pick(Page("lightPoint_node"), 1, 0);
                Assert.Equal("0", Conf("//pe_param//light_settings/light_addr"));
                Assert.False(Page("lightPoint_node").FindProperty(3).Property.Enabled);
            });
        }

        /// <summary>Video and audio sliders write their values; Setup's reset puts the defaults back.</summary>
        [Fact]
        public void SlidersWriteTheirValuesAndSetupResetsThem()
        {
            Ui(() => {
                NewProject("Sliders", 0);
                Slide(Page("video_node"), 1, 30);
                Slide(Page("video_node"), 2, 80);
                Slide(Page("audio_node"), 2, 70);
                Assert.Equal("30", Conf("//pe_param//display_settings//screensaver/timeout"));
                // Brightness is not stored as the slider position: 80 gives 51, while the
                // screensaver timeout and microphone volume are stored as set.
                Assert.Equal("51", Conf("//pe_param//display_settings/brightness"));
                Assert.Equal("70", Conf("//pe_param//audio_settings/volume_mic"));

                var said = new List<string>();
                Reply(said, DialogResult.OK);
                // Pressing row 1 of the setup page gives one message and puts the three values
                // back to 1, 100 and 50.
                Press(Page("setup_node"), 1);
                Assert.Equal(new[] { Text("resetValuesOk") }, said);
                Assert.Equal("1", Conf("//pe_param//display_settings//screensaver/timeout"));
                Assert.Equal("100", Conf("//pe_param//display_settings/brightness"));
                Assert.Equal("50", Conf("//pe_param//audio_settings/volume_mic"));
            });
        }

        [Fact]
        public void PasswordsAreTypedAndMustDiffer()
        {
            Ui(() => {
                NewProject("Passwords", 0);
                Type(Page("password_node"), 1, "112233");
                Assert.Equal("112233", Conf("//pe_param//password/administrator"));
                Assert.Equal(Color.Black, NodeColor("password_node"));

                // Typing the administrator's value into the open-door row stores it. It also marks
                // row 1 KO and gives row 2 the crossed-password comment.
                Type(Page("password_node"), 2, "112233");
                Assert.Equal("112233", Conf("//pe_param//password/open_door"));
                var page = Page("password_node");
                Assert.Equal("KO", page.FindProperty(1).Property.Tag.ToString());
                Assert.Equal(Text("mistakenPasswordCrossed"), page.FindProperty(2).Property.Comment);
                Assert.Equal(Color.Red, NodeColor("password_node"));
                Assert.False(AppHelper.PrjManager.GetXMLManager().GetPrjValidity());
            });
        }

        /// <summary>In a residence the ring tones are 0 to 3: a stored general ring tone (9) marks the call page.</summary>
        [Fact]
        public void ARingToneOutOfAResidencesListIsMarked()
        {
            Ui(() => {
                // With the third argument 1, the call page's ring tone list has four entries.
                NewProject("Ring", 0, 1);
                Assert.Equal(4, ((ComboBox)Editor(Page("call_node"), 5)).Items.Count);
                // "9" is written straight into the XML, bypassing the four-entry list, and the
                // check then marks row 5 of the call page.
                AppHelper.PrjManager.GetXMLManager().SetRingTone("9");
                AppHelper.Controller.CheckProjectValidity(null, true, true);
                Assert.Equal(Text("mistakenRingTone"), Page("call_node").FindProperty(5).Property.Comment);
                Assert.Equal(Color.Red, NodeColor("call_node"));
            });
        }

        [Fact]
        public void HomepageTextsOutOfTheLanguagesCharactersAreAWarning()
        {
            Ui(() => {
                NewProject("Warned", 0);
                // Reset to an empty list in finally, since the ranges live on the shared
                // controller.
                AppHelper.Controller.LocalizatorRegExps = new List<string> { "0020-007E" };
                try
                {
                    // The text is written to the XML directly; Page then builds the homepage page
                    // so the check can mark its row 1.
                    AppHelper.PrjManager.GetXMLManager().SetParam1("Benvenuti €");
                    Page("homepage_node");
                    AppHelper.Controller.CheckProjectValidity(null, true, true);
                    Property row = Page("homepage_node").FindProperty(1).Property;
                    Assert.Equal("WA", row.Tag.ToString());
                    // Unlike the root page's warning, this comment takes no character to name.
                    Assert.Equal(Text("err.foundInvalidCharsSimple"), row.Comment);
                    Assert.Equal(Color.Orange, NodeColor("homepage_node"));
                }
                finally
                {
                    AppHelper.Controller.LocalizatorRegExps = new List<string>();
                }
            });
        }

        /// <summary>The rows' size saved is the one they are all shown at, that of the longest row.</summary>
        [Fact]
        public void TheHomepageTextsAreSaved()
        {
            float shown = 0;
            Ui(() => {
                NewProject("Texts", 0);
                Answer<HomepageForm>(d => {
                    // Index 3 selects the template stored as type "3".
                    Find<ComboBox>(d, "uiComboBox1").SelectedIndex = 3;
                    Find<Control>(d, "textBoxNormalTextRow1").Text = "Welcome to all of you";
                    Find<Control>(d, "textBoxNormalTextRow2").Text = "Floor 2";
                    // The label's font size is read while the dialog is open and kept in shown for
                    // the check after Ui.
                    shown = Find<Control>(d, "labelNormalTextRow1").Font.Size;
                    Find<Button>(d, "uiButtonConfirm").PerformClick();
                });
                Press(Page("homepage_node"), 1);
                Assert.Equal("3", Conf("//pe_param//gui_pe//homepage/type"));
                // The two rows are stored as one string joined by a backslash and an n, not by a
                // newline.
                Assert.Equal("Welcome to all of you\\nFloor 2", Conf("//pe_param//gui_pe//homepage/param1"));
                // param2 is twice that font size as text, e.g. a size of 12 would be stored as
                // "24".
                Assert.Equal((shown * 2).ToString(), Conf("//pe_param//gui_pe//homepage/param2"));
                Assert.Equal(Text("template3"), Page("homepage_node").FindProperty(1).Property.Value.DisplayString);
                Assert.True(AppHelper.PrjManager.IsModified());
            });
        }

        /// <summary>The image template takes a PNG within 240 x 270 pixels and 64 KB only; the one
        /// taken replaces the project's home.png.</summary>
        [Fact]
        public void TheHomepageImageIsCheckedBeforeItIsTaken()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            // Each file breaks one rule: wide is 241 pixels wide, bitmap.png holds BMP data under
            // a PNG name, and heavy is 240 x 270 filled with noise to pass 64 KB. Good meets every
            // rule.
            string wide = Picture(dir, "wide.png", 241, 100, ImageFormat.Png, false);
            string bmp = Picture(dir, "bitmap.png", 100, 100, ImageFormat.Bmp, false);
            string heavy = Picture(dir, "heavy.png", 240, 270, ImageFormat.Png, true);
            string good = Picture(dir, "good.png", 200, 100, ImageFormat.Png, false);
            var said = new List<string>();
            Ui(() => {
                NewProject("Image", 0);
                Answer<HomepageForm>(d => {
                    Find<ComboBox>(d, "uiComboBox1").SelectedIndex = 1;
                    // For each file, the file answer and, for a refused file, one OK reply are
                    // registered before Browse is pressed; only the good file fills the picture
                    // box.
                    foreach (string file in new[] { wide, bmp, heavy, good })
                    {
                        AnswerFile(file);
                        if (file != good)
                            Reply(said, DialogResult.OK);
                        Find<Button>(d, "uiButtonBrowse").PerformClick();
                        Assert.Equal(file == good, Find<PictureBox>(d, "pictureBox").Image != null);
                    }
                    Find<Button>(d, "uiButtonConfirm").PerformClick();
                });
                Press(Page("homepage_node"), 1);
                Assert.Equal("1", Conf("//pe_param//gui_pe//homepage/type"));
                using (var home = Image.FromFile(Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png")))
                    Assert.Equal(new Size(200, 100), home.Size);
            });
            // The messages come in the order the files were tried: dimensions with 270 and 240,
            // format with PNG, size with 64.
            Assert.Equal(new[] { GenericUtility.RM.GetString("wrongImageDimensions", "270", "240"),
                GenericUtility.RM.GetString("wrongHomepageImageFormat", "PNG"), GenericUtility.RM.GetString("wrongHomepageImageSize", "64") }, said);
        }

        /// <summary>
        /// Draws a bitmap of the given size and saves it in the given format, whatever the name's
        /// extension says, then returns its path.
        /// </summary>
        static string Picture(string dir, string name, int width, int height, ImageFormat format, bool noise)
        {
            // Seeded with 1 so the noise is the same on every run.
            var random = new Random(1);
            string path = Path.Combine(dir, name);
            using (var bmp = new Bitmap(width, height))
            {
                // With noise false the loop ends at once and the bitmap stays blank; with noise,
                // Random.Next() is never negative, so each pixel's alpha byte is between 0 and
                // 127.
                for (int x = 0; noise && x < width; x++)
                    for (int y = 0; y < height; y++)
                        bmp.SetPixel(x, y, Color.FromArgb(random.Next()));
                bmp.Save(path, format);
            }
            return path;
        }

        /// <summary>The address book opened from the Contacts page and saved marks the project modified;
        /// a book of numeric ids only (as its import leaves it) locks the call's code entry to numeric.</summary>
        [Fact]
        public void TheAddressBookSavedFromContactsLocksTheCodeEntry()
        {
            Ui(() => {
                NewProject("Book", 0);
                // Index 1 on call row 2 first sets insert_type to "1", so the later "0" shows that
                // saving the book changed it.
                Pick(Page("call_node"), 2, 1);
                // A static on AddressBookLauncher, so it stays set after this test.
                AddressBookLauncher.AllowedInsertType = calravia.AddressBook.DB.InsertModeAllowed.numericOnly;
                Answer<calravia.AddressBook.MainForm>(SaveAndClose);
                // Row 6 of the contacts page opens the address book, which SaveAndClose saves and
                // closes.
                Press(Page("contacts_node"), 6);
                Assert.True(AppController.IsAppDBPresent());
                Assert.True(AddressBookLauncher.HasModified());
                Assert.Equal("1", Conf("//pe_param//call_param/insert_type_locked"));
                Assert.Equal("0", Conf("//pe_param//call_param/insert_type"));
                Assert.True(Page("call_node").FindProperty(2).Property.Value.ReadOnly);
            });
        }

        /// <summary>With 150 apartment images in the address book, the contacts' maximum refuses the size
        /// for 100 images and takes the one for 200.</summary>
        [Fact]
        public void TheContactNumberRefusesASizeBelowTheImagesInUse()
        {
            // A fresh GUID as the image id keeps the row apart from any others and lets the
            // finally delete exactly that row.
            string image = Guid.NewGuid().ToString();
            string imageDb = Path.Combine(AB.AppFolderManager.GetFolder(AB.FolderType.imgDBFolder), ConfigurationManager.AppSettings["imgDbName"]);
            var said = new List<string>();
            try
            {
                Ui(() => {
                    NewProject("Images", 0);
                    // The book is opened and saved first; the image row and its links are added
                    // afterwards.
                    Answer<calravia.AddressBook.MainForm>(SaveAndClose);
                    Press(Page("contacts_node"), 6);
                    Sql(imageDb, "INSERT INTO ANA_IMG (ID_IMG, NAME, BINARY_CONTENT) VALUES ('" + image + "', 'apt.png', x'00')");
                    // 150 apartments, apt0 to apt149, each linked to the one image.
                    Sql(Path.Combine(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db"), string.Join(";",
                        Enumerable.Range(0, 150).Select(i => "INSERT INTO LOCAL_ASS_APT_IMG VALUES ('apt" + i + "', '" + image + "')")));

                    Answer<ContactNumber>(d => {
                        // radioButton3 is refused with one message and the dialog stays open;
                        // radioButton2 is then accepted and stored as maxContacts "2".
                        Reply(said, DialogResult.OK);
                        Find<RadioButton>(d, "radioButton3").Checked = true;
                        Find<Button>(d, "uiButtonConfirm").PerformClick();
                        Assert.True(d.Visible);
                        Find<RadioButton>(d, "radioButton2").Checked = true;
                        Find<Button>(d, "uiButtonConfirm").PerformClick();
                    });
                    Press(Page("contacts_node"), 8);
                    Assert.Equal("2", Conf("//pe_param//contacts/maxContacts"));
                });
            }
            finally
            {
                // Runs even when the test fails, since the image database lies outside the test's
                // project.
                Sql(imageDb, "DELETE FROM ANA_IMG WHERE ID_IMG = '" + image + "'");
            }
            // Checked after Ui: exactly one refusal message appeared.
            Assert.Equal(new[] { Text("unableToChangeProjectSettings") }, said);
        }

        /// <summary>Saves the address book and closes it once its background save is over.</summary>
        static void SaveAndClose(calravia.AddressBook.MainForm book)
        {
            // ManageUICommands is private, so the save command is sent through reflection.
            typeof(calravia.AddressBook.MainForm).GetMethod("ManageUICommands", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(book, new object[] { "save" });
            // The worker is a private static field, so it is read with null rather than from the
            // form.
            var worker = (System.ComponentModel.BackgroundWorker)typeof(calravia.AddressBook.MainForm).GetField("backgroundWorker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // A Windows Forms timer ticks on the UI thread, so the form is closed on the thread
            // that owns it.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => {
                // Polls every 200 ms until the background save is over.
                if (worker.IsBusy)
                    return;
                // Disposing the timer stops further ticks before the form is closed.
                timer.Dispose();
                book.Close();
            };
            timer.Start();
        }
    }
}
