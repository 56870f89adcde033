/*
 * Shows an SCS address node as a property grid whose rows depend on stored mode values, while the
 * project XML keeps a base address plus offsets. SetData reads the raw strings and derives each
 * displayed device address by adding its offset to the base. Draw always builds row 1 for the
 * base; row 2 appears only when _workingMode is "1", row 3 only when _communicationMode is
 * non-empty and _workingMode is "0". OnPropertyChanged turns an edited device address back into an
 * offset before writing it, and CheckValidity checks the stored strings for the rows Draw shows.
 */
namespace calravia.TiTreeViewManager.PropertyGrids
{
    using System;
    using System.Drawing.Design;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using VisualHint.SmartPropertyGrid;

    using calravia.BTUtils.validation;
    using calravia.common.Exceptions;
    using calravia.common.Grids;
    using calravia.common.Grids.PropertyGrids;
    using calravia.common.utils;
    using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
    using calravia.TiAxoluteOutdoor.PropertyGrids;
    using calravia.TiAxoluteOutdoor.Utility;
    using FormalChecks = global::TiAxoluteOutdoor.Utility.FormalChecks;

    internal class PrpScs : TiPropertyGrid
    {
        /// <summary>
        /// All values are kept as strings; _workingMode comes from GetComMode and
        /// _communicationMode from GetOffsetIUAddress, so the latter is the raw IU offset whose
        /// emptiness gates row 3.
        /// </summary>
        private string _workingMode;
        private string _communicationMode;
        private string _valEUAddress;
        private string _valOffsetEUAddress;
        private string _valOffsetIUAddress;

        #region Constructors

        /// <summary>
        /// PrpScs constructor
        /// </summary>
        /// <param name="nodeName">node text</param>
        /// <param name="imageList"></param>
        public PrpScs(string nodeName, ImageList imageList) : base(imageList, nodeName)
        {
        }
        #endregion;

        public override void SetData(object data)
        {
            try
            {
                // FromXmlScsAddMode hands back its argument unchanged, so these are the raw XML
                // strings.
                _workingMode = this.FromXmlScsAddMode(AppHelper.PrjManager.GetXMLManager().GetComMode());
                _communicationMode = this.FromXmlScsAddMode(AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress());
                string valAddress = this.FromXmlScsAddMode(AppHelper.PrjManager.GetXMLManager().GetEUAddress());
                _valEUAddress = valAddress;

                // The displayed device address is offset plus base: offset "5" with base "10"
                // gives "15"; an empty or non-numeric string makes int.Parse throw into the catch.
                int offsetAdd = int.Parse(this.FromXmlScsAddMode(AppHelper.PrjManager.GetXMLManager().GetOffsetAddress()));
                _valOffsetEUAddress = (offsetAdd + int.Parse(_valEUAddress)).ToString();

                // The IU device address is built only when the stored IU offset is non-empty, e.g.
                // offset 3 plus base 10 gives "13"; otherwise _valOffsetIUAddress keeps whatever
                // it held before.
                if (_communicationMode != "")
                {
                    _valOffsetIUAddress = this.FromXmlScsAddMode((int.Parse(AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress()) + int.Parse(AppHelper.PrjManager.GetXMLManager().GetEUAddress())).ToString());
                }
            }
            catch (Exception ex) {
                GenericUtility.LogException("[PrpScs][FillValues]", ex);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);}
        }//SetData

        /// <summary>
        /// override del metodo alla classe TiPropertyGrid,
        /// aggiunge le categorie e le properties alla griglia
        /// </summary>
        /// <remarks>in base al valore delle proprieta' scsMode e scsAddressingMode decidera'
        /// il suo comportamento</remarks>
        public override void Draw(string nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);

                RootEnum = this.AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                string desc = GenericUtility.RM.GetString("scsDesc");
                RootEnum.Property.Comment = desc;

                // the appended property for setting the local base address
                string propertyName = GenericUtility.RM.GetString("localBaseAddress");
                desc = GenericUtility.RM.GetString("localBaseAddressDesc");
                Id++;
                // Row 1 shows the base address; its tag is fixed to "OK" instead of coming from
                // the node status, so its comment stays the plain description.
                PropertyEnumerator propEnum = this.AppendManagedProperty(this.RootEnum, Id, propertyName,
                    typeof(string), this._valEUAddress , desc);
                propEnum.Property.Tag = "OK";

                PropertyFeel feel = this.GetRegisteredFeel("maskededit");

