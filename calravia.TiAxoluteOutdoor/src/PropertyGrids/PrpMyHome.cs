/*
 * Shows a project's root "my home" node as a property grid with four entries: project name, plant
 * type, working mode and communication mode. SetData reads the values from the project XML manager
 * into fields, and Draw then builds the grid from those fields, so SetData has to run first. Edits
 * to the project name are written back to the XML and the tree. The button-style entries open
 * dialogs and then re-read the XML to refresh their text. CheckValidity records errors and
 * warnings in the node status instead of throwing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

using calravia.common.Exceptions;
using calravia.common.Grids;

using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;

using VisualHint.SmartPropertyGrid;
using calravia.common.Grids.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
	internal class PrpMyHome : TiPropertyGrid
	{
		// Parameter for xml
		string _valProjectName;
		string _frwVersion;
		string _picVersion;
		string _plantType;
		string _comMode;
		string _communicationMode;

        public PrpMyHome(string nodeName, ImageList imageList)
            : base(imageList, nodeName)
		{
		}
		
		/// <summary>
		/// Caches display strings for Draw. Codes read from the XML are turned into localized text
		/// here. Any failure is logged and rethrown as a BTException.
		/// </summary>
		public override void SetData(object data)
		{
			try
			{
                _valProjectName = AppHelper.PrjManager.GetXMLManager().GetName();
                // When no device info is available, the two version fields keep whatever values
                // they already had.
                if (AppController.DevInfo != null)
                {
                    _frwVersion = AppController.DevInfo.FwVer;
                    _picVersion = AppController.DevInfo.PicVersion;
                }

                _plantType = FromXmlPlantType(AppHelper.PrjManager.GetXMLManager().GetMode());
                _comMode = FromXmlComMode(AppHelper.PrjManager.GetXMLManager().GetComMode());
                _communicationMode = FromXmlCommunicationMode(AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress());
            }
			catch ( Exception ex )
			{
				GenericUtility.LogException("[PrpMyHome][FillValues]", ex);
				throw new BTException(BTExceptionConstants.CannotFillNodeValues);
			}
		}
		
		public override void Draw(string nodeLabel)
		{
			try
			{
				base.Draw(nodeLabel);

                // Root element
				RootEnum = AppendRootCategory(Id, nodeLabel);
                // The root tooltip is reused as the project name's fallback comment, and is then
                // cleared so the plant type row gets an empty one.
                RootEnum.Property.ImageIndex = 0;
                string toolTip = GenericUtility.RM.GetString("myHomeDesc");
				RootEnum.Property.Comment = toolTip; 

                // The handlers and CheckValidity find properties by the fixed ids 2, 3, 4 and 1,
                // so these appends must stay in this order with one Id step each.
                Id++;

				// Project name
				PropertyEnumerator pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("projectName"), typeof(string), _valProjectName, GenericUtility.RM.GetString("insertProjectName"));
				PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
				pe.Property.Tag = PrpTag;
				// A non-NONE status tag for this id replaces the tooltip with the stored
				// validation message, so errors stay visible after a redraw.
				pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
				pe.Property.Feel = GetRegisteredFeel("maskededit");
				// The mask holds one leading character plus 19 more, padded with spaces.
				// OnPropertyChanged trims the value because of that padding.
				pe.Property.Value.Look = new PropertyMaskedEditLook(@"&CCCCCCCCCCCCCCCCCCC", ' ');
                pe.Property.Value.Validator = new PropertyValidatorProjectName();			
				Id++;
                toolTip = string.Empty;

				// Plant type
				pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("plantType"), typeof(string), _plantType, toolTip);
				PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
				pe.Property.Tag = PrpTag;
				pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
				pe.Property.Value.ReadOnly = true;
				Id++;

                // Working mode
                toolTip = GenericUtility.RM.GetString("workingModeDesc");
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("workingMode"), typeof(string), _comMode, toolTip);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                pe.Property.Tag = PrpTag;
                pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
                pe.Property.Feel = GetRegisteredFeel("button");
                Id++;

                // Communication mode
                toolTip = GenericUtility.RM.GetString("communicationModeDesc");
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("communicationMode"), typeof(string), _communicationMode, toolTip);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                pe.Property.Tag = PrpTag;
                pe.Property.Comment = (PrpTag.PrpStatus != PropertyStatusTags.NONE ? PrpTag.Message : toolTip);
                pe.Property.Feel = GetRegisteredFeel("button");
                // The communication mode entry is enabled only when the working mode code is "0",
                // which FromXmlComMode shows as "scs".
                EnableProperty(pe, AppHelper.PrjManager.GetXMLManager().GetComMode() == "0");
            }
			catch ( Exception ex )
			{
				GenericUtility.LogException("[PrpMyHome][Populate]", ex);
				throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
			}
		}

        /// <summary>
        /// Maps the plant mode code to text. For example, "1" becomes the "residence" string, a
        /// space, then the "onlyApartment" string. Any code other than "0", "1" or "2" gives an
        /// empty string.
        /// </summary>
        private string FromXmlPlantType(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("familiar");
                case "1":
                    return string.Format("{0} {1}", GenericUtility.RM.GetString("residence"), GenericUtility.RM.GetString("onlyApartment"));
                case "2":
                    return string.Format("{0} {1}", GenericUtility.RM.GetString("residence"), GenericUtility.RM.GetString("blockFloorApartment"));
            }
            return string.Empty;
        }

        /// <summary>
        /// Code "0" gives the scs label and "1" the ethernet label. Anything else gives an empty
        /// string.
        /// </summary>
        private string FromXmlComMode(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("scs");
                case "1":
                    return GenericUtility.RM.GetString("ethernet");
            }
            return string.Empty;
        }

        /// <summary>
        /// Only an empty offset address counts as not linked. Any other value, including null
        /// (which no case matches), falls to default and shows as linked.
        /// </summary>
        private string FromXmlCommunicationMode(string valFromXml)
        {
            switch (valFromXml)
            {
                case "":
                    return GenericUtility.RM.GetString("deviceNotLinked");
                default:
                    return GenericUtility.RM.GetString("deviceLinked");
            }
        }

        /// <summary>
        /// Every change that reaches here is treated as a new project name. The trimmed display
        /// text is compared with PreviousValue, and on a difference the name is pushed to the XML,
        /// the selected node's label, the tree root label and the grid root caption.
        /// </summary>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool mustHandleEvent = false;
                string previousValue = PreviousValue;
                // DisplayStringWithoutLook drops the mask formatting, and Trim removes the padding
                // spaces, so "Casa" padded to full width compares equal to "Casa".
                string currentValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();

                if (currentValue != previousValue)
                {
                    // project name
                    AppHelper.PrjManager.GetXMLManager().SetName(currentValue);
                    mustHandleEvent = true;
                    AppHelper.TreeManager.SelectedNode.GetNodeAttributes().Label = currentValue;
                    AppHelper.TreeManager.ChangeTreeRootLabel(currentValue);
                    RootEnum.Property.DisplayName = currentValue;
                }

                if (mustHandleEvent)
                {
                    // PreviousValue is updated only after a real change, so the next edit is
                    // compared with the last applied name.
                    PreviousValue = currentValue;
                    AppHelper.Controller.CheckProjectValidity(this);
                }
                // The changed property id is recorded even when the value did not change.
                AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
            }
            catch (Exception)
            {
                // Failures are reported through ManageException and not rethrown. The node is then
                // redrawn from its stored state.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpMyHome][OnPropertyChanged]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        /// <summary>
        /// Always returns true, so the outcome is read from nodeStatus. A HARDWARE_RELATION check
        /// clears all entries, while other modes clear only dependent ones. CUSTOMIZATION mode
        /// skips the name checks.
        /// </summary>
        public override bool CheckValidity(ValidityCheckModes checkMode, out BTUtils.validation.NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            if (checkMode == ValidityCheckModes.HARDWARE_RELATION)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            if (checkMode != ValidityCheckModes.CUSTOMIZATION)
            {
                Property prop;
                string value;
                string errMsg = string.Empty;

                // project name
                prop = FindProperty(1).Property;
                // The name is validated from the XML, not from the grid text, so it reflects the
                // last applied edit.
                value = AppHelper.PrjManager.GetXMLManager().GetName();
                if (!global::TiAxoluteOutdoor.Utility.FormalChecks.CheckProjectName(value))
                {
                    errMsg = GenericUtility.RM.GetString("err.mistakenProjectName");
                    // A failed formal name check is an error, while disallowed characters below
                    // only add a warning, both under the project name property's id.
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), errMsg);
                }

                // check illegal characters
                if (AppHelper.Controller.LocalizatorRegExps != null && AppHelper.Controller.LocalizatorRegExps.Count > 0)
                {
                    string charFound = string.Empty;
                    // charFound receives the offending characters from the regex check and is put
                    // into the warning message.
                    if (!calravia.common.utils.BTUtil.DoRegExpValidation(value.ToString(), AppHelper.Controller.LocalizatorRegExps, out charFound))
                    {
                        errMsg = GenericUtility.RM.GetString("err.foundInvalidChars", charFound);
                        nodeStatus.AddWarningInternal(prop.Id.ToString(), errMsg);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Each button opens a modal dialog. After it closes, the value is re-read from the XML,
        /// because the dialog writes there rather than to the grid.
        /// </summary>
        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            try
            {
                base.OnPropertyButtonClicked(e);
                PropertyEnumerator pe = e.PropertyEnum;
                int prpId = pe.Property.Id;

                switch (prpId)
                {
                    // Plant type
                    case 2:
                        PlantType newPlantType = new PlantType();
                        newPlantType.ShowDialog();
                        pe.Property.Value.SetValue(FromXmlPlantType(AppHelper.PrjManager.GetXMLManager().GetMode()));
                        break;
                    
                    // Working mode
                    case 3:
                        // The mode is saved before the dialog so the tree is rebuilt only if the
                        // dialog actually changed it.
                        string oldComMode = AppHelper.PrjManager.GetXMLManager().GetComMode();
                        WorkingMode wm = new WorkingMode();
                        wm.ShowDialog();

                        pe.Property.Value.SetValue(FromXmlComMode(AppHelper.PrjManager.GetXMLManager().GetComMode()));
                        PropertyEnumerator commModeEnum = FindProperty(4);
                        // Changing the working mode can change the offset address, so the
                        // communication mode text and its enabled state are refreshed too.
                        commModeEnum.Property.Value.SetValue(FromXmlCommunicationMode(AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress()));
                        EnableProperty(commModeEnum,
                            AppHelper.PrjManager.GetXMLManager().GetComMode() == "0");

                        // clear tree
                        if (AppHelper.PrjManager.GetXMLManager().GetComMode() != oldComMode)
                        {
                            // The rebuild steps run in a fixed order: clear the nodes, init them,
                            // build the view, build all nodes. The project is then revalidated
                            // against the new tree.
                            AppHelper.Controller.ClearTreeNode();
                            AppHelper.TreeManager.InitNodes();
                            AppHelper.TreeManager.BuildTreeView();
                            AppHelper.TreeManager.BuildAllNodes();
                            AppHelper.Controller.CheckProjectValidity(this);
                        }
                        break;

                    // Communication mode
                    case 4:
                        CommunicationMode commMode = new CommunicationMode();
                        commMode.ShowDialog();
                        pe.Property.Value.SetValue(FromXmlCommunicationMode(AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress()));
                        break;
                }
            }
            catch (Exception)
            {
                // Same handling as OnPropertyChanged: report the failure, then redraw the selected
                // node.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpMyHome][OnPropertyButtonClicked]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
	}
}
