/*
 * Tree node for the video section, built on a PrpVideo grid. The constructor sets the name, the
 * localized label and the icon. BuildNode creates the grid, calls SetData on it with null and has
 * the grid draw itself with the node label. DrawNode draws the node, places the grid, restores the
 * stored property selection and focuses the grid. Validation and selection are forwarded to the
 * grid.
 */
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.common.Exceptions;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class Video : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        /// <summary>
        /// Name of the node and its grid; _imageKey is the resource key for both the label string
        /// and the icon.
        /// </summary>
        const string _name = "video_node";
        const string _imageKey = "video";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Id reselected each time DrawNode runs; 0 until ChangedPropertyId is set.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Video()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            // The icon is added both to the controller's tree icons and to the local list handed
            // to the grid; the cast needs an Icon resource.
            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));

        }

        public override void BuildNode()
        {
            try
            {
                _propertygrid = new PrpVideo(_name, _imageList);
                // The grid receives a null data argument before drawing; what null means is
                // decided inside PrpVideo.
                _propertygrid.SetData(null);
                // At build time the grid's own Draw is called with the label, whereas DrawNode
                // calls base.Draw.
                _propertygrid.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                // Only BTException is handled; other exceptions from building propagate to the
                // caller.
                GenericUtility.ManageException(ex, "[Video][BuildNode]");
            }
        }

        /// <summary>
        /// method to draw the node
        /// </summary>
        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
                // Reapplies the stored id, so the last selected property survives a redraw.
                SelectPropertyItem(_selectedPropertyId);
                // Must follow DrawPropertyGrid, since FindForm returns null until the grid is on a
                // form.
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[Video][DrawNode]", ex);
                // Every failure, including a BTException, is logged and replaced by a BTException
                // with drawNodeError.
                throw new BTException((int)ErrorCodes.drawNodeError);
            }
        }

        public override calravia.TiAxoluteOutdoor.GUI.PropertyGrids.TiPropertyGrid PropertyGrid
        {
            get { return _propertygrid; }
        }

        public override int ChangedPropertyId
        {
            set { _selectedPropertyId = value; }
            get { return _selectedPropertyId; }
        }

        public override NodeAttributes GetNodeAttributes()
        {
            return _nodeAtt;
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            return _propertygrid.CheckValidity(checkMode, out nodeStatus);
        }

        public override void SelectPropertyItem(int id)
        {
            // Finds the property by id and selects it through its visible deep enumerator; needs
            // the grid from BuildNode.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
