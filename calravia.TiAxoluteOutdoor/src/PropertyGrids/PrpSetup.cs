/*
 * Offers a reset button in a property grid that restores a fixed set of device settings in the
 * project XML to default values. Draw builds a root category and one button property whose tag and
 * comment come from the node's current status. The click handler writes speaker and microphone
 * levels chosen by the communication mode, plus fixed timeout, brightness and contrast, then asks
 * the controller to re-check the project. The node holds no data of its own, so SetData does
 * nothing and CheckValidity never reports an error.
 */
using System;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.BTUtils.validation;
using VisualHint.SmartPropertyGrid;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    /// <summary>
    /// Auto PropertyGrid for Defaults Values Load
    /// Used for reset general parameter on Default Values
    /// </summary>
    class PrpSetup : TiPropertyGrid
    {
        public PrpSetup(string nodeName, System.Windows.Forms.ImageList imageList)
            : base(imageList, nodeName)
        { }

        /// <summary>
        /// Fill Values from the xml to the current node
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(object data)
        {
        }

        /// <summary>
        /// Populate the Property Grid
        /// </summary>
        /// <param name="nodeLabel"></param>
        public override void Draw(string nodeLabel)
        {

            try
            {

                base.Draw(nodeLabel);
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;

                string cmpDescription = GenericUtility.RM.GetString("setupDesc");
                               RootEnum.Property.Comment = cmpDescription;

                // Id advances after the root category, so the button gets the following Id, which
                // is also the Id used to look up its status tag.
                Id++;

                cmpDescription = GenericUtility.RM.GetString("resetDesc");
                PropertyEnumerator Enum;
                Enum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("reset"),
                                            typeof(string),
                                             GenericUtility.RM.GetString("resetToDefaultDesc"),
                                             cmpDescription);

                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                Enum.Property.Tag = PrpTag;
                // With no error the comment shows the reset description; otherwise it shows the
                // status message stored for that Id.
                Enum.Property.Comment = (PrpTag.PrpStatus == PropertyStatusTags.NoError) ? cmpDescription : PrpTag.Message;
                Enum.Property.Feel = GetRegisteredFeel("button");

            }
            catch (Exception exc)
            {
                GenericUtility.LogException("[PrpSetup][Populate]", exc);
                throw new BTException(BTExceptionConstants.ERRID_DRAWEXCEPTION);
            }
        }

        /// <summary>
        /// Reset the property values
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            try
            {
                base.OnPropertyButtonClicked(e);
                // The mode string must parse as an integer; if it does not, int.Parse throws
                // before anything is written and the catch below reports it. Mode 1 gets levels of
                // 40, mode 0 gets 50, and any other number leaves speaker and microphone
                // unchanged.
                switch (int.Parse(AppHelper.PrjManager.GetXMLManager().GetComMode()))
                {
                    case 1:
                        AppHelper.PrjManager.GetXMLManager().SetSpeaker("40");
                        AppHelper.PrjManager.GetXMLManager().SetMicrophone("40");
                        break;
                    case 0:
                        AppHelper.PrjManager.GetXMLManager().SetSpeaker("50");
                        AppHelper.PrjManager.GetXMLManager().SetMicrophone("50");
                        break;
                }
				
                // Timeout, brightness and contrast are written whatever the communication mode is.
                AppHelper.PrjManager.GetXMLManager().SetTimeout("1");
                AppHelper.PrjManager.GetXMLManager().SetBrightness("100");
                AppHelper.PrjManager.GetXMLManager().SetContrast("100");
                
                // The validity check runs before the confirmation box, so the project status is
                // already refreshed when the message appears.
                AppHelper.Controller.CheckProjectValidity(this, true);
                System.Windows.Forms.MessageBox.Show(GenericUtility.RM.GetString("resetValuesOk"), GenericUtility.RM.GetString("info"), System.Windows.Forms.MessageBoxButtons.OK,
                               System.Windows.Forms.MessageBoxIcon.Information);
            }
            catch (Exception exc)
            {
                // Errors are reported rather than rethrown and the selected node is redrawn;
                // settings written before the failure stay written.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.ERRID_ONPROPERTYCHANGED),
                                        "[PrpAudio][OnPropertyButtonClicked]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }


        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            // A fresh status carrying only the node name is returned, so this node never
            // contributes errors and the method always returns true.
            nodeStatus = new NodeStatus(NodeName);
            return true;
        }
    }
}
