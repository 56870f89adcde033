/*
 * Base for tree nodes that show their settings in a TiPropertyGrid: subclasses create the grid in
 * BuildNode and display it in DrawNode, and the shared Draw clears the grid's data and draws it
 * under a given label.
 */
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.common.Grids;
using calravia.BTUtils.validation;
using System.Windows.Forms;

namespace calravia.TiAxoluteOutdoor.Managers
{
    public abstract class ITreeNode
    {
        protected TiPropertyGrid _propertygrid;

        public abstract NodeAttributes GetNodeAttributes();

		public abstract int ChangedPropertyId { get; set;}

        public abstract void BuildNode();

        public abstract void DrawNode();

        public abstract bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus);

        /// <summary>
        /// Uses _propertygrid, which subclasses assign in BuildNode, so it can only run after a
        /// successful build.
        /// </summary>
        public virtual void Draw(string nodeLabel)
        {
            _propertygrid.SetData(null);
            _propertygrid.Draw(nodeLabel);
        }

        public abstract void SelectPropertyItem(int id);

        /// <summary>
        /// Item lists (GUI.ItemManager): no node holds a list of items, so these do nothing.
        /// </summary>
        public virtual void AddItem() { }
        public virtual void ClearItem() { }

        public abstract TiPropertyGrid PropertyGrid
        {
            get;
        }
    }
}
