/*
 * Tree node for the language section. The constructor sets the node's name, localized label and
 * icon. BuildNode creates a PrpLanguage grid and draws the node, and DrawNode redraws it, shows
 * the grid and restores the last selected property. Validity checks and property selection are
 * passed straight to the grid, so BuildNode must run before DrawNode, CheckValidity or
 * SelectPropertyItem.
 */
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using System;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class Language : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        /// <summary>
        /// Internal node identifier, also given to the grid as its name; _imageKey serves as the
        /// resource key for both the label text and the icon.
        /// </summary>
        const string _name = "language_node";
        const string _imageKey = "language";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Id of the property reselected each time DrawNode runs; stays 0 until a caller sets
        /// ChangedPropertyId.
        /// </summary>
        int _selectedPropertyId = 0;
        /// <summary>
        /// Local image list that holds only this node's icon and is handed to the grid when it is
        /// built.
        /// </summary>
        ImageList _imageList = new ImageList();

        public Language()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString
                        (_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;
            
            // The icon is read from the embedded TreeViewIcons resources twice, once for the
            // shared tree icon set and once for the local list; the cast needs the resource to be
            // an Icon.
            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));

        }

        public override void BuildNode()
        {
            try
            {
                // Only BTException is caught here; if the grid constructor throws one, it is
                // handled, _propertygrid keeps its previous value and the node is not drawn.
                _propertygrid = new PrpLanguage(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[Language][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                // The grid is placed before selection and focus, because FindForm returns null for
                // a control that is not yet on a form.
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
                SelectPropertyItem(_selectedPropertyId);
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                // Any failure is logged with its details and replaced by a BTException carrying
                // drawNodeError, so callers see a single exception type.
                GenericUtility.LogException("[languages][DrawNode]", ex);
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
            // Looks the property up by id and selects it through its visible deep enumerator; this
            // relies on BuildNode having created the grid.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
