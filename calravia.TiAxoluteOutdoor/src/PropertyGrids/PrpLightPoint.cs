/*
 * Property grid node for the light point setting, a two-character value kept by the project's XML
 * manager in which "0" means disabled. SetData splits the stored string into the A and PL
 * characters. Draw builds a root category holding an enable/disable list and the A and PL lists,
 * and OnDisplayedValuesNeeded fills those lists. OnPropertyChanged writes each edit back to the
 * stored value and triggers a project validity check. CheckValidity marks all three properties in
 * error when an enabled value fails FormalChecks.CheckNumericValue with bounds 11 and 99.
 */
#region

using System;
using System.Drawing;
using System.Reflection;
using System.Resources;
using VisualHint.SmartPropertyGrid;
using Microsoft.Win32;
using System.Windows.Forms;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using static calravia.TiAxoluteOutdoor.Utility.GenericUtility;
using TiAxoluteOutdoor.Utility;
using calravia.common.Exceptions;
using calravia.BTUtils.validation;


#endregion

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    internal class PrpLightPoint : TiPropertyGrid
    {
        #region Private data

        /// <summary>
        /// Value written when the light point is enabled; its first character seeds A and its
        /// second seeds PL, so enabling sets both to "1".
        /// </summary>
        private const string _defaultAddress = "11";

        /// <summary>
        /// First character of the stored light point, or empty when disabled; Draw treats an empty
        /// value as disabled.
        /// </summary>
        private string _aValue;
        /// <summary>
        /// Second character of the stored light point, or empty when disabled.
        /// </summary>
        private string _plValue;

        #endregion Private data

        #region Constructor

        public PrpLightPoint(string nodeName, ImageList imageList) : base(imageList, nodeName)
        {
            // Icons for the enable/disable list are loaded from this assembly's embedded
            // resources.
            ImgResourceManager = new ResourceManager("calravia.TiAxoluteOutdoor.ImgResourceManager", typeof (PrpLightPoint).Assembly);
            
            // A single image list, which Draw gives to the enable/disable property.
            ImageListValues = new ImageList[1];
            for (var i = 0; i < ImageListValues.Length; i++)
                ImageListValues[i] = new ImageList();

            // The error icon is added before the check icon.
            FillValuesIcons((Icon)ImgResourceManager.GetObject("error"), 0, 1);
            FillValuesIcons((Icon)ImgResourceManager.GetObject("check"), 0, 1);
        }
        #endregion Constructor

        #region Override's metodi
        public override void SetData(object data)
        {
            try
            {
                var l = AppHelper.PrjManager.GetXMLManager().GetLightPoint();

                // Example: a stored "37" gives A "3" and PL "7", while "0" leaves both empty so
                // that Draw shows the light point as disabled.
                if (l == "0")
                {
                    _aValue = string.Empty;
                    _plValue = string.Empty;
                }
                else
                {
                    _aValue = l[0].ToString();
                    _plValue = l[1].ToString();
                }
            }
            catch (Exception e)
            {
                // Any read failure is logged and reaches the caller as a BTException with
                // CannotFillNodeValues.
                GenericUtility.LogException("[PrpLightPoint][FillValues]", e);
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }

        public override void Draw(string nodeLabel)
        {
            //variabili locali usate durante l'inserimento di sottocategorie e proprieta'
            PropertyEnumerator oPropEnum;
            string sDescription;

            try
            {
                // The base draw runs first, before the root category and its properties are
                // appended.
                base.Draw(nodeLabel);
                #region property RootEnum = new PL

                // Properties are numbered by incrementing Id after the root, in the order
                // enable/disable, A, PL. OnDisplayedValuesNeeded, OnPropertyChanged and
                // CheckValidity rely on these being ids 1, 2 and 3.
                RootEnum = AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                sDescription = RM.GetString("lightPointDesc");
                RootEnum.Property.Comment = sDescription;

                #endregion property RootEnum = new PL

                #region property lightPoint (enable/disable)

                Id += 1;

                sDescription = RM.GetString("enableDisableLightPointDesc");
                // Shows "disable" when A is empty, which matches how SetData encodes a stored "0".
                oPropEnum = AppendManagedProperty(RootEnum, Id, RM.GetString("enableDisableLightPoint"),
                                                  typeof (string),
                                                  _aValue == string.Empty ? RM.GetString("disable") : RM.GetString("enable"),
                                                  sDescription);

                oPropEnum.Property.Tag = "OK";
                oPropEnum.Property.Value.ImageList = ImageListValues[0];
                oPropEnum.Property.Value.ImageSize = new Size(16, 16);
                oPropEnum.Property.Feel = GetRegisteredFeel("list");

                // A and PL are editable only while the light point is enabled.
                var enable = _aValue != string.Empty;

                #endregion property _areaEnum = new PL area

                #region property _areaEnum = new PL area

                Id += 1;
                sDescription = RM.GetString("aDesc");
                oPropEnum = AppendManagedProperty(RootEnum, Id, RM.GetString("a"), typeof (string), _aValue, sDescription);
                // The tag comes from the current node status, so an error that CheckValidity
                // recorded for this id replaces the description with its error message.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                oPropEnum.Property.Tag = PrpTag;
                oPropEnum.Property.Comment = PrpTag.PrpStatus == PropertyStatusTags.OK ? sDescription : PrpTag.Message;
                oPropEnum.Property.Value.ImageSize = new Size(16, 16);
                oPropEnum.Property.Feel = GetRegisteredFeel("list");

                EnableProperty(oPropEnum, enable);

                #endregion property _areaEnum = new PL area

                #region property _pointEnum = ipendiente

                Id += 1;
                sDescription = RM.GetString("plDesc");
                oPropEnum = AppendManagedProperty(RootEnum, Id, RM.GetString("pl"), typeof (string), _plValue,
                                                  sDescription);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                oPropEnum.Property.Tag = PrpTag;
                oPropEnum.Property.Comment = PrpTag.PrpStatus == PropertyStatusTags.OK
                                                 ? sDescription
                                                 : PrpTag.Message;
                oPropEnum.Property.Value.ImageSize = new Size(16, 16);
                oPropEnum.Property.Feel = GetRegisteredFeel("list");

                EnableProperty(oPropEnum, enable);

                #endregion property _pointEnum = ipendiente
            }
            catch (Exception e)
            {
                // Drawing failures are logged and rethrown as PRP_CANT_BE_DRAWN.
                GenericUtility.LogException("[PrpLightPoint][Populate]", e);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }

        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            try
            {
                base.OnDisplayedValuesNeeded(e);

                var propertyId = e.PropertyEnum.Property.Id;
                string[] values = null;

                switch (propertyId)
                {
                    // Index 0 of this list is "disable"; OnPropertyChanged relies on this when it
                    // tests SelectedIndex 0.
                    case 1:
                        values = new string[] {
                                RM.GetString("disable"),
                                RM.GetString("enable")
                            };
                        break;
                    case 2:
                    case 3:
                        // A and PL each offer only the digits 1 to 9, so any pair chosen here
                        // forms a two-digit string from "11" to "99", matching the bounds
                        // CheckValidity passes to FormalChecks.CheckNumericValue.
                        values = new string[9];

                        for (var i = 0; i < 9; i++) values[i] = (i+1).ToString();

                        break;
                }
                // Ids other than 1, 2 and 3 get null.
                e.DisplayedValues = values;
            }
            catch (BTException)
            {
                // Only BTException is caught and reported here; other exceptions propagate to the
                // caller.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangePropObjValues), "[PrpLightPoint][OnDisplayedValuesNeeded]");
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e, 10);

                var valueInserted = false;

                var previousValue = PreviousValue;
                var currentValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                var propertyId = e.PropertyEnum.Property.Id;

                // The trimmed display string is compared with PreviousValue, so choosing the same
                // value again writes nothing.
                if (currentValue != previousValue)
                {
                    var typeOfError = e.PropertyEnum.Property.Tag.ToString();

                    switch (propertyId)
                    {
                        case 1:
                            // Choosing disable stores "0" and clears and locks A and PL. Choosing
                            // enable stores the default "11" and fills A and PL with "1" each.
                            if (((PropInPlaceList)InPlaceControl).SelectedIndex == 0)
                            {
                                AppHelper.PrjManager.GetXMLManager().SetLightPoint("0");
                                FindProperty(2).Property.Value.SetValue(string.Empty);
                                FindProperty(3).Property.Value.SetValue(string.Empty);
                                EnableProperty(FindProperty(2), false);
                                EnableProperty(FindProperty(3), false);
                            }
                            else
                            {
                                AppHelper.PrjManager.GetXMLManager().SetLightPoint(_defaultAddress);
                                FindProperty(2).Property.Value.SetValue(_defaultAddress[0].ToString());
                                FindProperty(3).Property.Value.SetValue(_defaultAddress[1].ToString());
                                EnableProperty(FindProperty(2), true);
                                EnableProperty(FindProperty(3), true);
                            }
                            valueInserted = true;

                            break;
                        case 2:
                            // Only the first character is replaced: with "37" stored and A set to
                            // "5", "5" followed by the stored second character "7" gives "57".
                            AppHelper.PrjManager.GetXMLManager().SetLightPoint(string.Format("{0}{1}", currentValue, AppHelper.PrjManager.GetXMLManager().GetLightPoint()[1]));
                            valueInserted = true;
                            break;
                        case 3:
                            // PL works the same way: with "57" stored and PL set to "2", the
                            // stored first character "5" followed by "2" gives "52".
                            AppHelper.PrjManager.GetXMLManager().SetLightPoint(string.Format("{0}{1}", AppHelper.PrjManager.GetXMLManager().GetLightPoint()[0], currentValue));
                            valueInserted = true;
                            break;

                    }

                    // After a write, the new value becomes PreviousValue, the project is
                    // revalidated through the controller with this node, and the selected tree
                    // node records which property changed.
                    if (valueInserted)
                    {
                        PreviousValue = currentValue;

                        AppHelper.Controller.CheckProjectValidity(this);

                        AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure is reported as PRP_CANT_BE_MODIFIED, and the selected node is then
                // redrawn.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpLightPoint][OnPropertyChanged]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;
            // FormalChecks mode clears every recorded error; other modes clear only what
            // ResetDependent resets.
            if (checkMode == ValidityCheckModes.FormalChecks)
            {
                    nodeStatus.ResetAll();
            }
            else
            {
                    nodeStatus.ResetDependent();
            }

            // IgnoreExtended skips the light point check, leaving the status as it was just reset.
            if (checkMode != ValidityCheckModes.IgnoreExtended)
            {
                var lightPoint = AppHelper.PrjManager.GetXMLManager().GetLightPoint();
                string msg = string.Empty;

                // A stored "0" is the disabled state and adds no error; any other value goes to
                // FormalChecks.CheckNumericValue with bounds 11 and 99.
                if (lightPoint != "0")
                {
                    if (!FormalChecks.CheckNumericValue(lightPoint, 11, 99) )
                    {
                        msg = RM.GetString("mistakenLightPoint");
                        // The same message is recorded against the enable/disable, A and PL ids
                        // alike.
                        nodeStatus.AddErrorInternal(FindProperty(1).Property.Id.ToString(), msg);
                        nodeStatus.AddErrorInternal(FindProperty(2).Property.Id.ToString(), msg);
                        nodeStatus.AddErrorInternal(FindProperty(3).Property.Id.ToString(), msg);
                    }
                }
            }

            // Returns true in every path; problems reach the caller only through nodeStatus.
            return true;
        }

        #endregion Override's metodi
    }
}
