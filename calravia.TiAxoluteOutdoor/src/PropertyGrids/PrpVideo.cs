/*
 * Shows a video settings node as a property grid with three trackbar rows, timeout, brightness and
 * contrast, backed by the project's XML manager. SetData reads the stored values first, turning
 * brightness and contrast from an inverted 0 to 255 scale into percentages rounded by
 * BTUtil.RoundValue. Draw then builds the rows from those fields, and their ids are the ones
 * OnPropertyChanged and CheckValidity switch on. Edits are converted back to the inverted scale
 * and written straight to XML before the project is rechecked. CheckValidity validates the stored
 * XML strings, not the grid values.
 */
namespace calravia.TiAxoluteOutdoor.PropertyGrids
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
    using calravia.TiAxoluteOutdoor.Utility;
    using FormalChecks = global::TiAxoluteOutdoor.Utility.FormalChecks;

    internal class PrpVideo : TiPropertyGrid
    {
        /// <summary>
        /// Filled by SetData and read by Draw, so SetData must run first; brightness and contrast
        /// hold grid percentages, not the raw XML numbers.
        /// </summary>
        private int _timeout;
        private int _brightness;
        private int _contrast;

        #region Constructors

        /// <summary>
        /// PrpVideo constructor
        /// </summary>
        /// <param name="nodeName">node text</param>
        /// <param name="imageList">image list</param>
        public PrpVideo(string nodeName, ImageList imageList) : base(imageList, nodeName)
        {
        }

        #endregion;

        public override void SetData(object data)
        {
            try
            {
                // int.Parse throws on an empty or non-numeric stored timeout; the catch below
                // turns that into a BTException.
                this._timeout = int.Parse(AppHelper.PrjManager.GetXMLManager().GetTimeout());

                // Stored values are inverted before scaling, so a stored 0 becomes 255 and then
                // 100 percent, and a stored 255 becomes 0 percent; for a stored 51 the integer
                // steps give 204 * 100 / 255 = 80 before RoundValue is applied with step 10.
                int bVal = 255 - int.Parse(AppHelper.PrjManager.GetXMLManager().GetBrightness());
                this._brightness = BTUtil.RoundValue(bVal * 100 / 255, 10);
                GenericUtility.Log("[PrpVideo][FillValues] _brightness={0}", this._brightness);

                int cVal = 255 - int.Parse(AppHelper.PrjManager.GetXMLManager().GetContrast());
                this._contrast = BTUtil.RoundValue(cVal * 100 / 255, 10);
                GenericUtility.Log("[PrpVideo][FillValues] _contrast={0}", this._contrast);
            }
            catch (Exception ex) {
                GenericUtility.LogException("[PrpVideo][FillValues]", ex);
                // Only the log keeps the original exception; callers see the generic
                // CannotFillNodeValues error.
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);}
        }//SetData

        /// <summary>
        /// override del metodo alla classe TiPropertyGrid,
        /// aggiunge le categorie e le properties alla griglia
        /// </summary>
        public override void Draw(string nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);

                string desc = GenericUtility.RM.GetString("videoDesc");

                // The root category takes the current Id and each row below increments it first,
                // so the rows must keep the ids that the cases 1 to 3 in OnPropertyChanged and the
                // FindProperty calls in CheckValidity expect.
                RootEnum = this.AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = desc;

                // the appended property for setting the timeout
                Id++;
                desc = GenericUtility.RM.GetString("timeoutDesc");
                PropertyEnumerator propEnum = this.AppendManagedProperty(this.RootEnum, Id, GenericUtility.RM.GetString("timeout"), typeof(int), this._timeout,desc);

                // A non-zero status for this id, such as an error CheckValidity recorded, replaces
                // the row's description with the status message.
                this.PrpTag = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, Id);
                propEnum.Property.Tag = this.PrpTag;
                propEnum.Property.Comment = (this.PrpTag.PrpStatus != 0) ? this.PrpTag.Message : desc; 

                propEnum.Property.Feel = this.GetRegisteredFeel("trackbar");
                // The 1 to 60 range matches the timeout check in CheckValidity.
                propEnum.Property.Value.Validator = new PropertyValidatorMinMax(propEnum, 1, 60);

                // the appended property for setting the brightness
                Id++;
                desc = GenericUtility.RM.GetString("brightnessDesc");
                GenericUtility.Log("[PrpVideo][Populate] _brightness={0}", this._brightness);
                propEnum = this.AppendManagedProperty(this.RootEnum, Id, GenericUtility.RM.GetString("brightness"), typeof(int), this._brightness,desc);

                this.PrpTag = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, Id);
                propEnum.Property.Tag = this.PrpTag;
                propEnum.Property.Comment = (this.PrpTag.PrpStatus != 0) ? this.PrpTag.Message : desc; 

                propEnum.Property.Feel = this.GetRegisteredFeel("trackbar");
                // Brightness and contrast are edited as 0 to 100 percentages, while CheckValidity
                // checks the stored 0 to 255 values.
                propEnum.Property.Value.Validator = new PropertyValidatorMinMax(propEnum, 0, 100);

                // the appended property for setting the contrast
                Id++;
                desc = GenericUtility.RM.GetString("contrastDesc");
                GenericUtility.Log("[PrpVideo][Populate] _contrast={0}", this._contrast);
                propEnum = this.AppendManagedProperty(this.RootEnum, Id, GenericUtility.RM.GetString("contrast"), typeof(int), this._contrast,desc);

                this.PrpTag = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, Id);
                propEnum.Property.Tag = this.PrpTag;
                propEnum.Property.Comment = (this.PrpTag.PrpStatus != 0) ? this.PrpTag.Message : desc; 

                propEnum.Property.Feel = this.GetRegisteredFeel("trackbar");
                propEnum.Property.Value.Validator = new PropertyValidatorMinMax(propEnum, 0, 100);
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpVideo][Populate]", ex);
                // Any failure while building rows is logged and rethrown as a BTException carrying
                // the localized err.cantGenerateNode text.
                throw new BTException(GenericUtility.RM.GetString("err.cantGenerateNode"));
            }
        }//Draw

        /// <summary>
        /// eseguito quando una proprieta' cambia di valore nella griglia
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                int propId = e.PropertyEnum.Property.Id;
                // The length handed to the base handler is 10 for the percentage rows, the same
                // step SetData passes to RoundValue, and 1 for timeout or any other id.
                int valueLength = 1;
                switch (propId)
                {
                    case 1:
                        valueLength = 1;
                        break;
                    case 2:
                    case 3:
                        valueLength = 10;
                        break;
                    default:
                        break;
                }

                base.OnPropertyChanged(e, valueLength);

                bool valModified = false;
                // Only a trimmed display text that differs from PreviousValue is written back, so
                // an unchanged value touches nothing.
                string propPreviousVal = this.PreviousValue;
                string propCurrentVal = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                if (propCurrentVal != propPreviousVal)
                {
                    switch (propId)
                    {
                        case 1:
                            valModified = true;
                            // Timeout is stored as the display text itself, with no conversion.
                            AppHelper.PrjManager.GetXMLManager().SetTimeout(propCurrentVal);
                            break;
                        case 2:
                            // Reverses the SetData mapping with integer division: 80 percent gives
                            // 80 * 255 / 100 = 204, stored as 255 - 204 = 51; 0 percent stores 255
                            // and 100 percent stores 0.
                            int bValue = (int.Parse(propCurrentVal) * 255 / 100);
                            bValue = 255 - bValue;
                            AppHelper.PrjManager.GetXMLManager().SetBrightness(bValue.ToString());
                            Console.WriteLine("[PrpVideo][OnPropertyChanged] SetBrightness={0}", bValue);
                            valModified = true;
                            break;
                        case 3:
                            int cValue = (int.Parse(propCurrentVal) * 255 / 100);
                            cValue = 255 - cValue;
                            AppHelper.PrjManager.GetXMLManager().SetContrast(cValue.ToString());
                            Console.WriteLine("[PrpVideo][OnPropertyChanged] SetContrast={0}", cValue);
                            valModified = true;
                            break;
                        default:
                            break;
                    }
                }

                if (valModified)
                {// modified prop
                    // PreviousValue advances only after a write succeeded, so a failed parse
                    // leaves the old baseline for the next comparison.
                    this.PreviousValue = propCurrentVal;

                    // Once the XML has changed the project is rechecked, then the selected tree
                    // node is told which property id changed.
                    AppHelper.Controller.CheckProjectValidity(this,false);
                    // set the property changed
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId
                        = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // Any exception here, including int.Parse on a non-numeric entry, is reported as
                // PRP_CANT_BE_MODIFIED and not rethrown.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpVideo][OnPropertyChanged]");

                // show back all values
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }//OnPropertyChanged


        /// <summary>
        /// controllo di validita' dei valori sulle proprieta'
        /// </summary>
        /// <param name="checkMode">modalita' di check</param>
        /// <returns>esito della validazione</returns>
        public override bool CheckValidity(ValidityCheckModes checkMode,out NodeStatus nodeStatus)
        {
            nodeStatus = this.CurrentNodeStatus;

            // COMPLETE_ORPHAN clears every entry of the node status; all other modes clear only
            // the dependent ones.
            if (checkMode == ValidityCheckModes.COMPLETE_ORPHAN)
            {
                nodeStatus.ResetAll();
            }
            else
            {
                nodeStatus.ResetDependent();
            }


            // CLICK_ORPHAN stops after the reset, so no value checks run in that mode.
            if (checkMode != ValidityCheckModes.CLICK_ORPHAN)
            {
                string propertyStringValue;
                Property prop;

                string message = string.Empty;

                // timeout
                prop = base.FindProperty(1).Property;
                // Checks read the stored XML strings rather than the grid, and an empty string
                // fails before CheckNumericValue is consulted.
                propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetTimeout();
                if (propertyStringValue == string.Empty || !FormalChecks.CheckNumericValue(propertyStringValue, 1, 60))
                {
                    message = GenericUtility.RM.GetString("mistakenTimeout");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }

                // brightness
                prop = base.FindProperty(2).Property;
                propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetBrightness();
                // The 0 to 255 range applies because XML holds the inverted raw value, not the
                // percent shown in the grid.
                if (propertyStringValue == string.Empty || !FormalChecks.CheckNumericValue(propertyStringValue, 0, 255))
                {
                    message = GenericUtility.RM.GetString("mistakenTimeout");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }

                // contrast
                prop = base.FindProperty(3).Property;
                propertyStringValue = AppHelper.PrjManager.GetXMLManager().GetContrast();
                if (propertyStringValue == string.Empty || !FormalChecks.CheckNumericValue(propertyStringValue, 0, 255))
                {
                    message = GenericUtility.RM.GetString("mistakenTimeout");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }
            }

            // Returns true on every path that completes; problems are reported only through errors
            // added to nodeStatus.
            return true;
        }//CheckValidity

    }//PrpVideo
}//calravia.TiAxoluteOutdoor.PropertyGrids
