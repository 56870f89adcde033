/*
 * Abstract base for the application's property grid nodes. It extends BTPropertyGrid with a
 * resource manager that subclasses fill to load their icons, and with a parameterless validity
 * check that accepts by default.
 */
#region

using System.Resources;
using System.Windows.Forms;
using calravia.common.Grids.PropertyGrids;
using calravia.BTUtils.validation;


#endregion

namespace calravia.TiAxoluteOutdoor.GUI.PropertyGrids
{
    public abstract class TiPropertyGrid: BTPropertyGrid
    {
        #region ResourceManager

        /// <summary>
        /// ResourceManager of the Toolbox MainContainer Embedded ToolStrip to manage Images
        /// </summary>
        protected ResourceManager ImgResourceManager;

        #endregion

        #region Constructor

        public TiPropertyGrid()
        {
        }

        public TiPropertyGrid(ImageList imageList, string nodeName)
            : base(imageList, nodeName)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Accepts unconditionally; PrpLightPoint and PrpEmpty override the overload that reports a
        /// NodeStatus instead.
        /// </summary>
        public override bool CheckValidity()
        {
            return true;
        }

        #endregion
    }
}
