/*
 * Shows and edits a call node's settings in a property grid backed by the project's XML manager.
 * SetData reads stored codes and turns them into display labels. Draw builds the root category and
 * the insert type, timeout and ringtone rows. OnDisplayedValuesNeeded supplies each row's
 * drop-down choices, and OnPropertyChanged writes the chosen list index back as the stored code.
 * The property ids tie these steps together, because the switch cases and the FindProperty calls
 * in CheckValidity use the same numbers, so Draw must run before CheckValidity looks them up.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calravia.common.Exceptions;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;
using VisualHint.SmartPropertyGrid;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    /// <summary>
    /// Property grid for call node
    /// </summary>
    internal class PrpCall : TiPropertyGrid
    {
        /// <summary>
        /// Ringtone 9
        /// </summary>
        private const string _generalValue = "9";

        /// <summary>
        /// Direct call
        /// </summary>
        private string _directCall;

        /// <summary>
        /// Insert type
        /// </summary>
        private string _insertType;

        /// <summary>
        /// Timeout
        /// </summary>
        private string _timeOut;

        /// <summary>
        /// System tone
        /// </summary>
        private string _systemTone;

        /// <summary>
        /// Ringtone
        /// </summary>
        private string _ringTone;
		
		#region Constructor
		/// <summary>
        /// Default constructor
        /// </summary>
        /// <param name="nodeName">Node name</param>
        /// <param name="imageList">List of images</param>
		public PrpCall(string nodeName, ImageList imageList) : base(imageList, nodeName)
		{
		}
		#endregion
		
        #region Public methods
        /// <summary>
        /// Fills values from xml
        /// </summary>
        /// <param name="data">Source xml data</param>
        public override void SetData(object data)
        {
            try
            {
                // carica le impostazioni su questa nodo
                _directCall = FromXmlDirectCall(AppHelper.PrjManager.GetXMLManager().GetDirectCall());
                // Codes other than "0" and "1" become an empty label here rather than an error;
                // CheckValidity is where an empty insert type gets reported.
                _insertType = FromXmlInsertType(AppHelper.PrjManager.GetXMLManager().GetInsertType());
                _systemTone = FromMsgType(AppHelper.PrjManager.GetXMLManager().GetMsgType());
                // "9" becomes the general label and any other value goes through int.Parse, so a
                // non-numeric stored ringtone throws and ends up in the catch below.
                _ringTone = FromXmlRingTone(AppHelper.PrjManager.GetXMLManager().GetRingTone());
                // The timeout is kept as the raw stored text, because its choice list is the
                // numbers 0 to 20, whose display text equals the stored value.
                _timeOut = AppHelper.PrjManager.GetXMLManager().GetLocalRecallTime();
            }
            catch (Exception ex)
            {
                // mostra il messaggio di errore
                GenericUtility.LogException("[PrpCall][FillValues]", ex);
                // The original exception is only logged; callers always receive a BTException with
                // CannotFillNodeValues, whatever failed.
                throw new BTException(BTExceptionConstants.CannotFillNodeValues);
            }
        }

        /// <summary>
        /// Draws the properties
        /// </summary>
        /// <param name="nodeLabel">properties label</param>
        public override void Draw(string nodeLabel)
        {
            try
            {
                base.Draw(nodeLabel);

                // The root takes id 0 (Call.DrawNode selects it before any change) and the managed
                // properties take 2, 3 and 5, matching the switch cases and FindProperty calls.
                Id ++;
                // root node
                RootEnum = AppendRootCategory(0, nodeLabel);
                // The root row is tagged "OK" directly, while the child rows below take their tags
                // from the node status.
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("callDesc");

                // Each row's id is read from Id just before AppendManagedProperty, so moving or
                // removing any Id++ shifts every later row onto a different switch case.
                Id++;
                // Insert type  
                string tempComment = GenericUtility.RM.GetString("insertTypeDesc");
                PropertyEnumerator pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("insertType"), typeof(string), _insertType, tempComment);
                // Status tags are looked up by this row's id in the current node status, so an
                // error CheckValidity recorded under id 2 shows here. The row's comment becomes
                // that error message unless the status is PrpOk.
                StatusTags tags = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, this.Id);
                this.PrpTag = tags;
                pe.Property.Tag = tags;
                pe.Property.Comment = ((tags.PrpStatus == PropertyStatusTags.PrpOk) ? tempComment : tags.Message);
                // The "list" feel gives the row a drop-down whose entries come from
                // OnDisplayedValuesNeeded and whose in-place control OnPropertyChanged casts to
                // PropInPlaceList.
                pe.Property.Feel = GetRegisteredFeel("list");
                // se l'utente non è il superuser non può modificare le impostazioni
                string insertTypeLocked = AppHelper.PrjManager.GetXMLManager().GetInsertTypeLocked();
                // Only a stored lock flag of exactly "1" makes the row read-only; any other value
                // leaves it editable.
                if (insertTypeLocked == "1")
                {
                    pe.Property.Value.ReadOnly = true;
                }

                // Se la lingua della centrale non è inglese punto interrogativo non supportato
                if (AppHelper.Controller.LanguageGroup == "gl31")
                {
                    // This check is independent of the lock flag: either one alone makes the
                    // insert type read-only, and neither path sets it back to editable.
                    pe.Property.Value.ReadOnly = true;
                }

                Id ++;
                // Timeout
                tempComment = GenericUtility.RM.GetString("timeoutCallPIDesc");
                // The row shows the raw stored timeout, which matches one of the "0" to "20" list
                // entries when it is in that range.
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("timeoutCallPI"), typeof(string), _timeOut, tempComment);
                tags = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, this.Id);
                this.PrpTag = tags;
                pe.Property.Tag = tags;
                pe.Property.Comment = ((tags.PrpStatus == PropertyStatusTags.PrpOk) ? tempComment : tags.Message);
                pe.Property.Feel = GetRegisteredFeel("list");

                // This increment has no row of its own, so the ringtone row below lands on id 5
                // rather than 4.
                Id++;

                Id++;
                // Ringtone
                tempComment = GenericUtility.RM.GetString("ringToneDesc");
                // The shown value is the label from FromXmlRingTone, so a stored "9" displays the
                // same text as the general entry in the list.
                pe = AppendManagedProperty(RootEnum, Id, GenericUtility.RM.GetString("ringTone"), typeof(string), _ringTone, tempComment);
                tags = GridsUtil.GetTagFromStatus(this.CurrentNodeStatus, this.Id);
                this.PrpTag = tags;
                pe.Property.Tag = tags;
                pe.Property.Comment = ((tags.PrpStatus == PropertyStatusTags.PrpOk) ? tempComment : tags.Message);
                pe.Property.Feel = GetRegisteredFeel("list");

            }
            catch (Exception ex)
            {
                // mostra il messaggio di errore
                GenericUtility.LogException("[PrpCall][Populate]", ex);
                // As in SetData, the cause is only logged and the caller gets a BTException with
                // CannotPopulatePropertyGrid.
                throw new BTException(BTExceptionConstants.CannotPopulatePropertyGrid);
            }
        }

        /// <summary>
        /// Handle the event OnDisplayedValuesNeeded
        /// (the event is called just before the value will be displayed)
        /// </summary>
        /// <param name="e">DisplayedValuesNeededEventArgs</param>
        protected override void OnDisplayedValuesNeeded(DisplayedValuesNeededEventArgs e)
        {
            // Only BTException is caught below; any other exception raised while building a list
            // leaves this handler.
            try
            {
                base.OnDisplayedValuesNeeded(e);
                
                int propId = e.PropertyEnum.Property.Id;
                string[] temp = null;

                // The list is chosen by property id; ids with no case, such as the root, leave
                // temp null and so get no choices.
                switch (propId)
                {
                    // Entry order matches FromXmlDirectCall: index 0 is code "0" and index 1 is
                    // code "1", because OnPropertyChanged stores the selected index as the code.
                    case 1:
                        temp = new string[2];
                        temp[0] = GenericUtility.RM.GetString("logicalAddress");
                        temp[1] = GenericUtility.RM.GetString("bpi");
                        break;

                    // Index 0 is numeric and index 1 is alphanumeric, the same mapping
                    // FromXmlInsertType uses for "0" and "1".
                    case 2:
                        temp = new string[2];
                        temp[0] = GenericUtility.RM.GetString("numeric");
                        temp[1] = GenericUtility.RM.GetString("alphanumeric");
                        break;

                    case 3:
                        // Entry i is the text of i, so the index written back in OnPropertyChanged
                        // equals the number shown; picking "15" stores "15".
                        temp = new string[21];          // 0 -> 20
                        for (int i = 0; i <= 20; i++)
                        {
                            temp[i] = i.ToString();
                        }
                        break;

                    // Order matches FromMsgType, with the default tone at index 0 and vocal
                    // messages at index 1.
                    case 4:
                        temp = new string[2];
                        temp[0] = GenericUtility.RM.GetString("useDefaultTone");
                        temp[1] = GenericUtility.RM.GetString("useVocalMessages");
                        break;

                    case 5:
                        // Mode "0" gets a fifth slot for the general ringtone; other modes get
                        // four, so index 4 can only be picked in mode "0".
                        string mode = AppHelper.PrjManager.GetXMLManager().GetMode();
                        if (mode == "0")
                        {
                            temp = new string[5];
                        }
                        else
                        {
                            temp = new string[4];
                        }
                        // These use the same "tone" resource with indexes 0 to 3 that
                        // FromXmlRingTone uses, so a stored "2" displays the same text as entry 2.
                        temp[0] = GenericUtility.RM.GetString("tone", 0);   // "<numero>"
                        temp[1] = GenericUtility.RM.GetString("tone", 1);   // "<numero>"
                        temp[2] = GenericUtility.RM.GetString("tone", 2);   // "<numero>"
                        temp[3] = GenericUtility.RM.GetString("tone", 3);   // "<numero>"
                        // in modalità R1 è supportata la suoneria "9" 
                        if (mode == "0")
                        {
                            // This is the same label FromXmlRingTone returns for "9", so the
                            // stored general value and this entry show identical text.
                            temp[4] = GenericUtility.RM.GetString("general9");	// "Generale9"
                        }
                        break;
                }

                e.DisplayedValues = temp;
            }
            catch (BTException)
            {
             	// mostra il messaggio di errore
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangePropObjValues), "[PrpCall][OnDisplayedValuesNeeded]");
            }
        }

        /// <summary>
        /// Handle the event OnPropertyChanged
        /// </summary>
        /// <param name="e">OnPropertyChangedEventArgs</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e);

                bool somethingChanged = false;
                // PreviousValue holds the last display text accepted here; comparing it with the
                // trimmed current text skips any write when the shown value did not change.
                string oldValue = PreviousValue;
                string currentValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                int propId = e.PropertyEnum.Property.Id;

                if (currentValue != oldValue)
                {
                    switch (propId)
                    {
                        case 1:
                            somethingChanged = true;
                            // The selected index of the drop-down becomes the stored code, so list
                            // order in OnDisplayedValuesNeeded and code order must stay aligned.
                            AppHelper.PrjManager.GetXMLManager().SetDirectCall(((PropInPlaceList)this.InPlaceControl).SelectedIndex.ToString());
                            break;

                        case 2:
                        	somethingChanged = true;
                            AppHelper.PrjManager.GetXMLManager().SetInsertType(((PropInPlaceList)this.InPlaceControl).SelectedIndex.ToString());
                            break;
                        case 3:
                            somethingChanged = true;
                            // The index equals the number shown, so choosing "7" stores "7".
                            AppHelper.PrjManager.GetXMLManager().SetLocalRecallTime(((PropInPlaceList)this.InPlaceControl).SelectedIndex.ToString());
                            // aggiorna il databse con i valori, una volta cambiato il timeout
                            if (AppController.IsAppDBPresent())
                            {
                                // The value is read back from the XML manager, parsed and passed
                                // with the appDB folder and the "pemono.db" file name. This only
                                // runs when AppController reports the database as present. A
                                // failure here lands in the catch below after the XML value has
                                // already been written.
                                calravia.AddressBook.AddressBookLauncher.SetLocalRecallTime(int.Parse(AppHelper.PrjManager.GetXMLManager().GetLocalRecallTime()), calravia.TiAxoluteOutdoor.Managers.AppFolderManager.GetFolder(FolderType.appDB), "pemono.db");
                            }
                            break;
                        case 4:
                            somethingChanged = true;
                            AppHelper.PrjManager.GetXMLManager().SetMsgType(((PropInPlaceList)this.InPlaceControl).SelectedIndex.ToString());
                            break;
                        case 5:
                        	somethingChanged = true;
                            // Indexes 0 to 3 store their own number. Index 4, the general entry
                            // that only exists in mode "0", stores "9" instead of "4".
                            if (((PropInPlaceList)this.InPlaceControl).SelectedIndex < 4)
                            {
                                AppHelper.PrjManager.GetXMLManager().SetRingTone(((PropInPlaceList)this.InPlaceControl).SelectedIndex.ToString());
                            }
                            else
                            {
                                AppHelper.PrjManager.GetXMLManager().SetRingTone(_generalValue);
                            }
                            break;
                    }
                }

                // This is reached only when one of the cases ran. PreviousValue is updated, the
                // project is re-validated with this grid, and the changed id is recorded on the
                // selected tree node.
                if (somethingChanged)
                {
                    PreviousValue = currentValue;
                    AppHelper.Controller.CheckProjectValidity(this);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                // The error is reported as CannotChangeNodeValue and not rethrown, then the
                // selected node is redrawn.
                GenericUtility.ManageException(new BTException(BTExceptionConstants.CannotChangeNodeValue), "[PrpCall][OnPropertyChanged]");
                // in caso di errore ridisegna il nodo
                AppHelper.TreeManager.SelectedNode.DrawNode();
            }
        }
        #endregion

        /// <summary>
        /// Checks the validity of a node
        /// </summary>
        /// <param name="checkMode">Check mode: partial/complete</param>
        /// <param name="nodeStatus">Node status storing the node inconsistencies</param>
        public override bool CheckValidity(ValidityCheckModes checkMode, out BTUtils.validation.NodeStatus nodeStatus)
        {
            // istanzia un nuovo StatusTag
            nodeStatus = this.CurrentNodeStatus;

            // resetta i tags in caso di partial check o il contatore in caso di complete check
            if (checkMode == ValidityCheckModes.Partial)
            {
                nodeStatus.ResetAll();
            }
            else
            {
                nodeStatus.ResetDependent();
            }

            // controlli non necessari
            if (checkMode != ValidityCheckModes.Neverchecked)
            {
                // Each check reads the stored XML value rather than the grid text and finds its
                // row with FindProperty, so rows 2 and 5 must already exist from Draw. Problems
                // are added to nodeStatus under the row id.
                string checkOut;
                string msg=string.Empty;

                //eventuali warning
                PropertyEnumerator pe;
                Property temp;

                // controlla il contenuto di insert type
                pe = this.FindProperty(2);
                temp = pe.Property;
                checkOut = FromXmlInsertType(AppHelper.PrjManager.GetXMLManager().GetInsertType());
                // Any insert type other than "0" or "1" converts to an empty label and is recorded
                // as an error.
                if (checkOut == string.Empty)
                {
                    msg = GenericUtility.RM.GetString("mistakenInsertType");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }

                // controlla il contenuto di Ringtone
                pe = this.FindProperty(5);
                temp = pe.Property;
                // A stored general ringtone is flagged when the mode is not "0", because in those
                // modes the list has only the four numbered tones, indexes 0 to 3.
                if (AppHelper.PrjManager.GetXMLManager().GetRingTone() == _generalValue && AppHelper.PrjManager.GetXMLManager().GetMode() != "0")
                {
                    msg = GenericUtility.RM.GetString("mistakenRingTone");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }
                // A stored "9" always passes this second check, since it converts to the general
                // label. Other values go through int.Parse, which throws out of this method for
                // non-numeric text because nothing here catches it.
                checkOut = FromXmlRingTone(AppHelper.PrjManager.GetXMLManager().GetRingTone());
                if (checkOut == string.Empty)
                {
                    msg = GenericUtility.RM.GetString("mistakenRingTone");
                    nodeStatus.AddErrorInternal(temp.Id.ToString(), msg);
                }
            }

            // The result is true on every path; validity is reported only through the entries
            // added to nodeStatus.
            return true;
        }
        
        #region Conversion methods
        /// <summary>
        /// Maps "0" and "1" to their labels; any other code, null included, matches no case and
        /// yields an empty string.
        /// </summary>
        private string FromXmlDirectCall(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("logicalAddress");
                case "1":
                    return GenericUtility.RM.GetString("bpi");
            }
            return string.Empty;
        }

        /// <summary>
        /// Works like the other code-to-label mappings: "0" and "1" get labels and anything else
        /// yields an empty string.
        /// </summary>
        private string FromMsgType(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("useDefaultTone");
                case "1":
                    return GenericUtility.RM.GetString("useVocalMessages");
            }
            return string.Empty;
        }

        /// <summary>
        /// The empty string for unknown codes is what CheckValidity tests to report
        /// mistakenInsertType.
        /// </summary>
        private string FromXmlInsertType(string valFromXml)
        {
            switch (valFromXml)
            {
                case "0":
                    return GenericUtility.RM.GetString("numeric");
                case "1":
                    return GenericUtility.RM.GetString("alphanumeric");
            }
            return string.Empty;
        }

        /// <summary>
        /// For example, "9" gives the general9 label and "3" gives the "tone" text formatted with
        /// 3. Null or non-numeric input makes int.Parse throw, since only "9" is handled before the
        /// parse.
        /// </summary>
        private string FromXmlRingTone(string valFromXml)
        {
            if (valFromXml == _generalValue)
            {
                return GenericUtility.RM.GetString("general9");
            }
            return GenericUtility.RM.GetString("tone", int.Parse(valFromXml));
        }
        #endregion
    }
}
