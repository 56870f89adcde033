/*
 * Draws a category node of the tree as a header with one subcategory per child node and no
 * editable values. The root comment is chosen by NodeName among four known node names. Each
 * subnode string serves as a resource key for its subcategory label. SetData does nothing, and
 * CheckValidity always returns a fresh, empty status with true, so these nodes report no errors.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;
using calravia.common.utils;
using calravia.common.Grids.PropertyGrids;
using calravia.BTUtils.validation;

#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    internal class PrpGenericCategory : GUI.PropertyGrids.TiPropertyGrid
    {
        /// <summary>
        /// Kept as passed in; when it is null, no subcategories are drawn.
        /// </summary>
        private readonly List<string> _subnodeList;

        public PrpGenericCategory(string nodeName, List<string> subnodeList, ImageList imageList)
            :
            base(imageList, nodeName)
        {
            _subnodeList = subnodeList;
        }

        #region Protected methods

        public override void SetData(object data)
        {
        }

        public override void Draw(string nodeLabel)
        {
            try
            {
                // Clear property grid
                base.Draw(nodeLabel);

                // Create one root category and set external properties
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                // A NodeName outside these four leaves the root without a comment.
                if (NodeName == "generalparams_node")
                    RootEnum.Property.Comment = GenericUtility.RM.GetString("generalParametersDesc");
                else if (NodeName == "security_node")
                    RootEnum.Property.Comment = GenericUtility.RM.GetString("securityDesc");
                else if (NodeName == "connections_node")
                    RootEnum.Property.Comment = GenericUtility.RM.GetString("connectionsDesc");
                else if (NodeName == "settings_node")
                    RootEnum.Property.Comment = GenericUtility.RM.GetString("settingsDesc");
                if (_subnodeList != null)
                {
                    foreach (var subnode in _subnodeList)
                    {
                        // Id is raised before each append, so the first subcategory takes the id
                        // after the root's.
                        Id++;
                        var propEnum = AppendSubCategory(RootEnum, Id, GenericUtility.RM.GetString(subnode));
                        propEnum.Property.Tag = "OK";
                    }
                }
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpGenericCategory][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            // A new NodeStatus is returned instead of CurrentNodeStatus, so nothing is reset or
            // added to the shared status.
            nodeStatus = new NodeStatus(NodeName);
            return true;
        }

        #endregion
    }
}
