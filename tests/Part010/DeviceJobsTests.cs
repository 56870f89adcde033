/*
 * Runs the device jobs through the program's controller inside Ui and checks what reaches the
 * device folder and which messages were shown. Each test starts with an empty device folder,
 * builds a project with NewProject, fills its address book with Book and saves it. It then hands
 * Reply the answers for the coming messages together with _said, and starts a download, upload,
 * device-info or firmware job. The assertions read _said in order and unzip the archives written
 * to the device folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calravia.BtESUWizard;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using Xunit;
using static calravia.Tests.Part010.ProgramUi;

namespace calravia.Tests.Part010
{
    /// <summary>
    /// The device jobs (send, read, firmware, device info) as the program's windows run them, against the
    /// folder that stands for the panel (appSettings deviceFolder of the test host).
    /// </summary>
    [Collection(ProgramUi.Name)]
    public class DeviceJobsTests
    {
        /// <summary>
        /// Read once from the test host's configuration and made absolute.
        /// </summary>
        static readonly string Device = Path.GetFullPath(ConfigurationManager.AppSettings["deviceFolder"]);
        /// <summary>
        /// Collects the texts of the messages the jobs show; the tests compare it with the expected
        /// texts in order.
        /// </summary>
        readonly List<string> _said = new List<string>();

        public DeviceJobsTests()
        {
            // Wiping and recreating the folder leaves it empty for every test, which the
            // refused-download test relies on when it asserts that nothing was written.
            if (Directory.Exists(Device))
                Directory.Delete(Device, true);
            Directory.CreateDirectory(Device);
        }

        /// <summary>An address book in folder: the template with its plant row and the members given as
        /// "id:badge function".</summary>
        static void Book(string folder, params string[] members)
        {
            // The template overwrites any pemono.db already in the folder, so the book holds only
            // the plant row and the given members.
            string db = Path.Combine(folder, "pemono.db");
            File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_appdbTpl), ConfigurationManager.AppSettings["dbTplName"]), db, true);
            // All inserts run as one batch. Each member is split at the colon: "ma:2" becomes
            // member ma named Nma Sma, a badge bma linked to it, and badge function 2. A member
            // without a colon throws at m[1].
            Sql(db, "INSERT INTO ANA_CONFIG VALUES (1, 'plant', 1)" + string.Concat(members.Select(m => m.Split(':')).Select(m => string.Format(
                ";INSERT INTO ANA_MEMBER (ID_MEMBER, Name, Surname, ID_MEMBER_TYPE, Public) VALUES ('{0}', 'N{0}', 'S{0}', 1, 1)" +
                ";INSERT INTO ANA_BADGE VALUES ('b{0}', NULL, 1, NULL);INSERT INTO ASS_MEMBER_BADGE VALUES ('{0}', 'b{0}')" +
                ";INSERT INTO ASS_BADGE_FUNCTION VALUES ('b{0}', {1})", m[0], m[1]))));
        }

        static string AppDB
        {
            get { return AppFolderManager.GetFolder(FolderType.appDB); }
        }

        [Fact]
        public void DownloadSendsTheSavedProjectAndItsAddressBook()
        {
            Ui(() => {
                MainForm form = NewProject("Sent", 0);
                AppHelper.PrjManager.GetXMLManager().SetEthIPAddress("10.0.0.9");
                Book(AppDB, "m1:1");
                ProjectTests.SaveAs(form);
                // Three answers for three messages: Yes to the update-mode question, No to keeping
                // administrator badges, OK to the completion message.
                Reply(_said, DialogResult.Yes, DialogResult.No, DialogResult.OK);
                AppHelper.Controller.DownloadExtraAndConfAction(form, true);
            });
            Assert.Equal(new[] { Text("addbook.chooseUpdateMode"), Text("addbook.keepAdminBadges"), Text("tiaxolutembp.btesuWiz.caption.Download") + ": completed" }, _said);
            var conf = new System.Xml.XmlDocument();
            // conf.zip opens with the default password; the extra archives open with the extra
            // password.
            conf.Load(Path.Combine(Unzip(Path.Combine(Device, "conf.zip"), AppAttributes.DefaultPwd), "conf.xml"));
            Assert.Equal("Sent", conf.SelectSingleNode("//setup/generale/nome").InnerText);
            Assert.Equal("10.0.0.9", conf.SelectSingleNode("//setup/ethernet/lan/addressip").InnerText);
            // Single requires exactly one extra archive in the device folder to hold 2/pemono.db.
            string book = Directory.GetFiles(Device, "extra_*.zip").Select(f => Path.Combine(Unzip(f, AppAttributes.ExtraPwd), "2", "pemono.db")).Single(File.Exists);
            Assert.Equal(new[] { "m1" }, Sql(book, "SELECT ID_MEMBER FROM ANA_MEMBER"));
        }

        /// <summary>The device's address book merged into the project's (No), or only its administrators
        /// taken into a book that has none (Yes, Yes); the merged book is what is sent.</summary>
        [Theory]
        [InlineData("ma,mb,mc", DialogResult.No, DialogResult.OK, DialogResult.OK, DialogResult.OK)]
        [InlineData("ma,mb", DialogResult.Yes, DialogResult.Yes, DialogResult.OK, DialogResult.OK)]
        public void DownloadTakesTheDeviceAddressBookAsAnswered(string members, params DialogResult[] answers)
        {
            // A random temporary folder holds the book that is packed onto the device.
            string deviceBook = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(deviceBook);
            Ui(() => {
                MainForm form = NewProject("Merged", 0);
                Book(AppDB, "mb:1");
                Book(deviceBook, "ma:2", "mc:1");
                // Packs that book into an extra archive in the device folder, so the download
                // finds a device book to merge.
                ExtraFileManager.BuildExtraFile(deviceBook, AppFolderManager.GetFolder(FolderType.systemFolder), Device, AppAttributes.ExtraPwd, ExtraFilesManager.DBExtraXmlInfo);
                ProjectTests.SaveAs(form);
                Reply(_said, answers);
                AppHelper.Controller.DownloadExtraAndConfAction(form, true);
                // Checked inside Ui, on the project's book after the download. With No, all of ma,
                // mb and mc are kept. With Yes, Yes, only ma (function 2) joins mb, and mc
                // (function 1) is left out.
                Assert.Equal(members, string.Join(",", Sql(Path.Combine(AppDB, "pemono.db"), "SELECT ID_MEMBER FROM ANA_MEMBER ORDER BY 1")));
            });
            // Each answer was used by exactly one message.
            Assert.Equal(answers.Length, _said.Count);
            Assert.Contains(Text("addbook.addBookUpload") + ": completed", _said);
        }

        /// <summary>Read from the device as right after the start (no language package chosen): the project opens in a
        /// new main window, in the program's language, and once saved is sent back.</summary>
        [Fact]
        public void UploadOpensTheDeviceProjectInANewMainWindow()
        {
            Ui(() => {
                // The project is made with 1 as its second argument, and after the upload
                // GetComMode must still give "1".
                MainForm form = NewProject("Device", 1);
                AppHelper.PrjManager.GetXMLManager().SetEthIPAddress("192.168.1.5");
                // A language set here before sending; after the upload the project must hold the
                // program's language instead.
                AppHelper.PrjManager.GetXMLManager().SetLanguage("fr");
                Book(AppDB, "m1:2");
                ProjectTests.SaveAs(form);
                // The five answers cover the messages of all three jobs; the assertions after Ui
                // expect five messages, three of them completion messages.
                Reply(_said, DialogResult.Yes, DialogResult.OK, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
                AppHelper.Controller.DownloadExtraAndConfAction(form, true);

                MainForm other = NewProject("Other", 0);
                // Uploading from another window disposes it; AppController.MainFormRef then refers
                // to the new main window holding the device's project.
                AppHelper.Controller.UploadAction(other, false);
                var uploaded = (MainForm)AppController.MainFormRef;
                Assert.True(other.IsDisposed);
                Assert.Equal("Device", uploaded.treeView.Nodes[0].Text);
                Assert.Equal("192.168.1.5", AppHelper.PrjManager.GetXMLManager().GetEthIPAddress());
                Assert.Equal("1", AppHelper.PrjManager.GetXMLManager().GetComMode());
                Assert.Equal(GenericUtility.Lang, AppHelper.PrjManager.GetXMLManager().GetLanguage());
                Assert.NotEqual(Color.Red, NodeColor("language_node"));
                Assert.Equal(new[] { "m1" }, Sql(Path.Combine(AppDB, "pemono.db"), "SELECT ID_MEMBER FROM ANA_MEMBER"));
                // The uploaded project counts as not saved, so it is saved before being sent back.
                Assert.False(AppHelper.PrjManager.IsSaved());
                ProjectTests.SaveAs(uploaded);
                AppHelper.Controller.DownloadExtraAndConfAction(uploaded, true);
            });
            string download = Text("tiaxolutembp.btesuWiz.caption.Download") + ": completed";
            Assert.Equal(new[] { download, Text("tiaxolutembp.btesuWiz.caption.Upload") + ": completed", download }, _said.Where(t => t.EndsWith("completed")));
            Assert.Equal(5, _said.Count);
        }

        /// <summary>Device info reads the versions the MyHome page shows; a firmware package of the service
        /// pack folder is sent.</summary>
        [Fact]
        public void DeviceInfoAndFirmwareUpdateReachTheDevice()
        {
            // Written before the job so the request finds the versions in the device folder.
            File.WriteAllText(Path.Combine(Device, "deviceinfo.xml"), "<DeviceInfo><FwVer>2.3.1</FwVer><PicVersion>1.7</PicVersion></DeviceInfo>");
            Ui(() => {
                Reply(_said, DialogResult.OK, DialogResult.OK);
                AppHelper.Controller.RequestDeviceInfoAction();
                // The firmware file is put in the service pack folder before the update, and the
                // same content must turn up in the device folder.
                File.WriteAllText(Path.Combine(AppFolderManager.GetFolder(FolderType.servicePackFolder), "fw.fwz"), "firmware");
                AppHelper.Controller.UpdateFirmwareAction(AppController.MainFormRef, false);
            });
            // The device-info message carries the versions after a CRLF.
            Assert.Equal(new[] { Text("tiaxolutembp.btesuWiz.caption.DeviceInfo") + ": completed\r\nFirmware 2.3.1, PIC 1.7",
                Text("tiaxolutembp.btesuWiz.caption.FirmwareUpdate") + ": completed" }, _said);
            Assert.Equal("2.3.1", AppController.DevInfo.FwVer);
            Assert.Equal("1.7", AppController.DevInfo.PicVersion);
            Assert.Equal("firmware", File.ReadAllText(Path.Combine(Device, "fw.fwz")));
        }

        /// <summary>From the start window a saved project is sent as its file says: one saved with errors is refused.</summary>
        [Fact]
        public void AnInvalidProjectIsRefusedForDownload()
        {
            Ui(() => {
                MainForm form = NewProject("Invalid", 0);
                // An administrator password of "1234" is one the validity check rejects
                // (mistakenPassword in ProjectPagesTests), so the project is saved in error.
                AppHelper.PrjManager.GetXMLManager().XmlDoc.SelectSingleNode("//pe_param//password/administrator").InnerText = "1234";
                AppHelper.Controller.CheckProjectValidity(null, true, true);
                string path = ProjectTests.SaveAs(form);
                using (var start = new StartMenu())
                {
                    Assert.True(ProjectTests.Open(start, path, false));
                    Reply(_said, DialogResult.OK);
                    AppHelper.Controller.DownloadExtraAndConfAction(start, false);
                }
            });
            Assert.Equal(new[] { Text("projectNotValid.unableToDownload") }, _said);
            // The refusal leaves the device folder empty.
            Assert.Empty(Directory.GetFiles(Device));
        }
    }
}
