/*
 * Builds a bottom-docked strip with an Add and a Remove button that act on whichever node is
 * selected in the shared tree manager. The constructor lays out a one-row, three-column table. It
 * takes both button icons from the caller's image list by tree-view image index and their captions
 * from the localized resource manager. Each button's Click is wired to a handler that forwards to
 * the selected node.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.Utility;
using Janus.Windows.EditControls;
using calravia.TiAxoluteOutdoor.Managers;

namespace calravia.TiAxoluteOutdoor.GUI
{
    /// <summary>
    /// The panel is itself the control to place on a form. Its two buttons are public fields, so
    /// outside code can reach them directly.
    /// </summary>
    public class ItemManager : TableLayoutPanel
    {
        public UIButton uiButtonAdd = new UIButton();
        public UIButton uiButtonRemove = new UIButton();

        public ItemManager(ImageList imageList)
        {
            this.Dock = DockStyle.Fill;
            this.Padding = new Padding(0, 0, 0, 0);
            this.Margin = new Padding(0, 0, 10, 6);
            this.BackColor = Color.LightGray;
            this.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;

            // Add sits in column 0 and Remove in column 1, both sized by default column styles.
            // Column 2 is fixed at 20 pixels and holds no control.
            this.ColumnCount = 3;
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle());
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));

            this.Controls.Add(this.uiButtonRemove, 1, 0);
            this.Controls.Add(this.uiButtonAdd, 0, 0);
            // Overrides the Fill set at the start of the constructor, so Bottom is the docking in
            // effect.
            this.Dock = DockStyle.Bottom;
            this.Name = "tableLayoutPanelManager";
            this.RowCount = 1;
            this.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));

            #region uiButtonRemove

            // With Anchor set to None, the table centers the button in its cell, so the Location
            // assigned below does not decide where it appears.
            this.uiButtonRemove.Anchor = AnchorStyles.None;
            this.uiButtonRemove.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // The image list passed in must hold an image at the BIN01 and ADD01 enum positions,
            // otherwise this lookup throws.
            this.uiButtonRemove.Image = imageList.Images[(int)TreeViewManager.TreeViewImageIndex.BIN01];
            this.uiButtonRemove.Location = new System.Drawing.Point(188, 7);
            this.uiButtonRemove.Name = "uiButtonRemove";
            this.uiButtonRemove.Size = new System.Drawing.Size(100, 25);
            this.uiButtonRemove.TabIndex = 5;
            this.uiButtonRemove.Text = GenericUtility.RM.GetString("remove");
            this.uiButtonRemove.Click += new EventHandler(uiButtonRemove_Click);

            #endregion

            #region uiButtonAdd

            this.uiButtonAdd.Anchor = AnchorStyles.None;
            this.uiButtonAdd.Font = new System.Drawing.Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonAdd.Image = imageList.Images[(int)TreeViewManager.TreeViewImageIndex.ADD01];
            this.uiButtonAdd.Location = new System.Drawing.Point(29, 7);
            this.uiButtonAdd.Name = "uiButtonAdd";
            this.uiButtonAdd.Size = new System.Drawing.Size(100, 25);
            this.uiButtonAdd.TabIndex = 4;
            this.uiButtonAdd.Text = GenericUtility.RM.GetString("add");
            this.uiButtonAdd.Click += new EventHandler(uiButtonAdd_Click);

            #endregion
        }

        private void uiButtonAdd_Click(object sender, EventArgs e)
        {
            // Works on the node currently selected in AppHelper.TreeManager, so a node must be
            // selected when the button is clicked.
            AppHelper.TreeManager.SelectedNode.AddItem();
        }

        private void uiButtonRemove_Click(object sender, EventArgs e)
        {
            AppHelper.TreeManager.SelectedNode.ClearItem();
        }
    }
}
