/*
 * Keeps one XmlDocument with a project configuration and exposes element values as strings: each
 * getter or setter finds a parent element by XPath, then a named child below it. Load parses new
 * text into that shared document, fills an empty maxContacts with "1", and on the internal path
 * rescales old volumes and swaps lingua for language when the creator version is below "1".
 * Setters write element text and raise XMLChanged unless disableEvents is set during Load. Lookup
 * failures become BTException with localized read or write texts, and any Load failure becomes
 * projectLoadError. UpdateHomepageParamsNode derives param1 from the mode, and isValid holds a "1"
 * or "0" flag.
 */
using System;
using System.Text;
using System.Xml;
using System.Data;
using System.Windows.Forms;

using calravia.common.Exceptions;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor.Managers
{
    /// <summary>
    /// Classed used to handle the GUI.xml project i/o and validation
    /// </summary>
    public class XMLManager
    {
        /// <summary>
        /// Speaker scale of old-format files. The span 210 - 60 = 150 is the divisor in
        /// ConvertSpeakerValue, and the minimum 60 is the offset.
        /// </summary>
        public const int SpeakerMinVolume = 60;
        /// <summary>
        /// Within this class only SpeakerMinVolume is read. The span reaches ConvertSpeakerValue as
        /// the literal 150, so changing this maximum alone does not change the conversion, while
        /// changing the minimum shifts the offset but leaves the divisor at 150.
        /// </summary>
        public const int SpeakerMaxVolume = 210;
        
        /// <summary>
        /// Microphone scale of old-format files. MicMaxVolume (255) is the divisor in
        /// ConvertMicValue.
        /// </summary>
        public const int MicMinVolume = 0;
        /// <summary>
        /// ConvertMicValue subtracts no minimum, so it treats the old scale as starting at 0.
        /// Giving MicMinVolume another value would not shift converted results, while changing
        /// MicMaxVolume changes the divisor directly, for example 127 would map an old 127 to 100
        /// instead of 49.
        /// </summary>
        public const int MicMaxVolume = 255;

        /// <summary>
        /// The instance keeps a single document. Load refills it, and every getter and setter works
        /// on it. Assigning XmlDoc swaps in another document without changing disableEvents.
        /// </summary>
        XmlDocument _xmlDoc = new XmlDocument();

        /// <summary>
        /// This is true only while Load runs. Setters raise XMLChanged only when it is false.
        /// </summary>
        private bool disableEvents = false;

        /// <summary>
        /// Get/set XmlDocument object
        /// </summary>
        internal XmlDocument XmlDoc
        {
            // Returns the live document rather than a copy. Edits a caller makes through it go
            // straight into the data every getter reads, but they bypass the setters and so raise
            // no XMLChanged.
            get { return _xmlDoc; }
            // A document assigned here skips the maxContacts defaulting and the version conversion
            // that Load applies, so its maxContacts may stay empty and an old file keeps its old
            // volume scale and lingua element.
            set { _xmlDoc = value; }
        }


        #region XMLChanged Event
        /// <summary>
        /// Raised after a setter has written its value, but never during Load. SetPrjValidity never
        /// raises it.
        /// </summary>
        public event XMLChangedEventHandler XMLChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Depends only on its argument and never touches the document. Load applies it once to the
        /// stored speaker volume of a file whose creator version is below 1.
        /// </summary>
        public static int ConvertSpeakerValue(int oldVal)
        {
            // Rescales an old speaker value from the 60..210 scale to 0..100; 150 is
            // SpeakerMaxVolume minus SpeakerMinVolume. Integer division truncates toward zero: 135
            // gives 75*100/150 = 50, 210 gives 100, 61 and 59 both give 0, and 58 or less gives a
            // negative number that is passed on as is.
            int oldValProcessed = (oldVal - XMLManager.SpeakerMinVolume) * 100 / 150;

            // FindInRange gets the 0..100 value together with SpeakerRange, and its result is what
            // gets stored in the converted file.
            int convertedVal = BTUtil.FindInRange(AppAttributes.SpeakerRange, oldValProcessed);
                
            return convertedVal;
        }

        /// <summary>
        /// Static partner of ConvertSpeakerValue for the microphone, reading no document state.
        /// Load applies it once to the stored microphone volume of a file whose creator version is
        /// below 1. Negative input truncates toward zero in the division, so -2 gives -200/255 = 0
        /// and -3 gives -300/255 = -1 before FindInRange sees it.
        /// </summary>
        public static int ConvertMicValue(int oldVal)
        {
            // Rescales an old microphone value from 0..255 to 0..100, truncating: 128 gives
            // 12800/255 = 50, 255 gives 100, 2 gives 0. Inputs above 255 give results above 100.
            int oldValProcessed = (oldVal * 100) / XMLManager.MicMaxVolume;

            // FindInRange gets the 0..100 value together with MicRange, and its result is what
            // gets stored in the converted file.
            int convertedVal = BTUtil.FindInRange(AppAttributes.MicRange, oldValProcessed);

            // The caller gets an int, and Load turns it into the decimal text that SetMicrophone
            // stores.
            return convertedVal;
            
        }

        /// <summary>
        /// Load dou doc property form an XML
        /// </summary>
        /// <param name="xml"></param>
        public void Load(string xml, out bool modified)
        {
            // Loads the file without converting old volume or language values.
            Load(xml, false, out modified);
        }

        /// <summary>
        /// modified comes back true when loading changed the document in memory, either by
        /// defaulting maxContacts or by converting an old version. Nothing is written to disk here.
        /// </summary>
        internal void Load(string xml, bool convertToLastVersion, out bool modified)
        {
            // The setters called during loading (SetMaxContacts, SetSpeaker, SetMicrophone) check
            // this flag, so changes made by the load itself raise no XMLChanged. The finally block
            // clears it again even when loading fails.
            disableEvents = true;
            // C# requires an out parameter to be assigned before the method can return, and
            // setting it first means a file that needs neither defaulting nor conversion comes
            // back with false.
            modified = false;

            // One try covers parsing, defaulting and conversion together, so the caller cannot
            // tell from the exception which step failed. Only failures inside the getters and
            // setters are logged before they reach the catch below, while a parse error from
            // LoadXml is not logged here at all.
            try
            {
                // LoadXml replaces the whole content of the existing document, so every read below
                // refers to the new file.
                _xmlDoc.LoadXml(xml);

                // The maxContacts element must exist, because a missing one throws and becomes
                // error 2001. Only an empty value is defaulted to "1", and that also marks the
                // document as modified.
                if (String.IsNullOrEmpty(GetMaxContacts()))
                {
                    // This runs while disableEvents is true, so the write raises no XMLChanged and
                    // the caller learns of it only through modified. For example, an empty
                    // maxContacts element ends up holding "1" and modified is true even when no
                    // conversion is asked for.
                    SetMaxContacts("1");
                    modified = true;
                }

                // Only the internal overload can request conversion. The public Load always passes
                // false.
                if (convertToLastVersion)
                {
                    // The version comes from creator_sw of the file just loaded. Load itself never
                    // rewrites ver_sw, so after a conversion the document still holds the old
                    // version text, and the only sign that anything changed is the modified flag.
                    string oldVer = GetCreatorVer();

                    // Only files whose creator version compares lower than "1" at full precision
                    // are converted. The rescaling is not idempotent, so a value already on the
                    // new scale would be rescaled a second time.
                    if (VersionsHelper.CompareVersions(oldVer, "1", VersionsHelper.PrecisionRequired.Full) == VersionsHelper.CheckResult.Lower)
                    {
                        // Both reads go through the normal getters, so a missing audio_settings or
                        // volume element throws a BTException here, which the catch below replaces
                        // with error 2001.
                        string oldSpeaker = GetSpeaker();
                        string oldMic = GetMicrophone(); 

                        // Both volumes must be integer text. int.Parse throws on empty or
                        // non-numeric content and the load fails with error 2001. Both are parsed
                        // before either is written, so a bad microphone value leaves the speaker
                        // value unchanged.
                        int realOldSpeaker = ConvertSpeakerValue(int.Parse(oldSpeaker));
                        // Worked example: an old file holding speaker 135 and microphone 128 hands
                        // 50 and 50 to FindInRange, because (135 - 60) * 100 / 150 = 50 and 128 *
                        // 100 / 255 = 50 after truncation.
                        int realOldMic = ConvertMicValue(int.Parse(oldMic));

                        // The converted values are written back as decimal text and replace the
                        // old-scale numbers.
                        SetSpeaker(realOldSpeaker.ToString());
                        // Like SetMaxContacts, these two writes run with events disabled. The
                        // microphone is written after the speaker, so if this write fails the
                        // speaker value in memory is already rescaled while the load still ends
                        // with error 2001.
                        SetMicrophone(realOldMic.ToString());
                        modified = true;

                        //let's add Language info
                        XmlNode langNode = _xmlDoc.SelectSingleNode("//setup/generale/lingua");

                        // A file without a lingua element also ends up without a language element.
                        // GetLanguage will then throw a read error for it.
                        if (langNode != null)
                        {
                            // The path here uses single slashes, so lingua is found only when
                            // generale is a direct child of setup and lingua a direct child of
                            // generale, whereas GetLanguage accepts generale at any depth. The
                            // second lookup uses the same path and returns the same element held
                            // in langNode, because nothing between the two lookups changes the
                            // generale structure.
                            string num = _xmlDoc.SelectSingleNode("//setup/generale/lingua").InnerText;
                            // Any exception PrpLanguage raises for the stored code ends the load
                            // through the catch below as error 2001, with the speaker and
                            // microphone values already rescaled in memory.
                            string strLang = PrpLanguage.NumericLanguageToStringValue(num);

                            // The new element must be named "language" with no namespace, because
                            // GetLanguage and SetLanguage look it up by that name under generale.
                            // Its text is the string form that PrpLanguage derives from the stored
                            // numeric code.
                            XmlNode newLangNode = _xmlDoc.CreateNode(XmlNodeType.Element, "language", "");
                            // Setting InnerText on an element replaces its content with a single
                            // text node, so characters such as < or & in the converted value are
                            // escaped when the document is written out rather than read as markup.
                            newLangNode.InnerText = strLang;

                            // ReplaceChild puts the new element in lingua's position under the
                            // same parent and removes lingua, so the numeric code no longer
                            // appears in the document.
                            langNode.ParentNode.ReplaceChild(newLangNode, langNode);

                            modified = true;
                        }

                        modified = true;    //force modified to get it save with new version
                    }
                }
            }
            catch (Exception)
            {
                // Every failure while loading is reported as BTException 2001 without the inner
                // exception. That covers malformed XML, missing nodes, a missing creator version
                // and non-numeric volumes.
                throw new BTException((int)ErrorCodes.projectLoadError);
            }
            finally 
            {
                // Because finally runs on both the normal and the throwing path, events are
                // enabled again after a failed load too. The document is not rolled back, so steps
                // that finished before the failure, such as a defaulted maxContacts or rescaled
                // volumes, stay in memory.
                disableEvents = false;
            }
        }

        #endregion

        //*******************

        /// <summary>
        /// Get external unit name from configuration STRING
        /// </summary>
        /// <returns></returns>
        internal string GetName()
        {
            // All the getters share this pattern. "//" matches at any depth, and when several
            // elements match, the first in document order is used. A missing parent or child
            // raises NullReferenceException, which is logged and rethrown as BTException with the
            // localized read-error text.
            try
            {
                // The child name passed to SelectSingleNode on the parent is a relative path, so
                // nome must be a direct child of the generale that was found; a nome nested one
                // level deeper is not matched and raises the read error.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale");
                return rootNode.SelectSingleNode("nome").InnerText;
            }
            catch (Exception e)
            {
                // The original exception is only logged. The BTException carries the localized
                // text without an inner exception, so callers see the same message whichever node
                // was missing.
                GenericUtility.LogException("[XMLManager][GetName]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        internal void SetName(string strName)
        {
            // The setters use the same path as their getter, so the value written here is the one
            // read back. The text is stored exactly as given, with no format or range check. When
            // a node is missing nothing is written, no event is raised, and the error is rethrown
            // with the write-error text.
            try {
                // The parent lookup is repeated on every call rather than cached, so each setter
                // works on whatever document Load or the XmlDoc property last installed.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale");
                // The value goes into the document in memory only; nothing in this class writes
                // the document to disk.
                rootNode.SelectSingleNode("nome").InnerText = strName;

                // XMLChanged is invoked with no arguments only after the new text is in place, so
                // a handler that reads the value back through the getter sees the updated value.
                if (! disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetName]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Sw Name -------------
        public void SetSwName(string strName)
        {
            try {           
                // Writes the name child of the first creator_sw element in the document, the same
                // element whose ver_sw SetVer writes and GetCreatorVer reads.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//creator_sw");
                rootNode.SelectSingleNode("name").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetSwName]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Sw Ver -------------
        public void SetVer(string strVer)
        {
            // The version is logged before the write, so it shows up in the log even when the
            // creator_sw node is missing.
            GenericUtility.Log("[XMLManager][SetVer] setting sw ver={0}", strVer);
            try {           
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//creator_sw");
                // For a document with one creator_sw holding ver_sw as a direct child,
                // GetCreatorVer returns this value right after the call. GetCreatorVer also
                // accepts ver_sw at deeper levels below creator_sw, which this setter does not
                // reach.
                rootNode.SelectSingleNode("ver_sw").InnerText = strVer;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetVer]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Creator Sw ver -------------
        public string GetCreatorVer()
        {
            // This getter has no catch. A missing creator_sw or ver_sw node throws
            // NullReferenceException straight to the caller, and inside Load that becomes error
            // 2001.
            return _xmlDoc.SelectSingleNode("//creator_sw//ver_sw").InnerText;          
        }

        //Fuso Orario -------------
        public string GetFuso()
        {
            // fuso is returned exactly as stored; nothing here checks it against any list of time
            // zones or converts it to another form.
            try
            {
                // fuso, master and dateformat are all read from the first clock element below
                // generale, and their setters use the same path.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
                return rootNode.SelectSingleNode("fuso").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetFuso]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetFuso(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
           
                // Only the first clock element is written, so a second clock elsewhere below
                // generale keeps its old fuso, and the getter keeps reading the first one.
                rootNode.SelectSingleNode("fuso").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetFuso]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Master -------------
        public string GetMaster()
        {
            try
            {
                // master shares the clock element with fuso and dateformat, so a file without
                // clock fails all three getters with the same read error.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
                return rootNode.SelectSingleNode("master").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetMaster]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetMaster(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
            
                rootNode.SelectSingleNode("master").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetMaster]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Date Format -------------
        public string GetDateFormat()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
                // The format text is returned unchanged; nothing in this class parses dates with
                // it or applies it.
                return rootNode.SelectSingleNode("dateformat").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetDateFormat]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetDateFormat(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale//clock");
                rootNode.SelectSingleNode("dateformat").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetDateFormat]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //pwd_open -------------
        public string GetOpenPassword()
        {
            try
            {
                // Reads through the XmlDoc property rather than the field. Both return the same
                // document, so a document assigned through XmlDoc is the one read here.
                XmlNode rootNode = XmlDoc.SelectSingleNode("//setup//sicurezza");
                return rootNode.SelectSingleNode("pwd_open").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOpenPassword]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetOpenPassword(string strName)
        {
            try {
                XmlNode rootNode = XmlDoc.SelectSingleNode("//setup//sicurezza");
                // The text is written as given, with no transformation or length check, so the
                // document holds exactly what the caller passes, including an empty string.
                rootNode.SelectSingleNode("pwd_open").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOpenPassword]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //Language -------------
        public string GetLanguage()
        {
            try
            {
                // The language element exists only in files that already carry it or in old files
                // converted by the internal Load from lingua. The public Load passes false and
                // never creates it, so an old file opened that way makes this getter throw.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale");
                return rootNode.SelectSingleNode("language").InnerText;               
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetLanguage]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetLanguage(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//generale");          
                // This setter does not create the element either. On a document that still holds
                // lingua instead of language, the child lookup returns null and the call ends with
                // the write error, leaving the document unchanged.
                rootNode.SelectSingleNode("language").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetLanguage]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }


        //*******************
        //*** Ethernet Settings
        public string GetEthMode()
        {
            try
            {
                // mode, addressip, netmask and router are all read from the first lan element
                // below ethernet, and their setters use the same path, so a document without lan
                // fails every one of them.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                return rootNode.SelectSingleNode("mode").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetEthMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetEthMode(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                // This mode under lan is a different element from the mode under call_param that
                // GetMode, SetMode and UpdateHomepageParamsNode use; changing one does not affect
                // the other.
                rootNode.SelectSingleNode("mode").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetEthMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }


        public string GetEthIPAddress()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                return rootNode.SelectSingleNode("addressip").InnerText; 
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetEthIPAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }             
        }

        public void SetEthIPAddress(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                // No address syntax is checked, so any text, including an empty string or an
                // unparsable address, is stored and later returned as is by GetEthIPAddress.
                rootNode.SelectSingleNode("addressip").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetEthIPAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Ethernet Mask
        public string GetEthMask()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                return rootNode.SelectSingleNode("netmask").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetEthMask]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }            
        }

        public void SetEthMask(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                // Like the address, the mask is stored as free text, and nothing here checks that
                // it fits the address written through SetEthIPAddress.
                rootNode.SelectSingleNode("netmask").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetEthMask]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Ethernet Router
        public string GetEthIPRouter()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                return rootNode.SelectSingleNode("router").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetEthIPRouter]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }              
        }

        public void SetEthIPRouter(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//ethernet//lan");
                // The router text is stored independently of address and mask, with no check that
                // it lies in the same network.
                rootNode.SelectSingleNode("router").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetEthIPRouter]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }
      
        //*******************
        //*** SCS Settings
        public string GetConfType()
        {
            try
            {
                // conf_type has only a getter in this class, so its value is whatever the loaded
                // file holds or what a caller edits through the XmlDoc property.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//setup//scs//coordinate_scs");
                return rootNode.SelectSingleNode("conf_type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetConfType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }              
        }


        //*******************
        //*** IP Devices
        public string GetEUAddress()
        {
            try
            {
                // eu, offset_eu and offset_iu_callout share the first devices element below
                // ip_data. ip_data is searched at any depth, not only below setup or pe_param.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                return rootNode.SelectSingleNode("eu").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetEUAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetEUAddress(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                rootNode.SelectSingleNode("eu").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetEUAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        public string GetOffsetAddress()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                return rootNode.SelectSingleNode("offset_eu").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOffsetAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetOffsetAddress(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                // The offset is stored as text; no arithmetic with the eu address is done in this
                // class.
                rootNode.SelectSingleNode("offset_eu").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOffsetAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        public string GetOffsetIUAddress()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                return rootNode.SelectSingleNode("offset_iu_callout").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOffsetIUAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetOffsetIUAddress(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//devices");
                // offset_iu_callout is a separate child from offset_eu, so writing one offset
                // leaves the other unchanged.
                rootNode.SelectSingleNode("offset_iu_callout").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOffsetIUAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** CDP Settings
        public string GetCdpAddress()
        {
            try
            {
                // Only the first device1 below sbs is read and written by this pair; other
                // children of sbs are not reached.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//sbs//device1");
                return rootNode.SelectSingleNode("sys_addr").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetCdpAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetCdpAddress(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//ip_data//sbs//device1");
                rootNode.SelectSingleNode("sys_addr").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetCdpAddress]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Direct Call
        public string GetDirectCall()
        {
            try
            {
                // Many per-call values (direct_call, insert_type, insert_type_locked, msg_type,
                // ring_tone, LocalRecallTime, tone_type, mode and com_mode) live under call_param,
                // and each lookup starts again from the first call_param in the document.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                return rootNode.SelectSingleNode("direct_call").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetDirectCall]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetDirectCall(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                rootNode.SelectSingleNode("direct_call").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetDirectCall]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Insert Type
        public string GetInsertType()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // insert_type and insert_type_locked are separate child elements, so writing one
                // through its setter leaves the other unchanged.
                return rootNode.SelectSingleNode("insert_type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetInsertType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetInsertType(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                rootNode.SelectSingleNode("insert_type").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetInsertType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        public string GetInsertTypeLocked()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                return rootNode.SelectSingleNode("insert_type_locked").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetInsertType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetInsertTypeLocked(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // The locked flag is stored as free text like the other values; nothing here ties
                // it to what SetInsertType may write.
                rootNode.SelectSingleNode("insert_type_locked").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetInsertType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** MsgType
        public string GetMsgType()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // msg_type is returned as stored; any mapping of its text to a message kind
                // happens outside this class.
                return rootNode.SelectSingleNode("msg_type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetMsgType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetMsgType(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                rootNode.SelectSingleNode("msg_type").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetMsgType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** RingTone
        public string GetRingTone()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                return rootNode.SelectSingleNode("ring_tone").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetRingTone]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetRingTone(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // ring_tone text is written without a check against any list of tones.
                rootNode.SelectSingleNode("ring_tone").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetRingTone]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        /// <summary>
        /// XPath element names are case sensitive, so the child must be spelled LocalRecallTime
        /// exactly as here; a lowercase localrecalltime in the file is not found and raises the
        /// write error.
        /// </summary>
        internal void SetLocalRecallTime(string p)
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                rootNode.SelectSingleNode("LocalRecallTime").InnerText = p;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetLocalRecallTime]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }


        internal string GetLocalRecallTime()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // Uses the same case-sensitive child name as SetLocalRecallTime, so a value
                // written there is the one read back here.
                return rootNode.SelectSingleNode("LocalRecallTime").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetLocalRecallTime]", e);
                // Unlike most getters, the message is built from the xmlReadErrorWithDesc resource
                // and carries the stack trace.
                throw new BTException(GenericUtility.RM.GetString("xmlReadErrorWithDesc", e.StackTrace));
            }
        }

        internal void SetToneType(string p)
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // tone_type is a separate child from ring_tone, so the two values are set
                // independently.
                rootNode.SelectSingleNode("tone_type").InnerText = p;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetToneType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }


        internal string GetToneType()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                return rootNode.SelectSingleNode("tone_type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetToneType]", e);
                // The message carries the stack trace through xmlReadErrorWithDesc.
                throw new BTException(GenericUtility.RM.GetString("xmlReadErrorWithDesc", e.StackTrace));
            }
        }

        //*******************
        //*** Timeout
        public string GetTimeout()
        {
            try
            {
                // timeout sits under screensaver, one level below display_settings, whereas
                // brightness and contrast are looked up in display_settings itself, so a file
                // without screensaver fails only the timeout pair.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings//screensaver");
                return rootNode.SelectSingleNode("timeout").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetTimeout]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetTimeout(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings//screensaver");
                rootNode.SelectSingleNode("timeout").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetTimeout]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Brightness
        public string GetBrightness()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings");
                // No numeric conversion happens here; brightness comes back as the element's text,
                // for example "" when the element is empty.
                return rootNode.SelectSingleNode("brightness").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetBrightness]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }            
        }

        public void SetBrightness(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings");
                rootNode.SelectSingleNode("brightness").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetBrightness]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Contrast
        

        public string GetContrast()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings");
                // contrast shares display_settings with brightness, so both use the first
                // display_settings below pe_param.
                return rootNode.SelectSingleNode("contrast").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetContrast]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetContrast(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//display_settings");
                rootNode.SelectSingleNode("contrast").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetContrast]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** speaker
        public string GetSpeaker()
        {
            try
            {
                // After a converted Load this holds the FindInRange result as text. Files loaded
                // without conversion keep whatever scale they were written with, so the same
                // number can mean different levels depending on how the file was opened.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//audio_settings");
                return rootNode.SelectSingleNode("volume_speaker").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetSpeaker]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetSpeaker(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//audio_settings");
                // Load calls this with events disabled, so the rescaled value is written without
                // XMLChanged, while a call from outside Load raises it.
                rootNode.SelectSingleNode("volume_speaker").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetSpeaker]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Microphone
        public string GetMicrophone()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//audio_settings");
                return rootNode.SelectSingleNode("volume_mic").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetMicrophone]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetMicrophone(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//audio_settings");
                // During a converted Load this receives ConvertMicValue's result as decimal text,
                // replacing the old 0..255 number.
                rootNode.SelectSingleNode("volume_mic").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetMicrophone]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** LightPoint
        public string GetLightPoint()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//light_settings");
                // light_addr is returned as stored; no address format is checked.
                return rootNode.SelectSingleNode("light_addr").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetLightPoint]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetLightPoint(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//light_settings");
                rootNode.SelectSingleNode("light_addr").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetLightPoint]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }


        //*******************
        //*** Administrator
        public string GetAdministrator()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//password");
                // The administrator value is stored and returned as plain element text, like every
                // other value in this class.
                return rootNode.SelectSingleNode("administrator").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetAdministrator]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetAdministrator(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//password");
                rootNode.SelectSingleNode("administrator").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetAdministrator]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** OpenDoor
        public string GetOpenDoor()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//password");
                // open_door shares the password element with administrator, so both use the first
                // password element below pe_param.
                return rootNode.SelectSingleNode("open_door").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOpenDoor]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetOpenDoor(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//password");
                rootNode.SelectSingleNode("open_door").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOpenDoor]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //<homepage>
        public string GetTemplate()
        {
            try
            {
                // type is a child of homepage, the same element that holds param1 to param4 and
                // that UpdateHomepageParamsNode rewrites.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                return rootNode.SelectSingleNode("type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetTemplate]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetTemplate(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                // Changing the template does not recompute param1; UpdateHomepageParamsNode has to
                // run for that.
                rootNode.SelectSingleNode("type").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetTemplate]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** HP Param 1
        public string GetParam1()
        {
            try
            {
                // This getter needs homepage to be a direct child of gui_pe, while SetParam1 finds
                // it at any depth below gui_pe.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe/homepage");
                return rootNode.SelectSingleNode("param1").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetParam1]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetParam1(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                // A value written here is replaced the next time UpdateHomepageParamsNode runs,
                // since that method overwrites param1 in the same homepage element.
                rootNode.SelectSingleNode("param1").InnerText = strName;

                if (!disableEvents && !disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetParam1]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** HP Param 2
        public string GetParam2()
        {
            try
            {
                // param2 to param4 are only ever written by their own setters;
                // UpdateHomepageParamsNode leaves them as they are.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                return rootNode.SelectSingleNode("param2").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetParam2]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetParam2(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                rootNode.SelectSingleNode("param2").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetParam2]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** HP Param 3
        public string GetParam3()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                return rootNode.SelectSingleNode("param3").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetParam3]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetParam3(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                rootNode.SelectSingleNode("param3").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetParam3]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** HP Param 4
        public string GetParam4()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                return rootNode.SelectSingleNode("param4").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetParam4]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetParam4(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                rootNode.SelectSingleNode("param4").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetParam4]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        /// <summary>
        /// Recomputes the default homepage param1 from the mode and the application database. Like
        /// the setters, it raises XMLChanged outside Load.
        /// </summary>
        public void UpdateHomepageParamsNode()
        {
            try
            {
                // homepage is looked up first, but a missing homepage only shows up at the final
                // write, after GetMode and the database lookup have already run.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//gui_pe//homepage");
                // param1 is rebuilt from resources and the current mode. It becomes the generic
                // default, or hpDefaultParam1 for mode "0", or for mode "0" with the application
                // database present, a text built from the first member name in pemono.db in the
                // appDB folder. param2 to param4 are left as they are.
                string param1 = GenericUtility.RM.GetString("hpDefaultParam");
                // The comparison is on the exact text "0", so any other text, including "00", gets
                // the generic default. A missing mode element throws, and the catch below reports
                // it as a write error.
                if (GetMode() == "0")
                {
                    // For mode "0" without the application database, param1 keeps this resource
                    // text.
                    param1 = GenericUtility.RM.GetString("hpDefaultParam1");
                    // IsAppDBPresent decides whether the database lookup runs at all, so
                    // GetFirstMemberName is not called when it reports false.
                    if (AppController.IsAppDBPresent())
                    {
                        // The first member name from pemono.db in the appDB folder is passed as a
                        // format argument to the hpDefaultParam1DB resource. Any exception from
                        // the folder or database lookup is reported by the catch below as a write
                        // error, and param1 keeps its old text.
                        param1 = GenericUtility.RM.GetString("hpDefaultParam1DB", calravia.AddressBook.AddressBookLauncher.GetFirstMemberName(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db"));
                    }
                }
                // Writing param1 replaces any value set through SetParam1; for example, with mode
                // "1" the element always ends holding the hpDefaultParam text.
                rootNode.SelectSingleNode("param1").InnerText = param1;
            
                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetParam1]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Size
        public string GetSize()
        {
            try
            {
                // size, order_type, order_by and maxContacts all come from the first contacts
                // element below pe_param.
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                return rootNode.SelectSingleNode("size").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetSize]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetSize(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                // size shares the contacts element with order_type, order_by and maxContacts, so
                // all four are read and written at the same place.
                rootNode.SelectSingleNode("size").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetSize]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Order type
        public string GetOrderType()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                return rootNode.SelectSingleNode("order_type").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOrderType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetOrderType(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                // The order type is stored as free text, with no check against any list of allowed
                // types.
                rootNode.SelectSingleNode("order_type").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOrderType]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Order by
        public string GetOrderBy()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                return rootNode.SelectSingleNode("order_by").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetOrderBy]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        public void SetOrderBy(string strName)
        {
            try {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                // order_by is set independently of order_type; nothing here keeps the two
                // consistent.
                rootNode.SelectSingleNode("order_by").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetOrderBy]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** MaxContacts
        internal string GetMaxContacts()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                // Load reads this before any conversion, and an empty value is replaced by "1"
                // there.
                return rootNode.SelectSingleNode("maxContacts").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetMaxContacts]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        internal void SetMaxContacts(string strName)
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//contacts");
                // Load calls this with "1" when the stored value is empty. Outside Load it is an
                // ordinary setter that accepts any text, so writing "" here would be turned into
                // "1" by the next Load, which then also reports modified.
                rootNode.SelectSingleNode("maxContacts").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetMaxContacts]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** Mode
        internal string GetMode()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // UpdateHomepageParamsNode compares this text with "0" exactly, so leading or
                // trailing whitespace in the element makes it count as another mode.
                return rootNode.SelectSingleNode("mode").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        internal void SetMode(string strName)
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // Changing the mode does not touch param1. UpdateHomepageParamsNode has to run for
                // the homepage default to follow the new mode.
                rootNode.SelectSingleNode("mode").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        //*******************
        //*** com_Mode
        internal string GetComMode()
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                // com_mode and mode are separate children of call_param, and
                // UpdateHomepageParamsNode looks only at mode.
                return rootNode.SelectSingleNode("com_mode").InnerText;
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][GetComMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlReadError"));
            }
        }

        internal void SetComMode(string strName)
        {
            try
            {
                XmlNode rootNode = _xmlDoc.SelectSingleNode("//pe_param//call_param");
                rootNode.SelectSingleNode("com_mode").InnerText = strName;

                if (!disableEvents)
                    XMLChanged();
            }
            catch (Exception e)
            {
                GenericUtility.LogException("[XMLManager][SetComMode]", e);
                throw new BTException(GenericUtility.RM.GetString("xmlWriteError"));
            }
        }

        /// <summary>
        /// The path is relative to the document node, so the root element must be named
        /// configuratore. Only the exact text "1" counts as valid, and any other text, including
        /// "true", reads as false. A missing node throws NullReferenceException without being
        /// wrapped.
        /// </summary>
        internal bool GetPrjValidity()
        {
            // Unlike the other getters this has no catch, so a missing isValid reaches the caller
            // as NullReferenceException rather than as a BTException.
            return (_xmlDoc.SelectSingleNode("configuratore/isValid").InnerText == "1");
        }

        /// <summary>
        /// Load never reads or writes isValid, so the flag keeps whatever value the file carried
        /// until this is called.
        /// </summary>
        internal void SetPrjValidity(bool validity)
        {
            // Writes "1" or "0", the only values GetPrjValidity tells apart. No XMLChanged is
            // raised even outside Load, and a missing node throws without being wrapped.
            _xmlDoc.SelectSingleNode("configuratore/isValid").InnerText = (validity ? "1" : "0");
        } 
    }
}
