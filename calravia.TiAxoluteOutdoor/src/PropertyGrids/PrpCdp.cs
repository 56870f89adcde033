/*
 * Shows and edits one CDP address in a property grid, backed by the project's XML manager. SetData
 * loads the stored address and normalises it into a field, and it must run before Draw, which
 * builds a root category plus one masked string property from that field. OnPropertyChanged writes
 * edits back to the XML and triggers a project validity check. CheckValidity re-reads the stored
 * XML value and records an error when it is not a number from 0 to 100000. PreviousValue from the
 * base grid is the value that edits are compared against to decide whether anything changed.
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
    /// Auto PropertyGrid for CDP Settings
    /// </summary>
    class PrpCdp : TiPropertyGrid
    {
        #region Fields

        /// <summary>
        /// Normalised address shown by Draw; it is empty when the stored value is not an integer
        /// and null until SetData runs.
        /// </summary>
        private string _valCdpAddress;

        #endregion

        #region Constructor

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="nodeName"></param>
        /// <param name="imageList"></param>
        public PrpCdp(string nodeName, System.Windows.Forms.ImageList imageList)
            : base(imageList, nodeName)
        {}

        #endregion

        /// <summary>
        /// Fill Values from the xml to the current node
        /// </summary>
        /// <param name="data"></param>
        public override void SetData(object data)
        {

            // Parse failures are absorbed inside FromXmlCdpAdd, so only failures reading the XML
            // reach the catch, where they are logged and resurfaced as a no-data BTException.
            try
            {
                _valCdpAddress = FromXmlCdpAdd(
                    AppHelper.PrjManager.GetXMLManager().GetCdpAddress());

            }
            catch (Exception exc)
            {
                GenericUtility.LogException("[PrpCdp][FillValues]", exc);
                throw new BTException(BTExceptionConstants.ERRID_NODATAINFILE);
            }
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

                // The root category takes the current Id and Id is then advanced, so the address
                // property gets the next Id; OnPropertyChanged and CheckValidity find it by
                // matching that Id with InternalIds.CdpAddress.
                RootEnum = AppendRootCategory(Id, nodeLabel);

                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("cdpDesc");
                Id++;

                PropertyEnumerator propEnum;
                propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("cdpAddress"), typeof(string),
                                                _valCdpAddress,
                                                GenericUtility.RM.GetString("cdpAddressDesc"));
                propEnum.Property.Tag = "OK";
                propEnum.Property.Feel = GetRegisteredFeel("maskededit");
                // The mask takes up to six digits with a space as placeholder, and the validator
                // is given the same 0 to 100000 bounds that CheckValidity applies.
                propEnum.Property.Value.Look = new PropertyMaskedEditLook("999999", ' ');
                propEnum.Property.Value.Validator = new PropertyValidatorAddress(propEnum, 0UL, 100000UL);
                

            }
            catch (Exception exc)
            {
                GenericUtility.LogException("[PrpCdp][Populate]", exc);
                throw new BTException(BTExceptionConstants.ERRID_DRAWEXCEPTION);
            }
        }

        /// <summary>
        /// Convert Xml valFromXml to int string.
        /// </summary>
        /// <param name="valFromXml"></param>
        /// <returns></returns>
        private string FromXmlCdpAdd(string valFromXml)
        {
            string val;
            try
            {
                // Parsing and re-formatting normalise the text, so "007" becomes "7"; anything
                // int.Parse rejects, including null or an empty string, yields an empty string
                // instead of an exception.
                val = int.Parse(valFromXml).ToString();
            }
            catch
            {
                val = string.Empty;
            }

            return val;
        }

        /// <summary>
        /// Update the CurrentNodeStatus property and save properties to xml
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);
                bool isInternalNeedUpdate = false;

                /*
                 * Retrieve property data
                 */
                string valCurrent = PreviousValue;
                // The display text is trimmed before it is compared with PreviousValue, so padding
                // alone does not count as a change.
                string valUpdated = e.PropertyEnum.Property.Value.DisplayString.Trim();
                int id = e.PropertyEnum.Property.Id;
                string status = e.PropertyEnum.Property.Tag.ToString();
                bool isValUpdated = (valUpdated != valCurrent);

                /*
                 * if the property has changed
                 */
                if (isValUpdated && id == (int)InternalIds.CdpAddress)
                {
                    // Only the address property is persisted, and the trimmed text is written as
                    // entered rather than normalised the way SetData does it.
                    AppHelper.PrjManager.GetXMLManager().SetCdpAddress(valUpdated);
                    isInternalNeedUpdate = true;
                }

                /*
                 * Adjust tagging, Properties after PropertyChange
                 */
                if (isInternalNeedUpdate)
                {
                    // PreviousValue advances only after a write, so a later edit back to the old
                    // value is still detected as a change.
                    PreviousValue = valUpdated;
                    AppHelper.Controller.CheckProjectValidity(this);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
                
            }
            catch (Exception exc)
            {
                // On failure the error is reported instead of rethrown, and the selected node is
                // redrawn.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.ERRID_ONPROPERTYCHANGED),
                                        "[PrpCdp][OnPropertyChanged]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        /// <summary>
        /// Check node validity
        /// </summary>
        /// <param name="checkMode"></param>
        /// <param name="nodeStatus"></param>
        /// <returns></returns>
        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            // The returned status is the node's own CurrentNodeStatus object, so errors added
            // below also stay on the node.
            nodeStatus = CurrentNodeStatus;

            // Fill mode clears every entry; the other modes clear only the dependent entries and
            // keep the rest.
            if (ValidityCheckModes.fill == checkMode)
            {
                 nodeStatus.ResetAll();
            }
            else
            {
                nodeStatus.ResetDependent();
            }

            #region --- checking on real values ---
            // View mode skips the value check; the check reads the value stored in the XML rather
            // than the grid text, and any error is keyed by the property Id as a string.
            if (!(checkMode == ValidityCheckModes.view))
            {
                     string valActual;
                    PropertyEnumerator propEnum;
                    string ErrMsg = string.Empty;
                    propEnum = FindProperty((int)InternalIds.CdpAddress);
                    valActual = AppHelper.PrjManager.GetXMLManager().GetCdpAddress();
                    if (!global::TiAxoluteOutdoor.Utility.FormalChecks.CheckNumericValue(valActual, 0UL, 100000UL))
                    {
                        ErrMsg = GenericUtility.RM.GetString("mistakenPasswordOpen");
                        nodeStatus.AddErrorInternal(propEnum.Property.Id.ToString(),
                                                             ErrMsg);
                    }
  
            }
            #endregion

            // Always returns true; whether the node is valid is conveyed only through the errors
            // in nodeStatus.
            return true;

        }

        #region inner enum

        internal enum InternalIds
        {
            CdpAddress = 1
        };

        #endregion
    }
}
