/*
 * Shows and sets the device language as one list property, id 1, stored in the project's XML as a
 * short code such as "it" or "en". FromXmlLanguage turns a code into a localized name, and
 * SetData, the list entries and CheckValidity all use it. OnPropertyChanged maps the chosen list
 * index back to a code through AppAttributes.SupportedDeviceLanguages. The list shown to the user
 * is built from that same array, so display order and write-back agree index for index.
 * NumericLanguageToStringValue is a separate static mapping from numeric codes to language codes.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Logging;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common;
using calravia.BTUtils.validation;
using calravia.common.Grids.PropertyGrids;

#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    // language properties grid
    internal class PrpLanguage : GUI.PropertyGrids.TiPropertyGrid
    {
        #region private variables

        /// <summary>
        /// Localized name of the stored language; empty when the code is not one FromXmlLanguage
        /// knows.
        /// </summary>
        string _valLang;

        #endregion 

        #region Public methods

        public PrpLanguage(string nodeName, ImageList imageList)
            :
            base(imageList, nodeName)
        {
        }

        #endregion 

        #region Protected methods

        /// <summary>
        /// The data argument is unused. A failure reading the language is logged and rethrown as
        /// CannotFillNodeValues.
        /// </summary>
        public override void SetData(object data)
        {
            try
            {
                _valLang = FromXmlLanguage(AppHelper.PrjManager.GetXMLManager().GetLanguage());
            }
            catch (Exception ex)
            { 
                GenericUtility.LogException("[PrpLanguage][FillValues]", ex);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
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
                // Both tags are fixed "OK" strings, so status errors recorded by CheckValidity
                // change neither the tag nor the comment drawn here.
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("languageDesc");
                Id++;

                // Draw language property
                var propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("language"),
                                              typeof (string),
                                              _valLang, GenericUtility.RM.GetString("languageDesc2"));
                propEnum.Property.Tag = "OK";
                propEnum.Property.Value.ImageSize = new Size(16, 16);
                propEnum.Property.Feel = GetRegisteredFeel("list");
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpLanguage][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }

        /// <summary>
        /// Maps numeric codes "1" to "7" to it, fr, en, de, es, nl and pt in that order, so "3"
        /// gives "en". Any other value, including null, falls back to GenericUtility.Lang rather
        /// than to an empty string.
        /// </summary>
        public static string NumericLanguageToStringValue(string valFromXml)
        {
            switch (valFromXml)
            {
                case "1":
                    return "it";
                case "2":
                    return "fr";
                case "3":
                    return "en";
                case "4":
                    return "de";
                case "5":
                    return "es";
                case "6":
                    return "nl";
                case "7":
                    return "pt";
                default:
                    return GenericUtility.Lang;
            }
        }

        /// <summary>
        /// Covers ten codes, including zh_CN, zh_TW and ar, which the numeric mapping above does
        /// not produce. An unknown code or null gives an empty string, which CheckValidity reports
        /// as mistakenLanguage.
        /// </summary>
        public static string FromXmlLanguage(string valFromXml)
        {
            switch (valFromXml)
            {
                case "it":
                    return GenericUtility.RM.GetString("italian");
                case "fr":
                    return GenericUtility.RM.GetString("french");
                case "en":
                    return GenericUtility.RM.GetString("english");
                case "de":
                    return GenericUtility.RM.GetString("german");
                case "es":
                    return GenericUtility.RM.GetString("spanish");
                case "nl":
                    return GenericUtility.RM.GetString("flemish");
                case "pt":
                    return GenericUtility.RM.GetString("portuguese");
                case "zh_CN":
                    return GenericUtility.RM.GetString("chinese_simp");
                case "zh_TW":
                    return GenericUtility.RM.GetString("chinese_trad");
                case "ar":
                    return GenericUtility.RM.GetString("arabic");
                default:
                    return string.Empty;
            }
        }

        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            try
            {
                base.OnDisplayedValuesNeeded(e);

                // One entry per supported language, in array order; a code FromXmlLanguage does
                // not know appears as an empty entry. Unlike PrpEthernet, the list is filled
                // whatever the property id.
                var names = new string[AppAttributes.SupportedDeviceLanguages.Length];
                int n = 0;
                foreach(var lang in AppAttributes.SupportedDeviceLanguages)
                {
                    names[n] = FromXmlLanguage(lang);
                    n++;
                }

                // Add values in combobox
                e.DisplayedValues = names;
            }
            catch (BTException)
            {
                // Only BTException is caught; other exceptions leave the method.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_SET_COMBOBOX_VALUE), 
                                               "[PrpLanguage][OnDisplayedValuesNeeded]");
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool valueChanged = false;

                // Get the prev_val and the curr_val from the edited property
                string prevValue = PreviousValue;
                // The trimmed text without look is compared with PreviousValue, so reselecting the
                // same name writes nothing.
                string currValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();

                // Get propertyEnum
                int idPrp = e.PropertyEnum.Property.Id;

                if (currValue != prevValue)
                {
                    // Control property tag
                    if (e.PropertyEnum.Property.Tag.ToString() != "KO")
                    {
                        // Unlike PrpEthernet, the "KO" tag check applies to every property here; a
                        // property tagged "KO" is not written.
                        switch (idPrp)
                        {
                            case 1:
                                valueChanged = true;
                                // The selected index is used directly as an index into
                                // SupportedDeviceLanguages, relying on OnDisplayedValuesNeeded
                                // having listed the names in that array's order. An index of -1 or
                                // past the end throws, and the catch below redraws the node.
                                var selIndex = ((PropInPlaceList)InPlaceControl).SelectedIndex;
                                var lang = AppAttributes.SupportedDeviceLanguages[selIndex];
                                AppHelper.PrjManager.GetXMLManager().SetLanguage(lang);
                                break;
                        }
                    }
                }

                // Set that property was changed
                if (valueChanged)
                {
                    // Recording the new name prevents a rewrite on a repeat event; the validity
                    // state and the changed property id are then updated.
                    PreviousValue = currValue;

                    // Set validity icon
                    AppHelper.Controller.CheckProjectValidity(this);

                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), 
                                               "[Prplanguage][OnPropertyChanged]");

                // Restore to the previous state
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
        #endregion
        /// <summary>
        /// CHECK_ALL resets all status entries and other modes only the dependent ones. CHECK_LEFT
        /// skips the check, and the method always returns true.
        /// </summary>
        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            if (checkMode == ValidityCheckModes.CHECK_ALL)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            // Check value if not for left checking
            if (checkMode != ValidityCheckModes.CHECK_LEFT)
            {
                string val;
                var prop = FindProperty(1).Property;

                string message = string.Empty;

                // The stored code is checked by translating it: an empty name means an unknown
                // code and is filed as an error on property 1.
                val = FromXmlLanguage(AppHelper.PrjManager.GetXMLManager().GetLanguage());
                if (val == string.Empty)
                {
                    message = GenericUtility.RM.GetString("mistakenLanguage");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), message);
                }

            }

            return true;
        }
    }
}
