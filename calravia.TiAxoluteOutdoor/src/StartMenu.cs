/*
 * Builds the start window as a column of buttons, each labelled by a resource key and wired to a
 * handler. Each handler passes this window as owner, either to NewProjectForm.Run or to an
 * AppHelper.Controller action, and the device buttons wrap their action in MainForm.DeviceJob.
 * Closing the window, whether by its exit button or otherwise, runs StartMenu_FormClosing. That
 * handler asks the controller to exit and cancels the close when the controller refuses, with
 * _closing keeping a nested close from asking twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calravia.common.BTLanguageChooser;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Start window, shown while no project is open: new project, open a project, the program's language, exit.
    /// AppController disposes it once a main window is on screen.
    /// </summary>
    public class StartMenu : Form
    {
        /// <summary>
        /// Set while Exit runs, so a FormClosing raised again during that call returns at once; it
        /// is reset when Exit returns false, so the next close asks again.
        /// </summary>
        private bool _closing;

        public StartMenu()
        {
            Text = AppAttributes.SoftwareFriendlyName;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "standardForm/mainOffice2007Form";
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(60, 20, 0, 0) };
            AddButton(panel, "new", (s, e) => NewProjectForm.Run(this));
            AddButton(panel, "open", Open_Click);
            // A saved project is sent as it is, without a main window.
            AddButton(panel, MainForm.DeviceCaption + "Download", (s, e) => MainForm.DeviceJob(() => {
                // The download runs only when OpenProject reports that a project was opened.
                if (AppHelper.Controller.OpenProject(this, false))
                    AppHelper.Controller.DownloadExtraAndConfAction(this, false);
            }));
            AddButton(panel, MainForm.DeviceCaption + "Upload", (s, e) => MainForm.DeviceJob(() => AppHelper.Controller.UploadAction(this, false)));
            AddButton(panel, MainForm.DeviceCaption + "FirmwareUpdate", (s, e) => MainForm.DeviceJob(() => AppHelper.Controller.UpdateFirmwareAction(this, false)));
            AddButton(panel, MainForm.DeviceCaption + "DeviceInfo", (s, e) => MainForm.DeviceJob(AppHelper.Controller.RequestDeviceInfoAction));
            AddButton(panel, "language", Language_Click);
            AddButton(panel, "exit", (s, e) => Close());
            Controls.Add(panel);
            // Each button takes 50 pixels (40 high plus a 5-pixel margin above and below), and the
            // extra 40 covers the panel's 20-pixel top padding; with these 8 buttons the height is
            // 40 + 8 * 50 = 440.
            ClientSize = new Size(320, 40 + panel.Controls.Count * 50);
            FormClosing += StartMenu_FormClosing;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private static void AddButton(Control panel, string textKey, EventHandler click)
        {
            // For the device buttons the key is MainForm.DeviceCaption followed by the action's
            // suffix.
            Button b = new Button { Text = GenericUtility.RM.GetString(textKey), Size = new Size(200, 40), Margin = new Padding(0, 5, 0, 5) };
            b.Click += click;
            panel.Controls.Add(b);
        }

        private void Open_Click(object sender, EventArgs e)
        {
            try
            {
                // The returned flag is not needed here; a throw is logged and shown to the user by
                // ManageException.
                AppHelper.Controller.OpenProject(this, true);
            }
            catch (Exception ex)
            {
                GenericUtility.ManageException(ex, "[StartMenu][Open]");
            }
        }

        /// <summary>The program's language (GenericUtility.Lang), chosen among AppAttributes.AvailableLanguages.</summary>
        private void Language_Click(object sender, EventArgs e)
        {
            // The chooser is disposed on leaving, and the language changes only when the user
            // confirms with OK.
            using (LanguageChooser chooser = new LanguageChooser(GenericUtility.Lang, AppAttributes.AvailableLanguages, GenericUtility.ThemeParser))
                if (chooser.ShowDialog(this) == DialogResult.OK)
                    GenericUtility.Lang = chooser.SelectedLanguage;
        }

        /// <summary>No project is open here: exit without the save check, once.</summary>
        private void StartMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_closing)
                return;
            _closing = true;
            if (!AppHelper.Controller.Exit(false))
            {
                e.Cancel = true;
                _closing = false;
            }
        }
    }
}
