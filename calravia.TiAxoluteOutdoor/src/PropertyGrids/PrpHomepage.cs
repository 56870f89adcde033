/*
 * Edits the device's home page setup, held in the project's XML as a template code from "0" to "4"
 * and four parameter strings. SetData turns the stored code into a localized name, which Draw
 * shows as the single property, id 1, with a button. The button opens HomepageForm on a
 * HomepageItem built from the XML and, if the user confirms a change, writes all five values back.
 * CheckValidity does not check the template code. It only tests the joined parameter text against
 * the localizer's regular expressions and reports a warning, not an error, when they fail.
 */
#region Using Directives

using System;
using System.Resources;
using System.Windows.Forms;
using VisualHint.SmartPropertyGrid;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Logging;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common;
using System.Text;
using calravia.common.utils;
using calravia.BTUtils.validation;
using calravia.common.Grids.PropertyGrids;

#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    // Homepage properties grid
    internal class PrpHomepage : GUI.PropertyGrids.TiPropertyGrid
    {
        /// <summary>
        /// Localized template name from FromXmlTemplate; empty for an unknown code.
        /// </summary>
        private string _homepageDesc;

        #region Public methods

        public PrpHomepage(string nodeName, ImageList imageList)
            :
            base(imageList, nodeName)
        {
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// The data argument is unused. A failure reading the template is logged and rethrown as
        /// CannotFillNodeValues.
        /// </summary>
        public override void SetData(object data)
        {
            try
            {
                _homepageDesc = FromXmlTemplate(AppHelper.PrjManager.GetXMLManager().GetTemplate());
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpHomepage][FillValues]", ex);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }

        /// <summary>
        /// Codes "0" to "4" map to the "none" and "template1" to "template4" resource strings; any
        /// other value, including null, gives an empty string. The button handler reuses this to
        /// turn the form's integer template back into display text.
        /// </summary>
        private string FromXmlTemplate(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("none");
                case "1":
                    return GenericUtility.RM.GetString("template1");
                case "2":
                    return GenericUtility.RM.GetString("template2");
                case "3":
                    return GenericUtility.RM.GetString("template3");
                case "4":
                    return GenericUtility.RM.GetString("template4");
                default:
                    return string.Empty;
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
                RootEnum.Property.Comment = GenericUtility.RM.GetString("homepageDesc");
                Id++;

                // Draw home page property
                var help = GenericUtility.RM.GetString("homepageDesc2");
                var propEnum = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("homepage"), //home page
                                              typeof (string),
                                              _homepageDesc, help);
                // The status comes from CurrentNodeStatus for id 1, so a warning stored by
                // CheckValidity shows its message in place of the help text.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag; 
                propEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.STATUS_OK
                                         ? PrpTag.Message
                                         : help;
                propEnum.Property.Feel = GetRegisteredFeel("button");
            }
            catch (Exception ex)
            {
                GenericUtility.LogException("[PrpHomepage][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            try
            {
                base.OnPropertyButtonClicked(e);

                // Open property editor in this control, set current value then show it   
                var frm = new HomepageForm();
                // Int32.Parse throws if the stored template is not a number. That lands in the
                // catch below, which redraws the node instead of opening the form.
                var homePageObjectVal = new HomepageItem(Int32.Parse(AppHelper.PrjManager.GetXMLManager().GetTemplate()),     // template
                                                         AppHelper.PrjManager.GetXMLManager().GetParam1(),      // param1
                                                         AppHelper.PrjManager.GetXMLManager().GetParam2(),      // param2
                                                         AppHelper.PrjManager.GetXMLManager().GetParam3(),      // param3
                                                         AppHelper.PrjManager.GetXMLManager().GetParam4());     // param4
                // The form edits this item in place; Changed, Template and the parameters are read
                // from the same object after the dialog closes.
                frm.SetValues(homePageObjectVal);
                // Values are written only if the item reports a change and the form was not
                // cancelled, so a change the user then cancels leaves the XML untouched.
                frm.ShowDialog();

                // If changed
                if (homePageObjectVal.Changed &&
                    !frm.Cancel)
                {
                    // Set values to xml file
                    e.PropertyEnum.Property.Value.SetValue(FromXmlTemplate(homePageObjectVal.Template.ToString()));
                    e.PropertyChanged = true;
                    // The template is stored as its decimal text, the form that both
                    // FromXmlTemplate and Int32.Parse expect.
                    AppHelper.PrjManager.GetXMLManager().SetTemplate(homePageObjectVal.Template.ToString());
                    AppHelper.PrjManager.GetXMLManager().SetParam1(homePageObjectVal.Param1);
                    AppHelper.PrjManager.GetXMLManager().SetParam2(homePageObjectVal.Param2);
                    AppHelper.PrjManager.GetXMLManager().SetParam3(homePageObjectVal.Param3);
                    AppHelper.PrjManager.GetXMLManager().SetParam4(homePageObjectVal.Param4);

                    // Set validity icon
                    AppHelper.Controller.CheckProjectValidity(this, true);
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED),
                                               "[PrpAudio][OnPropertyButtonClicked]");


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
                // Get the homepage property
                var prop = FindProperty(1).Property;

                string message = string.Empty;

                // With no localizer expressions loaded, the parameters are not checked at all.
                if (AppHelper.Controller.LocalizatorRegExps != null &&
                    AppHelper.Controller.LocalizatorRegExps.Count > 0)
                {
                    // The four parameters are joined with nothing between them, so validation sees
                    // one string.
                    string paramsText = AppHelper.PrjManager.GetXMLManager().GetParam1() +
                                   AppHelper.PrjManager.GetXMLManager().GetParam2() +
                                   AppHelper.PrjManager.GetXMLManager().GetParam3() +
                                   AppHelper.PrjManager.GetXMLManager().GetParam4();
                    // The two-character sequence backslash-n is removed first, then real newline
                    // characters, so neither form of line break is tested against the expressions.
                    // For example, "ab" followed by a backslash-n pair and "cd" is checked as
                    // "abcd".
                    paramsText = paramsText.Replace("\\n", "");
                    paramsText = paramsText.Replace("\n", "");
                    string missingRegExp;
                    bool validation = 
                        BTUtil.DoRegExpValidation(paramsText, 
                                                  AppHelper.Controller.LocalizatorRegExps, out missingRegExp);
                    // A failed match adds a warning on property 1, which Draw later shows instead
                    // of the help text.
                    if (!validation)
                    {
                        message = GenericUtility.RM.GetString("err.foundInvalidCharsSimple");
                        nodeStatus.AddWarningInternal(prop.Id.ToString(), message);
                    }
                }
            }

            return true;
        }
    }
}
