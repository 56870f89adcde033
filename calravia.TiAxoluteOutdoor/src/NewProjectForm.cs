using System;
using System.Drawing;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// New project: asks the project's name, then its plant type, contact size and working mode
    /// through the PlantType, ContactNumber and WorkingMode dialogs (they edit the loaded
    /// configuration, whose values are then handed to AppController.NewProject).
    /// </summary>
    public class NewProjectForm : Form
    {
        private TextBox _name = new TextBox { Dock = DockStyle.Top, MaxLength = 20 };

        public string ProjectName { get { return _name.Text.Trim(); } }

        public NewProjectForm()
        {
            Text = GenericUtility.RM.GetString("new");
            ClientSize = new Size(360, 90);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            Button ok = new Button { Text = GenericUtility.RM.GetString("confirm"), Location = new Point(170, 55) };
            Button cancel = new Button { Text = GenericUtility.RM.GetString("cancel"), Location = new Point(260, 55), DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => {
                if (FormalChecks.CheckProjectName(ProjectName))
                    DialogResult = DialogResult.OK;
                else
                    MessageBox.Show(GenericUtility.RM.GetString("err.mistakenProjectName"), GenericUtility.RM.GetString("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            };
            Controls.AddRange(new Control[] { ok, cancel, _name, new Label { Text = GenericUtility.RM.GetString("insertProjectName"), Dock = DockStyle.Top } });
            AcceptButton = ok;
            CancelButton = cancel;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// Runs the whole flow from parent (the start window or the main window, which NewProject
        /// disposes once the new main window is on screen).
        /// </summary>
        public static void Run(Form parent)
        {
            // A dialog is not disposed when it closes: each one is disposed here.
            using (NewProjectForm dlg = new NewProjectForm())
            {
                if (dlg.ShowDialog(parent) != DialogResult.OK)
                    return;
                using (PlantType plantType = new PlantType())
                    plantType.ShowDialog(parent);
                using (ContactNumber contactNumber = new ContactNumber())
                    contactNumber.ShowDialog(parent);
                using (WorkingMode workingMode = new WorkingMode())
                    workingMode.ShowDialog(parent);
                XMLManager xml = AppHelper.PrjManager.GetXMLManager();
                try
                {
                    AppHelper.Controller.NewProject(dlg, parent, dlg.ProjectName, int.Parse(xml.GetMode()),
                        int.Parse(xml.GetMaxContacts()), int.Parse(xml.GetComMode()));
                }
                catch (Exception ex)
                {
                    GenericUtility.ManageException(ex, "[NewProjectForm][Run]");
                }
            }
        }
    }
}
