/*
 * Tree node for the security section. It uses a generic category grid limited to the
 * "authentication" category. BuildNode creates the grid and draws the node. DrawNode draws the
 * node and places the grid but neither reselects a property nor moves focus. Validation and
 * selection go straight to the grid, which BuildNode must create first.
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
using System.Collections.Generic;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class Security : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        /// <summary>
        /// Name of the node and its grid; _imageKey serves as the resource key for the label text
        /// and the icon.
        /// </summary>
        const string _name = "security_node";
        const string _imageKey = "security";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Stored through ChangedPropertyId; DrawNode in this class does not read it.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Security()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            // The icon is loaded into the shared tree icons and into the local list given to the
            // grid; the cast needs an Icon resource.
            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));

        }

        public override void BuildNode()
        {
            try
            {
                // PrpGenericCategory shows the categories named in this list; here it holds only
                // "authentication".
                List<string> categoryname = new List<string>();
                categoryname.Add("authentication");
                _propertygrid = new PrpGenericCategory(_name, categoryname, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                // Only BTException is handled; after one, the node is not drawn and _propertygrid
                // keeps its previous value.
                GenericUtility.ManageException(ex, "[Security][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                // No SelectPropertyItem or focus step follows here, so the selection is whatever
                // the grid itself keeps.
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[Security][DrawNode]", ex);
                // Logs the original failure, then throws a BTException with drawNodeError in its
                // place.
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
            // grid built in BuildNode.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
