/*
 * Tree node for the settings section. It uses a generic category grid that covers five categories:
 * call, contacts, setup, homepage and password. BuildNode builds the grid and draws the node.
 * DrawNode draws the node and places the grid without restoring a selection or focus. Validation
 * and property selection are forwarded to the grid, so BuildNode must have run first.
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
    class Settings : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        /// <summary>
        /// Name of the node and its grid; _imageKey is the resource key for both the label string
        /// and the icon.
        /// </summary>
        const string _name = "settings_node";
        const string _imageKey = "settings";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Kept for ChangedPropertyId; this class's DrawNode does not use it.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Settings()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            // The same icon is added to the controller's tree icons and to the local image list;
            // the cast needs an Icon resource.
            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));

        }

        public override void BuildNode()
        {
            try
            {
                // The grid shows the categories named in this list: call, contacts, setup,
                // homepage and password are added in that order.
                System.Collections.Generic.List<string> categoryname = new System.Collections.Generic.List<string>();
                categoryname.Add("call");
                categoryname.Add("contacts");
                categoryname.Add("setup");
                categoryname.Add("homepage");
                categoryname.Add("password");
                // If the grid constructor throws a BTException, _propertygrid keeps its previous
                // value and the catch below handles the error.
                _propertygrid = new PrpGenericCategory(_name, categoryname, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[Settings][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                // No reselection or focus step follows, unlike the nodes that call
                // SelectPropertyItem after drawing.
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
            }
            catch (Exception ex)
            {
                // Any failure is logged, then surfaced as a BTException with drawNodeError, so the
                // original type is not seen by callers.
                GenericUtility.LogException("[Settings][DrawNode]", ex);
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
            // The grid's check for the given mode supplies both the result and nodeStatus.
            return _propertygrid.CheckValidity(checkMode, out nodeStatus);
        }

        public override void SelectPropertyItem(int id)
        {
            // Finds the property by id and selects it through its visible deep enumerator; the
            // grid must already exist.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
