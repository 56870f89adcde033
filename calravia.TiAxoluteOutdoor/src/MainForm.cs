/*
 * Builds the main window in code: a menu strip, the settings tree docked left, a two-row table
 * filling the rest and a four-panel status bar docked at the bottom. The File and device menu
 * items pass their work to AppController, and device jobs go through DeviceJob so that an
 * exception is reported instead of escaping the click handler. Selecting a tree node looks up its
 * page object through TreeManager and draws it. Closing the window is sent through
 * AppController.Exit, and the _closing flag keeps that call from happening twice.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI.StatusBar;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Main window of an open project: the settings tree on the left, the selected node's page on
    /// the right, the status bar below. AppController creates a new one for every new, opened or
    /// uploaded project and fills the tree, the page panel and the status bar through these members.
    /// </summary>
    public class MainForm : Form
    {
        internal TreeView treeView = new TreeView();
        internal ImageList imageListTree = new ImageList();
        /// <summary>Status-bar images: indexes 2 not saved, 3 saved, 4 saved and modified (StatusbarManager).</summary>
        internal ImageList imageListGeneric = new ImageList();
        internal TableLayoutPanel tableLayoutPanel = new TableLayoutPanel();
        internal UIStatusBar uiStatusBar = new UIStatusBar();
        private ToolStripMenuItem _save;
        private bool _closing;

        public MainForm()
        {
            Text = AppAttributes.SoftwareFriendlyName;
            Size = new Size(900, 640);
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "standardForm/mainOffice2007Form";
            // Each key gets an empty 16x16 bitmap. The order of this array sets the indexes that
            // StatusbarManager uses, so inserting a key here would shift them.
            foreach (string key in new[] { "check2.png", "delete2.png", "notSaved.png", "saved.png", "modified.png", "warning.png" })
                imageListGeneric.Images.Add(key, new Bitmap(16, 16));

            treeView.Dock = DockStyle.Left;
            treeView.Width = 280;
            treeView.HideSelection = false;
            treeView.ImageList = imageListTree;
            treeView.AfterSelect += treeView_AfterSelect;

            // A single column split into two rows of 50% each.
            tableLayoutPanel.Dock = DockStyle.Fill;
            tableLayoutPanel.ColumnCount = 1;
            tableLayoutPanel.RowCount = 2;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));

            uiStatusBar.Dock = DockStyle.Bottom;
            // Panels in order: validity, file status, file name, progress bar. Only the last one
            // is a progress-bar panel.
            uiStatusBar.Panels.AddRange(new[] {
                new UIStatusBarPanel { Key = "validity" }, new UIStatusBarPanel { Key = "filestatus" },
                new UIStatusBarPanel { Key = "filename" },
                new UIStatusBarPanel { Key = "progbar", PanelType = StatusBarPanelType.ProgressBar } });

            ToolStripMenuItem file = new ToolStripMenuItem(GenericUtility.RM.GetString("file"));
            file.DropDownItems.Add(GenericUtility.RM.GetString("new"), null, (s, e) => NewProject());
            file.DropDownItems.Add(GenericUtility.RM.GetString("open"), null, (s, e) => OpenProject());
            // Save is kept in a field so that ToggleSaveButtonState can enable or disable it
            // later. The Save As item below makes the same call with a third argument of true.
            _save = new ToolStripMenuItem(GenericUtility.RM.GetString("save"), null, (s, e) => AppHelper.Controller.SaveProject(this, false));
            file.DropDownItems.Add(_save);
            file.DropDownItems.Add(GenericUtility.RM.GetString("saveAs"), null, (s, e) => AppHelper.Controller.SaveProject(this, false, true));
            file.DropDownItems.Add(new ToolStripSeparator());
            file.DropDownItems.Add(GenericUtility.RM.GetString("exit"), null, (s, e) => Close());
            MenuStrip menu = new MenuStrip();
            menu.Items.Add(file);
            // Every device caption is DeviceCaption plus a suffix, with Default as the menu title.
            // DeviceCaption is a const, so it can be used here even though it is declared further
            // down.
            ToolStripMenuItem device = new ToolStripMenuItem(GenericUtility.RM.GetString(DeviceCaption + "Default"));
            device.DropDownItems.Add(GenericUtility.RM.GetString(DeviceCaption + "Download"), null, (s, e) => DeviceJob(() => AppHelper.Controller.DownloadExtraAndConfAction(this, true)));
            device.DropDownItems.Add(GenericUtility.RM.GetString(DeviceCaption + "Upload"), null, (s, e) => DeviceJob(() => AppHelper.Controller.UploadAction(this, true)));
            device.DropDownItems.Add(GenericUtility.RM.GetString(DeviceCaption + "FirmwareUpdate"), null, (s, e) => DeviceJob(() => AppHelper.Controller.UpdateFirmwareAction(this, true)));
            // RequestDeviceInfoAction is passed as a method group, so it must match Action and
            // take no arguments.
            device.DropDownItems.Add(GenericUtility.RM.GetString(DeviceCaption + "DeviceInfo"), null, (s, e) => DeviceJob(AppHelper.Controller.RequestDeviceInfoAction));
            menu.Items.Add(device);

            // Docking is laid out starting from the control added last. The menu takes the top
            // edge first, then the status bar the bottom, then the tree the left of what remains,
            // and the Fill panel gets the rest. Changing this order would let the panel end up
            // under the other controls.
            Controls.Add(tableLayoutPanel);
            Controls.Add(treeView);
            Controls.Add(uiStatusBar);
            Controls.Add(menu);
            MainMenuStrip = menu;

            // The open and save dialogs belong to the window on screen (the previous one is disposed).
            AppHelper.PrjManager.SetParentForm = this;
            FormClosing += MainForm_FormClosing;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>Texts of the device jobs (the wizard's captions).</summary>
        internal const string DeviceCaption = "tiaxolutembp.btesuWiz.caption.";

        /// <summary>Runs a device job of AppController, showing what goes wrong.</summary>
        internal static void DeviceJob(Action job)
        {
            // The exception is handled here with its tag, so a failing job does not reach the
            // menu's click handler.
            try
            {
                job();
            }
            catch (Exception ex)
            {
                GenericUtility.ManageException(ex, "[MainForm][DeviceJob]");
            }
        }

        internal void ToggleSaveButtonState(bool enabled)
        {
            _save.Enabled = enabled;
        }

        /// <summary>Shows the page of the selected node (once the nodes have their pages).</summary>
        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // TreeManager is null until a project tree exists. Nodes are found by their Name, and
            // a node with no page is ignored.
            ITreeNode node = AppHelper.TreeManager == null ? null : AppHelper.TreeManager.GetClassFromNodeName(e.Node.Name);
            if (node == null || node.PropertyGrid == null)
                return;
            try
            {
                // The selection is set before DrawNode runs, so if drawing throws, the new
                // selection stays and only the error is reported.
                AppHelper.TreeManager.SelectedNode = node;
                node.DrawNode();
            }
            catch (Exception ex)
            {
                GenericUtility.ManageException(ex, "[MainForm][AfterSelect]");
            }
        }

        private void NewProject()
        {
            bool cancel;
            // When the controller sets cancel, the user's current project is left untouched and
            // nothing new is started.
            AppHelper.Controller.CheckProjectStatus(this, out cancel, true, false);
            if (!cancel)
                NewProjectForm.Run(this);
        }

        private void OpenProject()
        {
            bool cancel;
            AppHelper.Controller.CheckProjectStatus(this, out cancel, true, false);
            if (cancel)
                return;
            try
            {
                AppHelper.Controller.OpenProject(this, true);
            }
            catch (Exception ex)
            {
                GenericUtility.ManageException(ex, "[MainForm][OpenProject]");
            }
        }

        /// <summary>
        /// Closing goes through AppController.Exit (save prompt, folders, Application.Exit) once:
        /// Application.Exit closes this form again, which must not ask a second time.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_closing)
                return;
            _closing = true;
            // If Exit returns false, the close is cancelled and the flag is cleared, so the next
            // close attempt goes through Exit again.
            if (!AppHelper.Controller.Exit())
            {
                e.Cancel = true;
                _closing = false;
            }
        }
    }
}
