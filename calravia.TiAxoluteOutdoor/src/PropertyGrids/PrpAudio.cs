/*
 * Shows the speaker and microphone volumes as two trackbar properties under one root category, and
 * writes edits back to the project XML. SetData must run before Draw, because Draw builds the
 * cells from the values SetData cached. The property ids 1 and 2 given out in Draw are the same
 * ids that OnPropertyChanged switches on and that CheckValidity looks up. CheckValidity checks the
 * values stored in the XML, not the grid text.
 */
using System;
using System.Text;
using calravia.common.Exceptions;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.BTUtils;
using calravia.BTUtils.validation;
using calravia.common.Grids;
using calravia.common.Grids.PropertyGrids;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using FormalChecks = TiAxoluteOutdoor.Utility.FormalChecks;

namespace calravia.TiAxoluteOutdoor.PropertyGrids
{
    class PrpAudio :
        TiPropertyGrid
    {
        #region Constants
        /// <summary>
        /// These limits feed both the grid validators in Draw and the stored-value checks in
        /// CheckValidity, so changing them changes both.
        /// </summary>
        public const int MinVolumeSpeaker = 0;
        public const int MaxVolumeSpeaker = 100;
        public const int MinVolumeMic = 0;
        public const int MaxVolumeMic = 100;
        #endregion

        #region Private Members
        private int _speaker;
        private int _microphone;
        #endregion

        #region Methods

        public PrpAudio(String nodeName, ImageList imageList)
            : base(imageList, nodeName)
        {

        }

        public override void SetData(object data)
        {
            try
            {
                String val = AppHelper.PrjManager.GetXMLManager().GetSpeaker();
                // The multiply and divide leave an in-range value unchanged, for example 47 gives
                // 4700 and then 47. The result is then rounded with BTUtil.RoundValue in steps of
                // 10.
                int volumeSpk = (int.Parse(val) * 100) / 100;
                _speaker = BTUtil.RoundValue(volumeSpk, 10);
                String val1 = AppHelper.PrjManager.GetXMLManager().GetMicrophone();
                int volumeMic = (int.Parse(val1) * 100) / 100;
                _microphone = BTUtil.RoundValue(volumeMic, 10);
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[PrpAudio][FillValues]", e);
                // Any read or parse failure, such as a non-numeric stored value, is logged and
                // then turned into a fill failure for the caller.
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
                // The root is tagged OK outright; only the child properties take their tags from
                // the node status.
                RootEnum.Property.ImageIndex = 0;
                RootEnum.Property.Tag = "OK";
                RootEnum.Property.Comment = GenericUtility.RM.GetString("audioDesc");

                Id++;  //These are constant ids, associated with the specific property.
                string description = GenericUtility.RM.GetString("speakerDesc");
                // This Id must end up as 1 to match the speaker case in OnPropertyChanged and
                // FindProperty(1) in CheckValidity.
                PropertyEnumerator propEnum = AppendManagedProperty(RootEnum, Id,
                       GenericUtility.RM.GetString("speaker"),
                    typeof(int), _speaker, description);

                // The tag comes from the node's last validity result. When it is not Ok, the cell
                // comment shows the stored error message instead of the description, so an error
                // stays visible after a redraw.
                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag;
                if (PrpTag.PrpStatus != PropertyStatusTags.Ok)
                    propEnum.Property.Comment = PrpTag.Message;
                else
                    propEnum.Property.Comment = description;

                propEnum.Property.Feel = GetRegisteredFeel("trackbar");
                // The trackbar validator limits typed input to 0 to 100, the same range
                // CheckValidity later applies to the stored value.
                propEnum.Property.Value.Validator = new PropertyValidatorMinMax(MinVolumeSpeaker, MaxVolumeSpeaker);

                Id++;
                description = GenericUtility.RM.GetString("microphoneDesc");
                // The second Id, which must be 2, is used for the microphone in the same way as
                // the speaker above.
                propEnum = AppendManagedProperty(RootEnum, Id,
                       GenericUtility.RM.GetString("microphone"),
                    typeof(int), _microphone, description);

                PrpTag = GridsUtil.GetTagFromStatus(CurrentNodeStatus, Id);
                propEnum.Property.Tag = PrpTag;
                if (PrpTag.PrpStatus != PropertyStatusTags.Ok)
                    propEnum.Property.Comment = PrpTag.Message;
                else
                    propEnum.Property.Comment = description;

                propEnum.Property.Feel = GetRegisteredFeel("trackbar");
                propEnum.Property.Value.Validator = new PropertyValidatorMinMax(MinVolumeMic, MaxVolumeMic);
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[PrpAudio][Populate]", e);
                throw new BTException(BTExceptionCode.PopulateFormFromModelFailure);
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(e, 10);
                Boolean changed = false;
                String previousValue = PreviousValue;
                // The raw text without the look is compared with PreviousValue. Re-committing an
                // unchanged value writes nothing and does not trigger a project validity check.
                String currValue = e.PropertyEnum.Property.Value.DisplayStringWithoutLook.Trim();
                int propertyId = e.PropertyEnum.Property.Id;
                if (currValue != previousValue)
                {
                    switch (propertyId)
                    {
                        case 1:
                            changed = true;
                            // The volume is not stored as typed: BTUtil.FindInRange maps it
                            // against AppAttributes.SpeakerRange, and the value it returns is what
                            // goes into the XML.
                            int volumeSpk = (int.Parse(currValue) * 100) / 100;
                            int findSpkVal = BTUtil.FindInRange(AppAttributes.SpeakerRange, volumeSpk);
                            AppHelper.PrjManager.GetXMLManager().SetSpeaker(findSpkVal.ToString());
                            System.Console.WriteLine("speaker val: " + findSpkVal);
                            break;

                        case 2:
                            changed = true;
                            int volumeMic = (int.Parse(currValue) * 100) / 100;
                            int findMicVal = BTUtil.FindInRange(AppAttributes.MicRange, volumeMic);
                            AppHelper.PrjManager.GetXMLManager().SetMicrophone(findMicVal.ToString());
                            System.Console.WriteLine("mic val: " + findMicVal);
                            break;

                    }
                }

                // Only on a real change is PreviousValue moved forward and project validity run.
                // The changed property id is also recorded on the selected tree node.
                if (changed)
                {
                    PreviousValue = currValue;
                    AppHelper.Controller.CheckProjectValidity(this, false);
                    AppHelper.TreeManager.SelectedNode.ChangedPropertyId = e.PropertyEnum.Property.Id;
                }
            }
            catch (Exception)
            {
                GenericUtility.ManageException(new BTException(BTExceptionCode.UnknownException), "[PrpAudio][OnPropertyChanged]");
            }
        }

        public override bool CheckValidity(ValidityCheckModes checkMode, out NodeStatus nodeStatus)
        {
            nodeStatus = CurrentNodeStatus;

            // AllSync clears every stored error on the node, while the other modes clear only the
            // dependent ones before the checks are re-run.
            if (checkMode == ValidityCheckModes.AllSync)
                nodeStatus.ResetAll();
            else
                nodeStatus.ResetDependent();

            //Read all params from GUI and/or from XMLManager
            //and than call specific methods.
            if (checkMode != ValidityCheckModes.RecursiveSync)
            {
                String sVal = string.Empty;
                Property prop = FindProperty(1).Property;
                //if there are empty fields or/and at least one mistake into mandatory fields
                sVal = AppHelper.PrjManager.GetXMLManager().GetSpeaker();
                // An empty stored value and an out-of-range value both add an error under the
                // property's id. This lets Draw match the error back to the cell through its tag.
                if ((sVal == string.Empty) || (!FormalChecks.CheckNumericValue(sVal, MinVolumeSpeaker, MaxVolumeSpeaker)))
                {
                    String mess = GenericUtility.RM.GetString("mistakenTimeout");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), mess);
                }

                prop = FindProperty(2).Property;
                //if there are empty fields or/and at least one mistake into mandatory fields
                sVal = AppHelper.PrjManager.GetXMLManager().GetMicrophone();
                if ((sVal == string.Empty) || (!FormalChecks.CheckNumericValue(sVal, MinVolumeMic, MaxVolumeMic)))
                {
                    String mess = GenericUtility.RM.GetString("mistakenBrightness");
                    nodeStatus.AddErrorInternal(prop.Id.ToString(), mess);
                }
            }

            // Always returns true; problems are reported only through the errors added to
            // nodeStatus.
            return true;
        }
        #endregion
    }
}
