/*
 * Tree node for the setup section, built on a PrpSetup grid. The constructor sets the name, the
 * localized label and the icon. BuildNode creates the grid and draws the node. DrawNode draws the
 * node and places the grid but does not reselect a property or set focus. Validation and selection
 * are delegated to the grid, so BuildNode must run first.
 */
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class Setup : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        const string _name = "setup_node";
        /// <summary>
        /// Resource key for both the label text and the icon; _name is given to the grid.
        /// </summary>
        const string _imageKey = "setup";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Set through ChangedPropertyId, but DrawNode in this class does not read it.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Setup()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString
                        (_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            // The icon is loaded into the shared tree icons and into the local list passed to the
            // grid; the cast needs an Icon resource.
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));

        }

        public override void BuildNode()
        {
            try
            {
                // A BTException from building is handled below; the node is then left undrawn and
                // _propertygrid unchanged.
                _propertygrid = new PrpSetup(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[Setup][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                // Only the node and grid are drawn here; no selection or focus step follows.
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[Setup][DrawNode]", ex);
                // The original error is kept only in the log; callers get a BTException with
                // drawNodeError.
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
            // Selects the property with this id through its visible deep enumerator; relies on the
            // grid created in BuildNode.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
