/*
 * Root node of the tree. Its label is the project name, read from the XML manager at construction,
 * and its icon comes from the embedded TreeViewIcons resources. BuildNode creates the PrpMyHome
 * grid and draws the node. DrawNode redraws the node, shows the grid, restores the saved property
 * selection and gives the grid focus. Validity checks and selection are delegated to the grid, so
 * BuildNode must come first.
 */
using System;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class MyHome : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        const string _name = "root_node";
        const string _imageKey = "home";
        /// <summary>
        /// The label inside these attributes is read from the project only here in the constructor.
        /// </summary>
        readonly NodeAttributes _nodeAtt;
        int _selectedPropertyId = 0;
        readonly ImageList _imageList = new ImageList();

        public MyHome()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = AppHelper.PrjManager.GetXMLManager().GetName();
            _nodeAtt.ImageKey = _imageKey;

            // The same icon resource is loaded twice: into the controller's tree icons and into
            // the local list passed to the grid; the cast needs an Icon resource.
            System.Resources.ResourceManager rm = new System.Resources.ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject(_imageKey));
        }

        public override void BuildNode()
        {
            try
            {
                // Only BTException is handled; on one, _propertygrid keeps its previous value and
                // the node is not drawn.
                _propertygrid = new PrpMyHome(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[MyHome][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                AppHelper.Controller.DrawPropertyGrid(_propertygrid, 0, 0, 2);
                // Reapplies the id stored through ChangedPropertyId, so the last selected property
                // stays selected after a redraw.
                SelectPropertyItem(_selectedPropertyId);
                // Must follow DrawPropertyGrid, since FindForm needs the grid on a form; focus
                // goes to the inner grid so keyboard input reaches it.
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                // The original exception is kept only in the log; callers receive a BTException
                // with drawNodeError.
                GenericUtility.LogException("[MyHome][DrawNode]", ex);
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
            // Both the result and nodeStatus come straight from the grid's own check for the given
            // mode.
            return _propertygrid.CheckValidity(checkMode, out nodeStatus);
        }

        public override void SelectPropertyItem(int id)
        {
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }

    }
}
