/*
 * Defines the light-point tree node. The constructor sets its name, localized label and icon,
 * registering the icon both with the controller's tree icons and with a local image list.
 * BuildNode creates a PrpLightPoint grid with that list; DrawNode redraws the grid, reselects the
 * property last stored through ChangedPropertyId and focuses the inner grid. Validity checks and
 * property selection are handed to the grid.
 */
using System;
using System.Text;
using System.Reflection;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using calravia.common.Exceptions;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor;
using ResourceHandler = VisualHint.SmartPropertyGrid.ResourceHandler;

namespace calravia.TiAxoluteOutdoor.Nodes
{
    class LightPoint : ITreeNode
    { 
        private const string _name = "lightPoint_node";
        private const string _imageKey = "lightPoint";
        private NodeAttributes _nodeAtt;
        private int _selectedPropertyId;
        private ImageList _imageList = new ImageList();

        public LightPoint()
        {
            _nodeAtt = new NodeAttributes();
            _nodeAtt.Name = _name;

                _nodeAtt.Label = GenericUtility.RM.GetString(_imageKey);

                _nodeAtt.ImageKey = _imageKey;
                // The same icon key feeds the tree icons and this node's image list, which
                // BuildNode later passes to the grid.
                ResourceManager rm = new ResourceManager("calravia.TiAxoluteOutdoor.TreeViewIcons", Assembly.GetExecutingAssembly());
                AppHelper.Controller.FillTreeIcons(_imageKey, (Icon)rm.GetObject(_imageKey));
            
            _imageList.Images.Add(_imageKey, (Icon)rm.GetObject(_imageKey));
        }

        public override TiPropertyGrid PropertyGrid
        {
            get { return _propertygrid; }
        }

		public override int ChangedPropertyId
		{
			get { return _selectedPropertyId; }
			set { _selectedPropertyId = value; }
		}

        public override NodeAttributes GetNodeAttributes()
        {
            return _nodeAtt;
        }

        public override void BuildNode()
        {
            try
            {
                // A BTException here is reported through ManageException and not rethrown; any
                // other exception reaches the caller.
                _propertygrid = new PrpLightPoint(_name, _imageList);
                base.Draw(_nodeAtt.Label);
            }
            catch (BTException ex)
            {
                GenericUtility.ManageException(ex, "[LightPoint][BuildNode]");
            }
        }

        public override void DrawNode()
        {
            try
            {
                base.Draw(_nodeAtt.Label);
                AppHelper.Controller.DrawPropertyGrid(this._propertygrid, 0, 0, 2);
                // Restores the property stored through ChangedPropertyId; it is 0 until something
                // sets it.
                SelectPropertyItem(_selectedPropertyId);
                _propertygrid.FindForm().ActiveControl = _propertygrid.InternalGrid;
            }
            catch (Exception ex)
            {
                // Any failure is logged with the original exception and replaced by a BTException
                // carrying drawNodeError, so callers see a single error code.
                GenericUtility.LogException("[LightPoint][DrawNode]", ex);
                throw new BTException((int)ErrorCodes.drawNodeError);
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            return _propertygrid.CheckValidity(checkMode, out nodeStatus);
        }

        public override void SelectPropertyItem(int id)
        {
            _propertygrid.SelectProperty(_propertygrid.FindProperty(id).GetVisibleDeepEnumerator());
        }
    }
}
