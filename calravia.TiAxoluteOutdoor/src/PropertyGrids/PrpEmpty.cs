/*
 * Placeholder property grid node that loads no data, draws nothing and reports itself valid.
 */
#region

using System.Resources;
using VisualHint.SmartPropertyGrid;
using Microsoft.Win32;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using static calravia.TiAxoluteOutdoor.Utility.GenericUtility;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.common.Exceptions;
using calravia.BTUtils.validation;

#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    internal class PrpEmpty : TiPropertyGrid
    {
        #region Construnct

        public PrpEmpty()
        {
        }

        public PrpEmpty(string nodeName, ImageList imageList) : base(imageList, nodeName)
        {

        }
        #endregion Construnct

        #region Override's metodi

        /// <summary>
        /// Ignores the data passed in, because the node holds no values.
        /// </summary>
        public override void SetData(object data)
        {
           
        }

        /// <summary>
        /// Draws no category or properties, and does not call the base draw.
        /// </summary>
        public override void Draw(string nodeLabel)
        {

        }

        /// <summary>
        /// Hands back CurrentNodeStatus without resetting it or adding errors, so the status the
        /// node already holds is reported unchanged, and returns true.
        /// </summary>
        public override bool CheckValidity(ValidityCheckModes validityCheckMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            return true;
        }

        #endregion Override's metodi
    }
}
