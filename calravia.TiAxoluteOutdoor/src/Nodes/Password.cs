/*
 * Tree node for the password section. The constructor sets the node's name, its localized label
 * and the password icon. BuildNode creates a PrpPassword grid and draws the node. DrawNode redraws
 * the node, places the grid, reselects the stored property and focuses the grid. Validation and
 * property lookup are forwarded to the grid, so BuildNode has to run before the other members are
 * used.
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
    class Password : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        /// <summary>
        /// Name of the node and of its grid; _imageKey is the resource key for both the label
        /// string and the icon.
        /// </summary>
        const string _name = "password_node";
        const string _imageKey = "password";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Property id restored on every DrawNode; set from outside through ChangedPropertyId and 0
        /// by default.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Password()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString
                        (_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            // The icon goes both to the controller's shared tree icons and to this node's own
            // image list, which the grid receives.
            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
        }

        public override void BuildNode()
        {
            try
            {
                // Only a BTException from building is caught and handled; the node is then not
                // drawn and _propertygrid is left as it was.
                _propertygrid = new PrpPassword(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[Password][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
                // Selecting after DrawPropertyGrid keeps the user's last property active across
                // redraws.
                SelectPropertyItem(_selectedPropertyId);
                // FindForm only finds a form once the grid has been placed, so this step must stay
                // after DrawPropertyGrid.
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                // Any exception, including a BTException, is logged and replaced by a new
                // BTException with drawNodeError.
                GenericUtility.LogException("[Password][DrawNode]", ex);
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
