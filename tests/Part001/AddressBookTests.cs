/*
 * Drives the address-book window and the AddressBookLauncher entry points end to end, against
 * databases that the Book helper writes to fresh folders, and checks results by reading the stored
 * data back. Each test builds its data first, then does its UI work inside UiDriver.Run, queuing
 * values on ui.Files or ui.Replace before the calls that follow. Most final checks run after the
 * window has closed. Grid rows are found by cell text rather than by position, and lists with no
 * fixed order are sorted before they are compared.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using calravia.AddressBook;
using calravia.AddressBook.DB;
using calravia.AddressBook.Managers;
using calravia.AddressBook.Resources;
using Janus.Windows.GridEX;
using Xunit;

namespace calravia.Tests.Part001
{
    // The address book keeps its folders and window state in statics: its tests run one after the other.
    [CollectionDefinition("Part001", DisableParallelization = true)]
    public class AddressBookCollection { }

    [Collection("Part001")]
    public class AddressBookTests
    {
        /// <summary>
        /// Two apartments, 1001 and 1002, each with one member: 2001 Mario Rossi in 1001 with badge
        /// 3001, and 2002 Anna Bianchi in 1002 with badge 3002. The tests below rely on these ids
        /// and surnames.
        /// </summary>
        private static DataSetImpData TwoApartments()
        {
            DataSetImpData ds = Book.Data();
            Book.Apt(ds, "1001", 1, "1");
            Book.Apt(ds, "1002", 2, "2");
            Book.Member(ds, "2001", "Mario", "Rossi", "1001", "3001", 1);
            Book.Member(ds, "2002", "Anna", "Bianchi", "1002", "3002", 2);
            return ds;
        }

        /// <summary>Opens the address-book window on folder/pemono.db as the program's Contacts page does.</summary>
        private static Task Window(UiDriver ui, string folder, Func<MainForm, Task> work)
        {
            return ui.Modal(() => AddressBookLauncher.RunEmbedded(null, -1, folder, Book.DbName, Path.Combine(folder, "upload"), Book.DbName, 0, 0, null), work);
        }

        private static void Command(MainForm main, string key)
        {
            UiDriver.Call(main, "ManageUICommands", key);
        }

        private static GridEX Grid(Form form, string name)
        {
            return UiDriver.Get<GridEX>(form, name);
        }

        [Fact]
        public void ImportedArchiveIsLoadedEditedSavedAndReadBack()
        {
            string prj = Book.NewFolder();
            string zip = Book.Archive(TwoApartments());
            UiDriver.Run(ui => Window(ui, prj, async main =>
            {
                // The archive path is queued on ui.Files before the import command runs.
                ui.Files.Enqueue(zip);
                Command(main, "import");
                await ui.Idle();
                Assert.Empty(ui.Messages);
                GridEXRow[] imported = Grid(main, "gridExImp").GetRows();
                Assert.Equal(new[] { "Bianchi", "Rossi" }, imported.Select(r => r.Cells["ANA_MEMBER_Surname"].Text).OrderBy(s => s));
                // Every imported row is checked, so the save-selection handler takes both contacts
                // into the project.
                foreach (GridEXRow row in imported) row.CheckState = RowCheckState.Checked;
                UiDriver.Call(main, "btnSaveSel_Click", null, EventArgs.Empty);

                GridEX app = Grid(main, "gridExApp");
                GridEXRow first = app.GetRows().Single(r => r.Cells["ANA_APT_ID_APT"].Text == "1001");
                app.MoveTo(first);
                // The cell is set from code, and then the grid's CellValueChanged handler is
                // called by hand for that column, the call a user's edit of the cell would lead
                // to.
                first.Cells["ANA_APT_LocalMsgText"].Value = "Ring twice";
                UiDriver.Call(main, "gridExApp_CellValueChanged", app, new ColumnActionEventArgs(app.RootTable.Columns["ANA_APT_LocalMsgText"]));
                Command(main, "save");
                await ui.Idle();
                Assert.Empty(ui.Messages);
            }));

            bool ok;
            // These checks run after the window has closed and read the saved database file
            // through the launcher's static methods.
            Assert.True(AddressBookLauncher.HasModified());
            Assert.Equal(InsertModeAllowed.numericAndAlphanumeric, AddressBookLauncher.AllowedInsertType);
            Assert.Equal(2, AddressBookLauncher.GetContactNumber(prj, Book.DbName, out ok));
            // Only apartment 1001 was given a message, so a single entry is expected.
            Assert.Equal(new[] { "Ring twice" }, AddressBookLauncher.GetAllLocalMsg(prj, Book.DbName, out ok));
            // Either member is accepted, because the test fixes no order for which member comes
            // first.
            Assert.Contains(AddressBookLauncher.GetFirstMemberName(prj, Book.DbName), new[] { "Mario Rossi", "Anna Bianchi" });
            DataSetImpData saved = Book.Read(prj);
            Assert.Equal(new[] { "1001", "1002" }, saved.ANA_APT.Rows.Cast<DataRow>().Select(r => (string)r["ID_APT"]).OrderBy(s => s));
            Assert.Equal(2, saved.ASS_MEMBER_BADGE.Rows.Count);
            // Of the two imported members, only Anna Bianchi's 2002 is expected back as an admin
            // member.
            Assert.Equal(new[] { "2002" }, AddressBookLauncher.GetAdminMember(prj, Book.DbName, out ok).Select(m => m.Id_member));
        }

        /// <summary>Also after a visit to the alphabetic view, which leaves its grouping behind.</summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DeletedContactComesBackWithUndo(bool afterAlphabeticView)
        {
            string prj = Book.NewFolder();
            Book.Db(TwoApartments(), prj);
            UiDriver.Run(ui => Window(ui, prj, main =>
            {
                // With true, the window switches to the alphabetic view and back to the first view
                // before anything is deleted.
                if (afterAlphabeticView)
                {
                    Command(main, "setView3");
                    Command(main, "setView1");
                }
                DBUtility db = UiDriver.Get<DBUtility>(main, "dbutility");
                GridEX app = Grid(main, "gridExApp");
                GridEXRow rossi = app.GetRows().Single(r => r.Cells["ANA_MEMBER_Surname"].Text == "Rossi");
                app.MoveTo(rossi);
                // Rossi's row is both made current and checked before the delete command runs.
                rossi.CheckState = RowCheckState.Checked;
                Command(main, "delete");
                // Deleting Rossi must drop member 2001 from the window's data set, leaving only
                // 2002, and must remove his row from the grid.
                Assert.Equal(new[] { "2002" }, db.dataSetApp.ANA_MEMBER.Rows.Cast<DataRow>().Select(r => (string)r["ID_MEMBER"]));
                Assert.DoesNotContain(app.GetRows(), r => r.Cells["ANA_MEMBER_Surname"].Text == "Rossi");

                // Undo must bring back member 2001 and both badge rows, not just the grid line.
                UiDriver.Call(main, "lnkUndo_LinkClicked", null, null);
                Assert.Equal(new[] { "2001", "2002" }, db.dataSetApp.ANA_MEMBER.Rows.Cast<DataRow>().Select(r => (string)r["ID_MEMBER"]).OrderBy(s => s));
                Assert.Contains(app.GetRows(), r => r.Cells["ANA_MEMBER_Surname"].Text == "Rossi");
                Assert.Equal(2, db.dataSetApp.ASS_MEMBER_BADGE.Rows.Count);
                return Task.CompletedTask;
            }));
        }

        [Fact]
        public void MergeAsksOnceForTheConflictingApartmentAndTakesTheUploadedOne()
        {
            // The project has apartment 1001 with 1 and "1"; the upload has 1001 again with 7 and
            // "1 bis", plus a new 1002. Only 1001 is in both, so only 1001 conflicts.
            string prj = Book.NewFolder(), upl = Book.NewFolder();
            DataSetImpData project = Book.Data();
            Book.Apt(project, "1001", 1, "1");
            Book.Db(project, prj);
            DataSetImpData uploaded = Book.Data();
            Book.Apt(uploaded, "1001", 7, "1 bis");
            Book.Apt(uploaded, "1002", 2, "2");
            Book.Db(uploaded, upl);

            bool merged = false;
            UiDriver.Run(ui =>
            {
                // One true answer is queued for the single question that the conflict on 1001
                // should raise.
                ui.Replace.Enqueue(true);
                merged = AddressBookLauncher.Merge(prj, Book.DbName, upl, Book.DbName);
                Assert.Single(ui.Questions);
                Assert.Contains("1 bis", ui.Questions[0]);
                Assert.Equal(new[] { LangRes.msgBox_mergeCompleted }, ui.Messages);
                return Task.CompletedTask;
            });

            Assert.True(merged);
            DataSetImpData result = Book.Read(prj);
            // Taking the uploaded apartment gives "1001:7", and 1002 is added without a question
            // as "1002:2".
            Assert.Equal(new[] { "1001:7", "1002:2" }, result.ANA_APT.Rows.Cast<DataRow>().Select(r => r["ID_APT"] + ":" + r["SysAddr"]).OrderBy(s => s));
        }

        [Fact]
        public void ImageAttachedToAnApartmentIsListedByGetAllImages()
        {
            string prj = Book.NewFolder();
            DataSetImpData data = Book.Data();
            Book.Apt(data, "1001", 1, "1");
            Book.Db(data, prj);
            // The file gets a unique name in a fresh folder, so the name read back later can only
            // come from this file.
            string png = Path.Combine(Book.NewFolder(), "door-" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(png, ImageFormat.Png);

            UiDriver.Run(ui => Window(ui, prj, async main =>
            {
                // The apartment id is set before ImgForm is built, and the final checks expect the
                // loaded image to be stored under 1001.
                main.IdCurrAptImgMod = "1001";
                using (ImgForm images = new ImgForm(UiDriver.Get<DBUtility>(main, "dbutility")))
                {
                    images.Show(main);
                    ui.Files.Enqueue(png);
                    UiDriver.Call(images, "btnLoad_Click", null, EventArgs.Empty);
                    Assert.Equal(Path.GetFileName(png), Grid(images, "gridExImg").GetRow().Cells["NAME"].Text);
                    // The selection handler runs while the form is still open; the window's save
                    // command after the using block then stores the result.
                    UiDriver.Call(images, "btnSelect_Click", null, EventArgs.Empty);
                }
                Command(main, "save");
                await ui.Idle();
                Assert.Empty(ui.Messages);
            }));

            bool ok;
            List<AptImg> list = AddressBookLauncher.GetAllImages(prj, Book.DbName, out ok);
            Assert.True(ok);
            AptImg img = Assert.Single(list);
            Assert.Equal("1001", img.AptGuid);
            Assert.Equal(Path.GetFileName(png), img.ImgName);
            // The stored content must match the file on disk byte for byte.
            Assert.Equal(File.ReadAllBytes(png), img.ImgContent);
        }

        [Fact]
        public void ImageOverTheSizeLimitIsRefusedWithItsMessage()
        {
            string prj = Book.NewFolder();
            Book.Db(Book.Data(), prj);
            // The limit is read from the test's own configuration, and the file written is limit +
            // 1 bytes long, one byte over it.
            int limit = int.Parse(ConfigurationManager.AppSettings["pngDimLimit"]);
            string big = Path.Combine(Book.NewFolder(), "big.png");
            File.WriteAllBytes(big, new byte[limit + 1]);

            UiDriver.Run(ui => Window(ui, prj, async main =>
            {
                DBUtility db = UiDriver.Get<DBUtility>(main, "dbutility");
                using (ImgForm images = new ImgForm(db))
                {
                    images.Show(main);
                    int before = db.dataSetImg.ANA_IMG.Rows.Count;
                    ui.Files.Enqueue(big);
                    UiDriver.Call(images, "btnLoad_Click", null, EventArgs.Empty);
                    await ui.Idle();
                    // The message shows the limit divided by 1024 with integer division; a limit
                    // of 2048, for example, gives 2. The image table must keep its row count and
                    // gain no big.png row.
                    Assert.Equal(new[] { string.Format(LangRes.msgBox_imageSizeErr, limit / 1024) }, ui.Messages);
                    Assert.Equal(before, db.dataSetImg.ANA_IMG.Rows.Count);
                    Assert.DoesNotContain(db.dataSetImg.ANA_IMG.Rows.Cast<DataRow>(), r => (string)r["NAME"] == "big.png");
                }
            }));
        }

        [Fact]
        public void AdminBadgesAreTakenFromTheUploadedDatabase()
        {
            // Both databases hold member 2001 in apartment 1001, but the uploaded copy gives badge
            // 3009 and the configured adminFuncCode value instead of 3001 and 1.
            string prj = Book.NewFolder(), upl = Book.NewFolder();
            DataSetImpData project = Book.Data();
            Book.Apt(project, "1001", 1, "1");
            Book.Member(project, "2001", "Mario", "Rossi", "1001", "3001", 1);
            Book.Db(project, prj);
            DataSetImpData uploaded = Book.Data();
            Book.Apt(uploaded, "1001", 1, "1");
            Book.Member(uploaded, "2001", "Mario", "Rossi", "1001", "3009", long.Parse(ConfigurationManager.AppSettings["adminFuncCode"]));
            Book.Db(uploaded, upl);

            bool ok = false, updated = false;
            // Before the update the project has no admin member, so the admin found later can only
            // come from UpdateAdminBadges.
            Assert.Empty(AddressBookLauncher.GetAdminMember(prj, Book.DbName, out ok));
            UiDriver.Run(ui =>
            {
                // A true answer is queued on ui.Replace before the update runs.
                ui.Replace.Enqueue(true);
                updated = AddressBookLauncher.UpdateAdminBadges(prj, Book.DbName, upl, Book.DbName);
                return Task.CompletedTask;
            });

            Assert.True(updated);
            Assert.Equal(new[] { "2001" }, AddressBookLauncher.GetAdminMember(prj, Book.DbName, out ok).Select(m => m.Id_member));
            // The uploaded badge 3009 must now be in the project database.
            Assert.Contains(Book.Read(prj).ASS_MEMBER_BADGE.Rows.Cast<DataRow>(), r => (string)r["ID_BADGE"] == "3009");
        }
    }
}
