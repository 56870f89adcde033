/*
 * Tree node for the SCS section, built on a PrpScs grid. The constructor stores the icon under the
 * key "scs", but takes the image from the "subconnections" resource. BuildNode creates the grid
 * and draws the node. DrawNode draws the node, shows the grid, restores the saved selection and
 * focuses the grid. Unlike the other nodes, DrawNode passes a BTException on unchanged.
 */
using calravia.BTUtils.validation;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.TiTreeViewManager.PropertyGrids;
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class Scs : calravia.TiAxoluteOutdoor.Managers.ITreeNode
    {
        const string _name = "scs_node";
        /// <summary>
        /// Key for the label text and for the icon entries; the icon image itself is read from the
        /// "subconnections" resource.
        /// </summary>
        const string _imageKey = "scs";
        NodeAttributes _nodeAtt;
        /// <summary>
        /// Id reselected on each DrawNode; 0 until ChangedPropertyId is set.
        /// </summary>
        int _selectedPropertyId = 0;
        ImageList _imageList = new ImageList();

        public Scs()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;
            _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey, new string[0]);
            _nodeAtt.ImageKey = _imageKey;

            ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", System.Reflection.Assembly.GetExecutingAssembly());
            // The "subconnections" icon is registered in the shared tree icons and in the local
            // list under the key "scs"; the cast needs an Icon resource.
            AppHelper.Controller.FillTreeIcons(_imageKey, (System.Drawing.Icon)rm.GetObject("subconnections"));
            _imageList.Images.Add(_imageKey, (System.Drawing.Icon)rm.GetObject("subconnections"));
        }

        public override void BuildNode()
        {
            try
            {
                // A BTException thrown here is handled, leaving _propertygrid unchanged and the
                // node undrawn.
                _propertygrid = new PrpScs(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[Scs][BuildNode]");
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
                SelectPropertyItem(_selectedPropertyId);
                // Must come after DrawPropertyGrid, since FindForm needs the grid on a form; focus
                // is given to the inner grid.
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[Scs][DrawNode]", ex);
                
                // A BTException raised while drawing is rethrown as is, keeping its own error
                // code; any other exception becomes drawNodeError.
                if (ex is BTException) throw;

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

        public override bool CheckValidity(ValidityCheckModes checkMode,out NodeStatus nodeStatus)
        {
            return _propertygrid.CheckValidity(checkMode,out nodeStatus);
        }

        public override void SelectPropertyItem(int id)
        {
            // Selects the property with this id through its visible deep enumerator; the grid must
            // already be built.
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
