/*
 * Drives the program's project jobs on the shared UI thread of ProgramUi: each test builds a
 * project with NewProject or the start window, saves it through the save dialog and opens files
 * back through the open dialog, then checks the main window and the project manager. Dialog
 * answers are armed with Answer, Accept or Reply before the call that shows the modal dialog,
 * because that call blocks until the dialog closes. A successful open disposes the old main
 * window, so tests read AppController.MainFormRef again afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using Xunit;
using static calravia.Tests.Part010.ProgramUi;

namespace calravia.Tests.Part010
{
    /// <summary>
    /// The program's project jobs, as the program runs them (ProgramUi): new project, save, open, a
    /// change to save.
    /// </summary>
    [Collection(ProgramUi.Name)]
    public class ProjectTests
    {
        /// <summary>Save As through the save dialog, to a new .wwz file.</summary>
        internal static string SaveAs(MainForm form)
        {
            string path = NewFile(".wwz");
            SaveDialog.FileName = path;
            // Accept only starts a timer; it presses the dialog's accept button once SaveProject
            // has shown the modal dialog and it has been seen open on four ticks of 200 ms.
            Accept();
            Assert.True(AppHelper.Controller.SaveProject(form, false, true));
            return path;
        }

        internal static bool Open(Form sender, string path, bool openMainForm = true)
        {
            // The dialog is preset with the path and accepted, as in SaveAs, so OpenProject picks
            // this file.
            OpenDialog.FileName = path;
            Accept();
            return AppHelper.Controller.OpenProject(sender, openMainForm);
        }

        /// <summary>New as the start window runs it: the name (a refused one first), plant type, contact size, working mode.</summary>
        [Fact]
        public void NewProjectFromTheDefaultConfigurationHasTheSettingsTree()
        {
            var said = new List<string>();
            bool keptOpen = false;
            string tree = Ui(() => {
                // The first answer types a name of only spaces; Reply is armed before the click so
                // the refusal's message box is answered OK and its text lands in said.
                Answer<NewProjectForm>(d => {
                    d.Controls.OfType<TextBox>().Single().Text = "  ";
                    Reply(said, DialogResult.OK);
                    d.AcceptButton.PerformClick();
                    // Armed inside the first answer, so it finds the dialog again after the
                    // refusal; keptOpen records whether it is the same instance.
                    Answer<NewProjectForm>(again => {
                        keptOpen = again == d;
                        again.Controls.OfType<TextBox>().Single().Text = "Villa";
                        // Armed before the accept click, these answer the plant type, contact size
                        // and working mode windows in turn as each opens modally.
                        Answer<PlantType>(p => { Find<RadioButton>(p, "radioButton1").Checked = true; Find<Button>(p, "uiButtonEnd").PerformClick(); });
                        Answer<ContactNumber>(c => Find<Button>(c, "uiButtonConfirm").PerformClick());
                        Answer<WorkingMode>(w => { Find<RadioButton>(w, "radioButton1").Checked = true; Find<Button>(w, "uiButtonEnd").PerformClick(); });
                        again.AcceptButton.PerformClick();
                    });
                });
                NewProjectForm.Run(AppController.MainFormRef);
                MainForm form = (MainForm)AppController.MainFormRef;
                Func<TreeNode, string> dump = null;
                // Declared null first so the lambda can call itself: a node with leaf children b
                // and c gives "a(b,c)".
                dump = n => n.Name + (n.Nodes.Count == 0 ? "" : "(" + string.Join(",", n.Nodes.Cast<TreeNode>().Select(dump)) + ")");
                Assert.Equal("Villa", form.treeView.Nodes[0].Text);
                Assert.Equal("40", AppHelper.PrjManager.GetXMLManager().GetSpeaker());
                // A new project counts as neither saved nor modified until its first save.
                Assert.False(AppHelper.PrjManager.IsSaved() || AppHelper.PrjManager.IsModified());
                return dump(form.treeView.Nodes[0]);
            });
            Assert.Equal("root_node(generalparams_node(clock_node,language_node),connections_node(ethernet_node,scs_node,cdp_node),"
                + "security_node(authentication_node),settings_node(call_node,contacts_node,setup_node(video_node,audio_node,lightPoint_node),"
                + "homepage_node,password_node))", tree);
            Assert.Equal(new[] { Text("err.mistakenProjectName") }, said);
            Assert.True(keptOpen);
        }

        [Fact]
        public void ASavedProjectOpensAgainWithItsValues()
        {
            Ui(() => {
                MainForm form = NewProject("Saved", 0);
                XMLManager xml = AppHelper.PrjManager.GetXMLManager();
                xml.SetEthIPAddress("10.0.0.7");
                string path = SaveAs(form);
                Assert.True(AppHelper.PrjManager.IsSaved() && !AppHelper.PrjManager.IsModified());
                // These changes come after the save, so reopening the file must bring back the
                // saved name and address.
                xml.SetEthIPAddress("10.0.0.8");
                xml.SetName("Changed");

                Assert.True(Open(form, path));
                Assert.True(form.IsDisposed);
                var opened = (MainForm)AppController.MainFormRef;
                Assert.Equal("Saved", opened.treeView.Nodes[0].Text);
                Assert.Equal("10.0.0.7", AppHelper.PrjManager.GetXMLManager().GetEthIPAddress());
            });
        }

        [Fact]
        public void AChangedValueMarksTheProjectModifiedAndSaveClearsIt()
        {
            Ui(() => {
                MainForm form = NewProject("Modified", 0);
                string path = SaveAs(form);
                // Setting the open password marks the project modified; the plain save afterwards
                // has no dialog answer armed and still clears the flag.
                AppHelper.PrjManager.GetXMLManager().SetOpenPassword("4321");
                Assert.True(AppHelper.PrjManager.IsModified());
                Assert.True(AppHelper.Controller.SaveProject(form, false));
                Assert.False(AppHelper.PrjManager.IsModified());
                Assert.True(Open(form, path));
                Assert.Equal("4321", AppHelper.PrjManager.GetXMLManager().GetOpenPassword());
            });
        }

        [Fact]
        public void OpeningAFileThatIsNoProjectKeepsTheOpenProject()
        {
            // The file holds plain text; the failed open must keep the current window undisposed
            // and leave that file unchanged.
            string other = NewFile(".wwz");
            File.WriteAllText(other, "not a project");
            Ui(() => {
                MainForm form = NewProject("Kept", 0);
                string path = SaveAs(form);
                Assert.False(Open(form, other));
                Assert.Same(form, AppController.MainFormRef);
                Assert.False(form.IsDisposed);
                Assert.Equal("Kept", form.treeView.Nodes[0].Text);

                // The project is still saved to its own file.
                AppHelper.PrjManager.GetXMLManager().SetName("Kept2");
                Assert.True(AppHelper.Controller.SaveProject(form, false));
                Assert.True(Open(form, path));
                Assert.Equal("Kept2", AppHelper.PrjManager.GetXMLManager().GetName());
            });
            Assert.Equal("not a project", File.ReadAllText(other));
        }
    }
}
