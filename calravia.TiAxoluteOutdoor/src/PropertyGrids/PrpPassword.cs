/*
 * Loads, shows, edits and checks the project's two numeric codes, the administrator code and the
 * open door code, on one property grid page. SetData copies both codes from the project XML
 * manager into the fields, and Draw shows whatever those fields last held. Draw appends a root
 * category and then two masked edit properties. OnPropertyChanged writes an edited code back to
 * the project and runs the project validity check. That check calls CheckValidity, which tests the
 * stored codes and reports problems through the node status, not its return value.
 */
using System;
using System.Text;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

using calravia.BTUtils.validation;

using calravia.common.Exceptions;
using calravia.common.Grids;
using VisualHint.SmartPropertyGrid;

using calravia.TiAxoluteOutdoor.Utility;

using calravia.common.Grids.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
	internal class PrpPassword : TiPropertyGrid
	{
        // Parameter for xml
		string _administrator;
        string _openDoor;
		
		public PrpPassword(string nodeName, ImageList imageList) : base(imageList, nodeName)
		{
		}

		public override void SetData(object data)
		{
            try
            {
                _administrator = AppHelper.PrjManager.GetXMLManager().GetAdministrator();
                _openDoor = AppHelper.PrjManager.GetXMLManager().GetOpenDoor();
            }
            catch (Exception ex)
            {
                // The original exception is only logged here; callers see just the generic fill
                // error code.
                GenericUtility.LogException("[PrpPassword][SetData]", ex);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }
		
		public override void Draw(string nodeLabel)
		{
			try
			{
				base.Draw(nodeLabel);

				RootEnum = AppendRootCategory(Id, nodeLabel);
				RootEnum.Property.ImageIndex = 0;
				RootEnum.Property.Tag = PrpTag;
				RootEnum.Property.Comment = GenericUtility.RM.GetString("passwordDesc"); 
				// OnPropertyChanged and CheckValidity find the administrator and door properties
				// by ids 1 and 2, so the root must take the id before them.
				Id++;

				// Administrator password
				string toolTip = GenericUtility.RM.GetString("adminPasswordDesc");
				PropertyEnumerator pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("adminPassword"), typeof(string), _administrator, toolTip);
				// The tag comes from the node status of the last validity check, so a recorded
				// error or warning replaces the tooltip as the comment.
				PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
				pe.Property.Tag = PrpTag;
				pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
                pe.Property.Feel = GetRegisteredFeel("maskededit");
				// The mask and validator both limit the code to 9 digits, with at least 5
				// required; for example, 1234 is rejected and 123456789 is accepted.
				pe.Property.Value.Look = new PropertyMaskedEditLook(@"999999999", ' ');
                pe.Property.Value.Validator = new PropertyValidatorNumericPwd(5, 9);
				Id++;		

				// Open door password
                toolTip = GenericUtility.RM.GetString("doorPasswordDesc");
				pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("doorPassword"), typeof(string), _openDoor, toolTip);
				PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
				pe.Property.Tag = PrpTag;
				pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
                pe.Property.Feel = GetRegisteredFeel("maskededit");
				// The door code gets the same 9 digit mask and 5 to 9 digit validator as the
				// administrator code.
				pe.Property.Value.Look = new PropertyMaskedEditLook(@"999999999", ' ');
                pe.Property.Value.Validator = new PropertyValidatorNumericPwd(5, 9);
            }
			catch ( Exception ex )
			{
				GenericUtility.LogException("[PrpPassword][Populate]", ex);
				throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
			}
		}

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool mustHandleEvent = false;
                string previousValue = PreviousValue;
                // Leading and trailing spaces are trimmed before comparing, so a value that
                // differs only in outer spaces counts as unchanged.
                string currentValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                int prpId = e.PropertyEnum.Property.Id;

                if (currentValue != previousValue)
                {
                    switch (prpId)
                    {
                        // Administrator password
                        case 1:
                            // Any id other than 1 or 2 leaves mustHandleEvent false, so nothing is
                            // stored and no validity check runs.
                            mustHandleEvent = true;
                            AppHelper.PrjManager.GetXMLManager().SetAdministrator(currentValue);
                            break;

                        // Open door password
                        case 2:
                            mustHandleEvent = true;
                            AppHelper.PrjManager.GetXMLManager().SetOpenDoor(currentValue);
                            break;
                    }
                }

                if (mustHandleEvent)
                {
                    PreviousValue = currentValue;
                    AppHelper.Controller.CheckProjectValidity(this);
                    // Unlike the project page, this is set only when a value was really stored.
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpPassword][OnPropertyChanged]");
                // Redrawing after a failure puts the grid back in step with the stored project
                // data.
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            // A hardware relation check clears every entry of the status; other modes clear only
            // the dependent ones.
            if (checkMode == ValidityCheckModes.HARDWARE_RELATION)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            // In customization mode the codes are not tested; only the reset above takes place.
            if (checkMode != ValidityCheckModes.CUSTOMIZATION)
            {
                string value;
                Property prop;
                string errMsg = string.Empty;

                // administrator password
                prop = FindProperty(1).Property;
                // The stored value is tested, not the text in the grid.
                value = AppHelper.PrjManager.GetXMLManager().GetAdministrator();
                // Checks the same 5 to 9 digit limits as the grid validator, because the stored
                // value may not have come through the grid.
                if (!global::TiAxoluteOutdoor.Utility.FormalChecks.CheckNumericValueWithLenLimits(value, 5, 9))
                {
                    // Both codes use the same message for a wrong length or non-numeric value.
                    errMsg = GenericUtility.RM.GetString("mistakenPassword");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), errMsg);
                }

                // open door password
                Property prop2 = FindProperty(2).Property;
                value = AppHelper.PrjManager.GetXMLManager().GetOpenDoor();
                if (!global::TiAxoluteOutdoor.Utility.FormalChecks.CheckNumericValueWithLenLimits(value, 5, 9))
                {
                    errMsg = GenericUtility.RM.GetString("mistakenPassword");
                    // Any recorded internal error skips the equality test below, so equal codes
                    // are reported only when both pass the format check; for example, both set to
                    // 12345 gives the crossed error, while 1234 and 1234 gives only the two length
                    // errors.
                    nodeStatus.AddErrorInternal(prop2.Id.ToString(), errMsg);
                }

                // check passwords
                if (nodeStatus.ErrorsInternal.Count == 0 &&
                    AppHelper.PrjManager.GetXMLManager().GetOpenDoor() ==
                    AppHelper.PrjManager.GetXMLManager().GetAdministrator())
                {
                    // Equal codes are marked on both properties, so each one shows the conflict.
                    errMsg = GenericUtility.RM.GetString("mistakenPasswordCrossed");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), errMsg);
                    nodeStatus.AddErrorInternal(prop2.Id.ToString(), errMsg);
                }
            }

            // Always returns true; errors are reported through nodeStatus.
            return true;
        }
    }
}
