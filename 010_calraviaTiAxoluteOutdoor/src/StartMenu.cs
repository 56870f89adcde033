using System;
using System.Drawing;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Start window, shown while no project is open: new project, open a project, exit.
    /// AppController disposes it once a main window is on screen.
    /// </summary>
    public class StartMenu : Form
    {
        private bool _closing;

        public StartMenu()
        {
            Text = AppAttributes.SoftwareFriendlyName;
            ClientSize = new Size(320, 200);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "standardForm/mainOffice2007Form";
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, Padding = new Padding(60, 20, 0, 0) };
            AddButton(panel, "new", (s, e) => NewProjectForm.Run(this));
            AddButton(panel, "open", Open_Click);
            AddButton(panel, "exit", (s, e) => Close());
            Controls.Add(panel);
            FormClosing += StartMenu_FormClosing;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private static void AddButton(Control panel, string textKey, EventHandler click)
        {
            Button b = new Button { Text = GenericUtility.RM.GetString(textKey), Size = new Size(200, 40), Margin = new Padding(0, 5, 0, 5) };
            b.Click += click;
            panel.Controls.Add(b);
        }

        private void Open_Click(object sender, EventArgs e)
        {
            try
            {
                AppHelper.Controller.OpenProject(this, true);
            }
            catch (Exception ex)
            {
                GenericUtility.ManageException(ex, "[StartMenu][Open]");
            }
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