                propEnum.Property.Feel = feel;
                // The two-digit mask and the 0 to 95 validator match the range CheckValidity
                // applies to the stored base.
                propEnum.Property.Value.Look = new PropertyMaskedEditLook("99",
                    ' ');
                propEnum.Property.Value.Validator =
                    new PropertyValidatorAddress(
                    propEnum, 0, 95);

                // la seconda proprieta' appare in base al valore della prima
                Id++;            
                // Id was advanced above whether or not this row is added, so the device-address
                // rows keep ids 2 and 3 as OnPropertyChanged and CheckValidity expect.
                if (_workingMode == "1")
                {
                    desc = GenericUtility.RM.GetString("deviceAddressDesc");
                    propEnum = this.AppendManagedProperty(this.RootEnum, Id, GenericUtility.RM.GetString("deviceAddress"),
                        typeof(string), this._valOffsetEUAddress , desc);

                    this.PrpTag = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, Id);
                    propEnum.Property.Tag = this.PrpTag;
                    propEnum.Property.Comment = (this.PrpTag.PrpStatus != 0) ? this.PrpTag.Message : desc;

                    feel = this.GetRegisteredFeel("maskededit");
                    propEnum.Property.Feel = feel;

                    // Six-digit mask with a 0 to 100000 validator, the same limits CheckValidity
                    // applies to the stored offset.
                    propEnum.Property.Value.Look = new PropertyMaskedEditLook("999999",
                        ' ');
                    propEnum.Property.Value.Validator =
                        new PropertyValidatorAddress(
                        propEnum, 0, 100000);
                }

                Id++;
                // Row 3 shows the IU device address from SetData; since rows 2 and 3 need working
                // modes "1" and "0" respectively, they never appear together.
                if (_communicationMode != "" && _workingMode == "0")
                {
                    desc = GenericUtility.RM.GetString("deviceAddressDesc");
                    propEnum = this.AppendManagedProperty(this.RootEnum, Id, GenericUtility.RM.GetString("deviceAddress"),
                        typeof(string), this._valOffsetIUAddress,desc);

                    this.PrpTag = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, Id);
                    propEnum.Property.Tag = this.PrpTag;
                    propEnum.Property.Comment = (this.PrpTag.PrpStatus != 0) ? this.PrpTag.Message : desc;

                    feel = this.GetRegisteredFeel("maskededit");
                    propEnum.Property.Feel = feel;

                    propEnum.Property.Value.Look = new PropertyMaskedEditLook("999999",
                        ' ');
                    propEnum.Property.Value.Validator =
                        new PropertyValidatorAddress(
                        propEnum, 0, 100000);

                }
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpScs][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }//Draw


        /// <summary>
        /// restituisce il valore letto dall'xml
        /// </summary>
        /// <param name="valFromXml">valore letto</param>
        /// <returns>valore restituito</returns>
        private string FromXmlScsAddMode(string valFromXml)
        {
            try
            {
                // Returns the input as given, null included; no mapping is applied.
                string retVal = valFromXml;
                return retVal;
            }
            catch
            {
                return string.Empty;
            }
        }//FromXmlScsAddMode

        /// <summary>
        /// eseguito quando una proprieta' cambia di valore nella griglia
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                // Unlike PrpVideo, the base handler gets no value length here, and the compared
                // text is DisplayString rather than DisplayStringWithoutLook.
                base.OnPropertyChanged(e);
                bool valModified = false;
                string propPreviousVal = this.PreviousValue;
                string propCurrentVal = e.PropertyEnum.Property.Value.DisplayString.Trim();
                int propId = e.PropertyEnum.Property.Id;
                if (propCurrentVal != propPreviousVal)
                {
                    if (e.PropertyEnum.Property.Tag.ToString() == "KO") { }
                    switch (propId)
                    {
                        // local base address
                        case 1:
                            // update xml file
                            AppHelper.PrjManager.GetXMLManager().SetEUAddress(propCurrentVal);

                            // The device address stays fixed when the base moves: with offset 5
                            // and the base changed from 10 to 12, the offset becomes 5 + 10 - 12 =
                            // 3, so the device address is still 15; an empty previous value makes
                            // int.Parse throw into the catch.
                            int offset = int.Parse(AppHelper.PrjManager.GetXMLManager().GetOffsetAddress()) + int.Parse(propPreviousVal);
                            int newOffsetAddress = offset - int.Parse(propCurrentVal);

                            string newOffsetAddressValue = newOffsetAddress.ToString();

                            // Only the working offset is rewritten; the IU offset is left as it
                            // is, so the row-3 address SetData computes moves with the base.
                            AppHelper.PrjManager.GetXMLManager().SetOffsetAddress(newOffsetAddressValue);
                            valModified = true;
                            break;
                        // Device Address (work modo)
                        case 2:
                            int addrValue = int.Parse(AppHelper.PrjManager.GetXMLManager().GetEUAddress());
                            
                            // Row 2 edits an absolute address but XML keeps the offset: device 20
                            // with base 12 stores 8.
                            int currentOffsetAddress = int.Parse(propCurrentVal) - addrValue;
                            
                            string currentOffsetAddressValue = currentOffsetAddress.ToString();

                            AppHelper.PrjManager.GetXMLManager().SetOffsetAddress(currentOffsetAddressValue);
                            valModified = true;
                            break;
                        // Device Address (com modo)
                        case 3:
                            
                            // Same conversion for the IU offset, measured from the stored base:
                            // device 20 with base 12 stores 8.
                            int currentOffsetIUAddress = int.Parse(propCurrentVal) - int.Parse(AppHelper.PrjManager.GetXMLManager().GetEUAddress());
                            string currentOffsetIUAddressValue = currentOffsetIUAddress.ToString();
                            AppHelper.PrjManager.GetXMLManager().SetOffsetIUAddress(currentOffsetIUAddressValue);
                            valModified = true;
                            break;
                        default:
                            break;
                    }
                }

                if (valModified)
                {// modified prop
                    // PreviousValue moves on only after a successful write; the one-argument
                    // CheckProjectValidity call then rechecks the project.
                    this.PreviousValue = propCurrentVal;

                    AppHelper.Controller.CheckProjectValidity(this);
                    // set the property changed
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId
                        = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // Parse failures and any other exception end here as PRP_CANT_BE_MODIFIED; nothing
                // is rethrown.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpScs][OnPropertyChanged]");

                // show back all values
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }//OnPropertyChanged


        /// <summary>
        /// controllo di validita' dei valori sulle proprieta'
        /// </summary>
        /// <param name="checkMode">modalita' di check</param>
        /// <returns>esito della validazione</returns>
        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = this.CurrentNodeStatus;

            // COMPLETE_ORPHAN clears every entry of the node status; other modes clear only the
            // dependent ones.
            if (checkMode == ValidityCheckModes.COMPLETE_ORPHAN)
            {
                nodeStatus.ResetAll();
            }
            else
            {
                nodeStatus.ResetDependent();
            }

            // CLICK_ORPHAN stops after the reset and runs no value checks.
            if (checkMode != ValidityCheckModes.CLICK_ORPHAN)
            {
                string propertyStringValue;
                Property prop;
                string message = string.Empty;

                // local base address (euAddress)
                prop = base.FindProperty(1).Property;
                // Checks read the stored XML strings; the base must lie in 0 to 95, the same range
                // as the row-1 validator.
                propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetEUAddress();
                if (!FormalChecks.CheckNumericValue(propertyStringValue, 0, 95))
                {
                    message = GenericUtility.RM.GetString("mistakenAddress");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }
                // device address (valOffsetEuAddress)
                if (this._workingMode == "1")
                {
                    // This check follows the _workingMode captured by SetData, matching the rows
                    // Draw built, and tests the stored offset rather than the displayed device
                    // address.
                    prop = base.FindProperty(2).Property;
                    propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetOffsetAddress();
                    if (!FormalChecks.CheckNumericValue(propertyStringValue, 0, 100000))
                    {
                        message = GenericUtility.RM.GetString("mistakenAddressOffsetIU");
                        nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                    }
                }
                // offsetIU (the row Draw shows only in working mode "0")
                if (this._communicationMode != "" && this._workingMode == "0")
                {
                    // The stored IU offset is checked against 0 to 100000 under the same condition
                    // Draw uses for row 3.
                    prop = base.FindProperty(3).Property;
                    propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress();
                    if (!FormalChecks.CheckNumericValue(propertyStringValue, 0, 100000))
                    {
                        message = GenericUtility.RM.GetString("mistakenAddressOffsetIU");
                        nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                    }
                }

            }

            // Returns true on every path that completes; problems reach the caller only through
            // errors added to nodeStatus.
            return true;
        }//CheckValidity

    }//PrpScs
}//calravia.TiTreeViewManager.PropertyGrids
