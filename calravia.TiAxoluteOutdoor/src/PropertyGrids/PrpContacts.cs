/*
 * Edits the contacts settings of a project in a property grid, with the XML manager of
 * AppHelper.PrjManager as the store. SetData reads the stored character-size, order-type and order
 * codes and turns them into localized display strings in private fields. Draw builds the grid from
 * those strings, so SetData is expected to run before it. OnDisplayedValuesNeeded fills the
 * drop-down lists, and OnPropertyChanged writes the chosen list index back as an XML code.
 * OnPropertyButtonClicked opens the embedded address book or the contact-number dialog.
 * CheckValidity checks the stored codes and, when the application database exists, checks its
 * local messages against the controller's regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using VisualHint.SmartPropertyGrid;

using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.common.utils;
using calravia.BTUtils.validation;

using calravia.AddressBook;
using calravia.AddressBook.DB;

using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    /// <summary>
    /// Grid page for the contacts node; the base TiPropertyGrid supplies Id, RootEnum, PrpTag,
    /// CurrentNodeStatus, PreviousValue and InPlaceControl, which the methods below set and read as
    /// shared state.
    /// </summary>
    class PrpContacts : TiPropertyGrid
    {
        #region Private members
        /// <summary>
        /// Localized display strings cached by SetData and passed as initial values by Draw; each
        /// is empty when its stored code is not recognised.
        /// </summary>
        private string _valSize;
        private string _valType;
        private string _valOrder;
        #endregion

        #region Enums
        /// <summary>
        /// Ids given to grid properties and categories; the event handlers switch on these values,
        /// so a property's Id must match its case there.
        /// </summary>
        enum Properties
        {
            contactsDesc = 0,
            displayOnDevice = 1,
            characterSize = 2,
            orderType = 3,
            order = 4,

            contactsFile = 5,
            addressBook = 6,

            other = 7,
            contactNumber = 8
        }
        #endregion

        #region Constructors
        public PrpContacts(string nodeName, ImageList imageList)
            : base(imageList, nodeName)
        {
        }
        #endregion

        #region Overrides
        #region SetData and Draw        
        public override void SetData(object data)
        {
            // Each stored code goes through its From* converter, e.g. a stored size "20" becomes
            // the localized "mediumSize" text.
            _valSize = FromXmlCharSize(AppHelper.PrjManager.GetXMLManager().GetSize());
            _valType = FromXmlOrderType(AppHelper.PrjManager.GetXMLManager().GetOrderType());
            _valOrder = FromXmlOrderBy(AppHelper.PrjManager.GetXMLManager().GetOrderBy());
        }

        public override void Draw(string nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);

                #region Contacts
                // The root category takes the contactsDesc Id, and the displayOnDevice category
                // below reuses the same Id 0 because Id is not changed in between.
                Id = (int)Properties.contactsDesc;
                RootEnum = base.AppendRootCategory(Id, nodeLabel);
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("contactsDesc");
                
                // RootEnum now points to the displayOnDevice category, so the three list
                // properties that follow are appended under it.
                RootEnum = base.AppendRootCategory(Id, GenericUtility.RM.GetString("displayOnDevice"));
                RootEnum.Property.Comment = GenericUtility.RM.GetString("displayOnDeviceDesc");
                
                Id = (int)Properties.characterSize;
                string Description = GenericUtility.RM.GetString("characterSizeDesc");
                VisualHint.SmartPropertyGrid.PropertyEnumerator prpEnum =
                    base.AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("characterSize"), typeof(string), _valSize, Description);
                // The tag comes from the node's current validation status; if that status is set,
                // its message replaces the plain description as the property's comment, so errors
                // found by CheckValidity show up here.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                prpEnum.Property.Tag = PrpTag;
                prpEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.NotSet ? PrpTag.Message : Description;
                prpEnum.Property.Value.ImageSize = new Size(16, 16);
                // The "list" feel turns the value into a drop-down whose entries come from
                // OnDisplayedValuesNeeded.
                prpEnum.Property.Feel = GetRegisteredFeel("list");

                Id = (int)Properties.orderType;
                Description = GenericUtility.RM.GetString("orderTypeDesc");
                prpEnum = base.AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("orderType"), typeof(string), _valType, Description);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                prpEnum.Property.Tag = PrpTag;
                prpEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.NotSet ? PrpTag.Message : Description;
                prpEnum.Property.Value.ImageSize = new Size(16, 16);
                prpEnum.Property.Feel = GetRegisteredFeel("list");

                Id = (int)Properties.order;
                Description = GenericUtility.RM.GetString("orderDesc");
                prpEnum = base.AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("order"), typeof(string), _valOrder, Description);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                prpEnum.Property.Tag = PrpTag;
                prpEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.NotSet ? PrpTag.Message : Description;
                prpEnum.Property.Value.ImageSize = new Size(16, 16);
                prpEnum.Property.Feel = GetRegisteredFeel("list");

                // At this point prpEnum is the order property, so only the order choice becomes
                // read-only for the "gl31" language group.
                if (AppHelper.Controller.LanguageGroup == "gl31")
                {
                    prpEnum.Property.Value.ReadOnly = true;
                }
                #endregion

                #region ContactFile
                Id = (int)Properties.contactsFile;
                RootEnum = base.AppendRootCategory(Id, GenericUtility.RM.GetString("contactsFile"));
                RootEnum.Property.Comment = GenericUtility.RM.GetString("contactsFileDesc");

                Description = GenericUtility.RM.GetString("fileNameDesc");

                Id = (int)Properties.addressBook;
                // The file-name property shows a fixed localized text as its value rather than a
                // real path, and its "button" feel routes clicks to OnPropertyButtonClicked.
                VisualHint.SmartPropertyGrid.PropertyEnumerator prpBtnEnum =
                    base.AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("fileName"), typeof(string), GenericUtility.RM.GetString("contactNumberDesc2"), Description);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                prpBtnEnum.Property.Tag = PrpTag;
                prpBtnEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.NotSet ? PrpTag.Message : Description;
                prpBtnEnum.Property.Feel = GetRegisteredFeel("button");
                 #endregion

                #region Other
                Id = (int)Properties.other;
                // The "other" category is created only when the mode is not "0"; otherwise
                // RootEnum still points to the contacts-file category and the contact-number
                // property is appended there.
                if (AppHelper.PrjManager.GetXMLManager().GetMode() != "0")
                {
                    RootEnum = base.AppendRootCategory(Id, GenericUtility.RM.GetString("other"));
                    RootEnum.Property.Comment = GenericUtility.RM.GetString("otherDesc");
                }
                Id = (int)Properties.contactNumber;
                Description = GenericUtility.RM.GetString("contactNumberDesc");
                prpBtnEnum = base.AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("contactNumber"), typeof(string), GenericUtility.RM.GetString("contactMaxNum"), Description);
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                prpBtnEnum.Property.Tag = PrpTag;
                prpBtnEnum.Property.Comment = PrpTag.PrpStatus != PropertyStatusTags.NotSet ? PrpTag.Message : Description;
                prpBtnEnum.Property.Feel = GetRegisteredFeel("button");
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while building is logged and replaced by a BTException, so callers
                // see one drawing error code whatever the cause.
                GenericUtility.LogException("[PrpContacts][Populate]", ex);
                throw new BTException(BTExceptionConstants.PRP_CANT_BE_DRAWN);
            }
        }
        #endregion
        
        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            try
            {
                base.OnDisplayedValuesNeeded(e);
                int prpId = e.PropertyEnum.Property.Id;
                string[] choices = null;
                switch (prpId)
                {
                    case (int)Properties.characterSize:
                        // The order of these entries matters: OnPropertyChanged stores the
                        // selected index, and ToXmlCharSize maps 0, 1, 2 to "16", "20", "24".
                        choices = new string[3]
                    {
                        GenericUtility.RM.GetString("smallSize"),
                        GenericUtility.RM.GetString("mediumSize"),
                        GenericUtility.RM.GetString("largeSize")
                    };
                        break;
                    // Order
                    case (int)Properties.order:
                        // Index 0 (alphabetical) and 1 (forInterior) are written as "0" and "1",
                        // the codes FromXmlOrderBy reads back.
                        choices = new string[2]
                    {
                        GenericUtility.RM.GetString("alphabetical"),
                        GenericUtility.RM.GetString("forInterior")
                    };
                        break;
                    case (int)Properties.orderType:
                        // Index 0 (increasing) and 1 (decreasing) match the "0" and "1" codes
                        // handled by FromXmlOrderType.
                        choices = new string[2]
                    {
                        GenericUtility.RM.GetString("increasing"),
                        GenericUtility.RM.GetString("decreasing")
                    };
                        break;
                    default:
                        // Properties without a list return early and leave DisplayedValues as the
                        // base class set it.
                        return;
                }
                e.DisplayedValues = choices;
            }
            catch (BTException)
            {
                // Only BTException is caught here; it is reported as a values-change error and the
                // handler returns without setting choices.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangePropObjValues), "[PrpContacts][OnDisplayedValuesNeeded]");
                return;
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);
                bool refreshNode = false;
                // The trimmed displayed value is compared with PreviousValue, so re-selecting the
                // entry already shown writes nothing to the XML.
                string prevVal = PreviousValue;
                string currPrpDisplayed = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();

                switch (e.PropertyEnum.Property.Id)
                {
                    case (int)Properties.characterSize:
                        if (currPrpDisplayed != prevVal)
                        {
                            // The selected list index is turned into the stored size, e.g. index 2
                            // gives "24"; an index outside 0 to 2 would store an empty string.
                            AppHelper.PrjManager.GetXMLManager().SetSize(ToXmlCharSize(((PropInPlaceList)InPlaceControl).SelectedIndex));
                            refreshNode = true;
                        }
                        break;
                    case (int)Properties.orderType:
                        if (currPrpDisplayed != prevVal)
                        {
                            // The index itself is the stored code, so index 1 is saved as "1",
                            // which FromXmlOrderType shows as "decreasing".
                            AppHelper.PrjManager.GetXMLManager().SetOrderType(((PropInPlaceList)InPlaceControl).SelectedIndex.ToString());
                            refreshNode = true;
                        }
                        break;
                    case (int)Properties.order:
                        if (currPrpDisplayed != prevVal)
                        {
                            AppHelper.PrjManager.GetXMLManager().SetOrderBy(((PropInPlaceList)InPlaceControl).SelectedIndex.ToString());
                            refreshNode = true;
                        }
                        break;
                }
                if (refreshNode)
                {
                    // After a write, PreviousValue takes the new text so the next change compares
                    // against it, the project is revalidated, and the selected tree node records
                    // which property changed.
                    PreviousValue = currPrpDisplayed;
                    AppHelper.Controller.CheckProjectValidity(this);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // On any failure the error is reported and the node is drawn again, which brings
                // the grid back in line with the stored values.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrpContacts][OnPropertyChanged]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }

        protected override void OnPropertyButtonClicked(PropertyButtonClickedEventArgs e)
        {
            try
            {
                base.OnPropertyButtonClicked(e);
                switch (e.PropertyEnum.Property.Id)
                {
                    case (int)Properties.addressBook:
                        if (AppHelper.Controller.LanguageGroup == "gl31")
                        {
                            MessageBox.Show(GenericUtility.RM.GetString("localization.warning.gl31.latinChars"),
                                GenericUtility.RM.GetString("warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        // offsetIU stays -1 unless the communication mode is 0; then it is the
                        // stored offset plus 4000, e.g. a stored "25" gives 4025 and an empty
                        // value gives 4000. A non-numeric mode or offset makes int.Parse throw,
                        // which the outer catch reports.
                        int offsetIU = -1;
                        switch (int.Parse(AppHelper.PrjManager.GetXMLManager().GetComMode()))
                        {
                            case 0:
                                string appOffsetIU = AppHelper.PrjManager.GetXMLManager().GetOffsetIUAddress();
                                if (string.IsNullOrEmpty(appOffsetIU))
                                {
                                    offsetIU = 4000;
                                }
                                else
                                {
                                    int appOffsetIUValue = int.Parse(appOffsetIU);
                                    offsetIU = appOffsetIUValue + 4000;
                                }
                                break;
                            default:
                                break;
                        }

                        // The same database file name is used in both the application and the
                        // upload database folders.
                        string appdbFolder = AppFolderManager.GetFolder(FolderType.appDB);
                        string dbName = "pemono.db";
                        string uploadDB = AppFolderManager.GetFolder(FolderType.uplDB);

                        AddressBookLauncher.InitLanguage(GenericUtility.Lang);
                        // The address book runs embedded with the current mode, insert type and
                        // theme; the calls after it read what was changed in that session.
                        AddressBookLauncher.RunEmbedded(null,
                            offsetIU,
                            appdbFolder,
                            dbName,
                            uploadDB,
                            dbName,
                            int.Parse(AppHelper.PrjManager.GetXMLManager().GetMode()),
                            int.Parse(AppHelper.PrjManager.GetXMLManager().GetInsertType()),
                            GenericUtility.ThemeParser);
                        // The stored local recall time is written into the application database
                        // after the address book has run.
                        AddressBookLauncher.SetLocalRecallTime(int.Parse(AppHelper.PrjManager.GetXMLManager().GetLocalRecallTime()), appdbFolder, dbName);
                        // Only when the address book reports changes is the project marked
                        // modified and the insert-type lock updated; if AllowedInsertType matches
                        // neither case, only the modified flag is set.
                        if(AddressBookLauncher.HasModified())
                        {
                            AppHelper.PrjManager.SetPrjModified();
                            switch (AddressBookLauncher.AllowedInsertType)
                            {
                                // Numeric and alphanumeric entries allowed: the lock is set to "0"
                                // and the stored insert type stays unchanged.
                                case InsertModeAllowed.numericAndAlphanumeric:
                                    AppHelper.PrjManager.GetXMLManager().SetInsertTypeLocked("0");
                                    break;
                                // Numeric entries only: the lock is set to "1" and the insert
                                // type is reset to "0".
                                case InsertModeAllowed.numericOnly:
                                    AppHelper.PrjManager.GetXMLManager().SetInsertTypeLocked("1");
                                    AppHelper.PrjManager.GetXMLManager().SetInsertType("0");
                                    break;
                            }
                        }
                        break;
                    case (int)Properties.contactNumber:
                        // The dialog is shown even without a database; the current image count is
                        // set only when the database exists and its images were read without
                        // error.
                        ContactNumber viewWnd = new ContactNumber();
                        if (AppController.IsAppDBPresent())
                        {
                            bool readOk = false;
                            List<AptImg> listImgs = AddressBookLauncher.GetAllImages(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", out readOk);
                            if (readOk)
                            {
                                viewWnd.CurrentImagesNumber = listImgs.Count;
                            }
                        }
                        viewWnd.ShowDialog();
                        break;
                }
                // Validation runs after every button click, including clicks on properties that
                // match no case above.
                AppHelper.Controller.CheckProjectValidity(this);
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionConstants.PRP_CANT_BE_MODIFIED), "[PrContacts][OnPropertyButtonClicked]");
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
        #endregion

        public override bool CheckValidity(common.Grids.ValidityCheckModes checkMode, out BTUtils.validation.NodeStatus nodeStatus)
        {
            // nodeStatus starts from the node's current status; the resets below clear entries
            // before new checks add to them.
            nodeStatus = this.CurrentNodeStatus;

            if (checkMode == common.Grids.ValidityCheckModes.All)
                nodeStatus.ResetAll();                          // reset all the group status
            else
                nodeStatus.ResetDependent();                    // reset only the dependent status

            // Syntactic checks run in every mode except CheckSemantic.
            if (checkMode != ValidityCheckModes.CheckSemantic)
            {
                #region Check Syntactic
                string valueFromXML;

                #region Displayed Groups
                #region Character Size
                PropertyEnumerator prpEnum = base.FindProperty((int)Properties.characterSize);
                VisualHint.SmartPropertyGrid.Property prpItem = prpEnum.Property;
                valueFromXML = AppHelper.PrjManager.GetXMLManager().GetSize();
                // Only "16", "20" and "24" are accepted, the same codes FromXmlCharSize and
                // ToXmlCharSize handle; any other value, including an empty one, adds an error on
                // the size property.
                if (valueFromXML != "16"
                   && valueFromXML != "20"
                   && valueFromXML != "24")
                {
                    string msg = GenericUtility.RM.GetString("mistakenSize");
                    nodeStatus.AddErrorInternal(prpItem.Id.ToString(), msg);
                }
                #endregion
                #region Order Type
                prpEnum = base.FindProperty((int)Properties.orderType);
                prpItem = prpEnum.Property;

                // The converter returns an empty string for any code other than "0" or "1", and
                // that empty result is what marks the stored order type as wrong.
                valueFromXML = FromXmlOrderType(AppHelper.PrjManager.GetXMLManager().GetOrderType());
                if (valueFromXML == string.Empty)
                {
                    string msg = GenericUtility.RM.GetString("mistakenOrderType");
                    nodeStatus.AddErrorInternal(prpItem.Id.ToString(), msg);
                }
                #endregion
                #region Order
                prpEnum = base.FindProperty((int)Properties.order);
                prpItem = prpEnum.Property;

                valueFromXML = FromXmlOrderBy(AppHelper.PrjManager.GetXMLManager().GetOrderBy());
                if (valueFromXML == string.Empty)
                {
                    string msg = GenericUtility.RM.GetString("mistakenOrderBy");
                    nodeStatus.AddErrorInternal(prpItem.Id.ToString(), msg);
                }
                #endregion
                #endregion
                #region Check using db
                // Local messages can be checked only when the application database exists; without
                // it this part is skipped and adds nothing.
                if (AppController.IsAppDBPresent())
                {
                    #region Address Book
                    prpEnum = base.FindProperty((int)Properties.addressBook);
                    prpItem = prpEnum.Property;

                    bool readOk = false;
                    List<string> localMsgs = AddressBookLauncher.GetAllLocalMsg(AppFolderManager.GetFolder(FolderType.appDB),
                        "pemono.db", 
                        out readOk);
                    if (readOk)
                    {
                        // Each local message that fails the controller's regular expressions adds
                        // a warning, not an error, naming the offending characters; nothing is
                        // checked when the expression list is null or empty, or when the read
                        // failed.
                        if (AppHelper.Controller.LocalizatorRegExps != null && AppHelper.Controller.LocalizatorRegExps.Count > 0)
                        {
                            foreach (string s in localMsgs)
                            {
                                string localMsgChar = string.Empty;
                                if (!BTUtil.DoRegExpValidation(s, AppHelper.Controller.LocalizatorRegExps, out localMsgChar))
                                {
                                    string msg = GenericUtility.RM.GetString("err.foundInvalidChars", localMsgChar);
                                    nodeStatus.AddWarningInternal(prpItem.Id.ToString(), msg);
                                }
                            }
                        }
                    }
                    #endregion
                }
                #endregion
                #endregion
            }

            // The result is always true; the outcome of the checks is carried in nodeStatus.
            return true;
        }

        #region Private methods
        /// <summary>
        /// Maps "0" and "1" to localized text; any other code gives an empty string, which
        /// CheckValidity treats as invalid and SetData caches as the shown value.
        /// </summary>
        private string FromXmlOrderType(string valFromXml)
        {
            switch (valFromXml)
            {
                case ("0"):
                    return GenericUtility.RM.GetString("increasing");
                case ("1"):
                    return GenericUtility.RM.GetString("decreasing");
            }
            return string.Empty;
        }

        private string FromXmlOrderBy(string valFromXml)
        {
            switch (valFromXml)
            {
                case ("0"):
                    return GenericUtility.RM.GetString("alphabetical");
                case ("1"):
                    return GenericUtility.RM.GetString("forInterior");
            }
            return string.Empty;
        }

        /// <summary>
        /// Converts stored pixel sizes to the three localized size names; an unknown size gives an
        /// empty string.
        /// </summary>
        private string FromXmlCharSize(string valFromXml)
        {
            switch (valFromXml)
            {
                case ("16"):
                    return GenericUtility.RM.GetString("smallSize");
                case ("20"):
                    return GenericUtility.RM.GetString("mediumSize");
                case ("24"):
                    return GenericUtility.RM.GetString("largeSize");
            }
            return string.Empty;
        }

        /// <summary>
        /// Inverse of FromXmlCharSize by list index, relying on the small, medium, large order of
        /// the drop-down entries.
        /// </summary>
        private string ToXmlCharSize(int index)
        {
            switch (index)
            {
                case 0:
                    return "16";
                case 1:
                    return "20";
                case 2:
                    return "24";
            }
            return string.Empty;
        }
        #endregion
    }
}
