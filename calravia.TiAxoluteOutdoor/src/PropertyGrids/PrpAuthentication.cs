/*
 * Edits the project's open password as a single masked cell under a root category. SetData caches
 * the password from the project XML, and Draw builds the cell from that cached value.
 * OnPropertyChanged writes changed text straight back to the XML. CheckValidity checks the stored
 * password and records any error on the node status under property id 1.
 */
using System;
using System.Text;
using calravia.BTUtils;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    class PrpAuthentication :
        TiPropertyGrid
    {
        #region Private Members
        private String _valOpenPassword = "";
        #endregion

        #region Methods

        public PrpAuthentication(String nodeName, ImageList imageList)
            : base(imageList, nodeName)
        {

        }

        public override void SetData(object data)
        {
            try
            {
                // Draw reads this cached value, so SetData must run first for the cell to show the
                // stored password.
                _valOpenPassword = AppHelper.PrjManager.GetXMLManager().GetOpenPassword();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[PrpAuthentication][FillValues]", e);
                throw new BTException(BTExceptionCode.FillFormFromModelFailure);
            }
        }

        public override void Draw(String nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);

                //Draw the root category
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Comment = GenericUtility.RM.GetString("authenticationDesc");

                // This Id must be 1, the same id CheckValidity uses as prpPwd to find the cell.
                Id++;  //These are constant ids, associated with the specific property.
                PropertyEnumerator childEnum = AppendManagedProperty(RootEnum/*only one child*/, Id,
                    GenericUtility.RM.GetString("openPassword"),
                    typeof(string),
                    _valOpenPassword,
                    GenericUtility.RM.GetString("insertOpenPassword"));

                childEnum.Property.Tag = "OK";
                childEnum.Property.Feel = GetRegisteredFeel("maskededit");
                // The masked look shapes what the cell shows and accepts; PropertyValidatorOpenPwd
                // then rejects blank text or text that fails the password format when the value is
                // committed.
                childEnum.Property.Value.Look = new PropertyMaskedEditLook("999999999", ' ');
                childEnum.Property.Value.Validator = new PropertyValidatorOpenPwd();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[PrpAuthentication][Populate]", e);
                throw new BTException(BTExceptionCode.PopulateFormFromModelFailure);
            }
        }

        /// <summary>
        /// This override runs nothing, not even the base class handler, so this grid supplies no
        /// displayed values of its own.
        /// </summary>
        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);
                Boolean changed = false;
                String previousValue = PreviousValue;
                // Here the comparison uses DisplayString with its look applied, and that same
                // trimmed text is what gets saved to the XML.
                String currValue = e.PropertyEnum.Property.Value.DisplayString.Trim();
                if (currValue != previousValue)
                {
                    AppHelper.PrjManager.GetXMLManager().SetOpenPassword(currValue);
                    changed = true;
                }

                if (changed)
                {
                    PreviousValue = currValue;
                    // Validity is re-checked only after a real change, so saving the same password
                    // again does not re-run the project checks.
                    AppHelper.Controller.CheckProjectValidity(this);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionCode.UnknownException), "[PrpAuthentication][OnPropertyChanged]");
                // After the failure is reported, the selected node is redrawn.
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;

            if (checkMode == ValidityCheckModes.AllSync)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            //Read all params from GUI and/or from XMLManager
            //and than call specific methods.
            int prpPwd = 1;
            try
            {
                string mess = string.Empty;
                Property prop = FindProperty(prpPwd).Property;
                String val = AppHelper.PrjManager.GetXMLManager().GetOpenPassword();
                // A password that is empty in the XML is flagged even though the grid validator
                // already rejects blank input, because the stored value may not have passed
                // through the grid.
                if ((val == string.Empty) || (!global::TiAxoluteOutdoor.Utility.FormalChecks.CheckOpenPassword(val)))
                {
                    mess = GenericUtility.RM.GetString("mistakenPasswordOpen");                    
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), mess);
                }

                return true;
            }
            catch (Exception)
            {
                // Any exception during the lookup or check returns false. On the normal path the
                // result is true even when an error was added, so callers must read nodeStatus for
                // errors.
                return false;
            }
        }

        #endregion
    }
}
