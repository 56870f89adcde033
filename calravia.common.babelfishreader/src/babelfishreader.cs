using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;

using calravia.common.Logging;
using calravia.common.Exceptions;
using calravia.common.ResManager;
using calravia.common.utils;

using calravia.common.babelfishreader.parse;
using calravia.common.babelfishreader.core;
using calravia.common.babelfishreader.util;

namespace calravia.common.babelfishreader.core
{
    /// <summary>
    /// calravia.common.babelfishreader.core class
    /// The class implements the Babel Fish Reader API.
    /// It allows the extraction of information like : rooms, groups, objects from an xml installation file
    /// </summary>
    public class babelfishreader
    {
        /// <summary>
        /// Logger
        /// </summary>
        private Logger BFLog;

        /// <summary>
        /// Installation project type 1
        /// </summary>
        private MyHomeType1 mhpApp;
        /// <summary>
        /// Installation project type 2
        /// </summary>
        private MyHomeType2 mhpMon;

        /// <summary>
        /// Graph representation of the interchange MH
        /// </summary>
        private GraphBus busGraph;

        /// <summary>
        /// Structure containing the set of rules to execute at runtime (filters) to extract the required information from the Interchange MH
        /// </summary>
        private ObjectFilters objFilters;

        /// <summary>
        /// Local path where to store the xml structure extracted from the Interchange MH
        /// </summary>
        private string tempPath;

        /// <summary>
        /// Language manager
        /// </summary>
        private string language;

        /// <summary>
        ///  Name of the application invoking the babelfish api
        /// </summary>
        internal const string productName = "BabelFishReaderCore";

        /// <summary>
        /// Keyobject of the Interface 74 - framing interface
        /// </summary>
        internal const string Interface74KeyObject = "74";

        /// <summary>
        /// Keyobject of the Interface 75 - linking interface
        /// </summary>
        internal const string Interface75KeyObject = "75";

        /// <summary>
        /// Keyobject of the Interface 76 - linking interface
        /// </summary>
        internal const string Interface76KeyObject = "76";

        /// <summary>
        /// Keyobject of the MH500 object - thermoregulation master
        /// </summary>
        internal const string MH500KeyObject = "127";

        /// <summary>
        /// Default password for the Interchange MH archive
        /// </summary>
        private const string defaultZipPassword = "<ZIP_PASSWORD>";

        /// <summary>
        /// Filename structure for the Interchange MH archives level 2
        /// </summary>
        internal const string Level2FileSuffix = @"_L2.XML";

        /// <summary>
        /// Filename structure for the Interchange MH archives level 3
        /// </summary>
        internal const string Level3FileSuffix = @"_L3.XML";

        #region constructor

        /// <summary>
        /// calravia.common.babelfishreader.core constructor
        /// </summary>
        /// <param name="babelFishTempPath">local path where to store the xml structure extracted from the Interchange MH</param>
        /// <param name="lang">language to be applied for the error messages</param>
        public babelfishreader(string babelFishTempPath, string lang)
        {
            // lang must not be null, because Trim would throw before any check.
            language = lang.Trim();
            // init resource manager
            babelfishutil.RM = LanguageManager.InitLanguage(language, Assembly.GetExecutingAssembly());

            // init private members
            mhpApp = null;
            busGraph = null;

            // Without a log path, the default logger is used.
            BFLog = new Logger();

            // init objectFilters... nullable/empty to save all configuration
            objFilters = new ObjectFilters();

            // A path made only of whitespace counts as empty and is rejected.
            if (babelFishTempPath.Trim().Equals(string.Empty))
            {

                throw new BTException(babelfishutil.RM.GetString("babelfishreader.core.prop.invalidTmpPath"));
            }
            else
            {
                tempPath = babelFishTempPath.Trim();
            }
        }

        /// <summary>
        /// calravia.common.babelfishreader.core constructor
        /// </summary>
        /// <param name="babelFishReaderLogPath">Path where to write the application log (appreader.log)</param>
        /// <param name="logLevel">Log level - 1 : Debug ; 2: Error ; 3: Warning ; 4: Information</param>
        /// <param name="babelFishTempPath">local path where to store the xml structure extracted from the Interchange MH</param>
        /// <param name="lang">language to be applied for the error messages</param>
        public babelfishreader(string babelFishReaderLogPath, int logLevel, string babelFishTempPath, string lang)
        {
            language = lang.Trim();
            // init resource manager
            babelfishutil.RM = LanguageManager.InitLanguage(language, Assembly.GetExecutingAssembly());

			// init private members
            mhpApp = null;
            busGraph = null;
			
            // An empty or whitespace log path is rejected before the logger is created.
            if (babelFishReaderLogPath.Trim().Equals(string.Empty))
            {

                throw new BTException(babelfishutil.RM.GetString("babelfishreader.core.prop.invalidLogFile"));
            }
            else
            {
                // init the logger
                BFLog = new Logger(babelFishReaderLogPath, "babelfishreader", logLevel);
            }

            // init objectFilters... nullable/empty to save all configuration
            objFilters = new ObjectFilters();

            if (babelFishTempPath.Trim().Equals(string.Empty))
            {

                throw new BTException(babelfishutil.RM.GetString("babelfishreader.core.prop.invalidTmpPath"));
            }
            else
            {
                tempPath = babelFishTempPath.Trim();
            }
        }

        #endregion

        #region public accessory methods
        /// <summary>
        /// Type 1 Installation project representation 
        /// </summary>
        public MyHomeType1 MhpApp
        {
            get { return mhpApp; }
        }

        /// <summary>
        /// Type 2 Installation project representation 
        /// </summary>
        public MyHomeType2 MhpMon
        {
            get { return mhpMon; }
        }

        /// <summary>
        ///  Language manager
        /// </summary>
        public string Language
        {
            get { return this.language; }
            set { this.language = value; }
        }

        #endregion

        #region public methods

        /// <summary>
        /// The method loads an Interchange MH in the babelfish data structures
        /// </summary>
        /// <param name="interchangeMHZPath">Local path of the Interchange MH</param>
        public void LoadInterchangeMHZ(string interchangeMHZPath)
        {
            // The file must exist before anything in tempPath is touched. A missing archive leaves
            // the previous extraction in place and throws code 1.
            if (File.Exists(interchangeMHZPath))
            {
                try
                {
                    string[] xmlFiles;

                    // get the files
                    xmlFiles = GetXMLFiles(interchangeMHZPath);

                    // Support structures are built only after the configuration has loaded.
                    if (xmlFiles != null)
                    {
                        // parse the configuration
                        LoadXMLConfiguration(xmlFiles);

                        // set the babelfish support structures
                        SetSupportStructures();
                    }

                }
                catch (BTException e)
                {
                    // BTExceptions keep their code. Any other exception is logged and becomes code
                    // 2.
                    throw e;
                }
                catch (Exception e)
                {
                    BFLog.LogException("[babelfishreader][LoadInterchangeMHZ]", e);
                    // Unexpected errors during the load are reported as an XML parsing error.
                    throw new BTException(2, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError"));
                }
            }
            else
            {
                BFLog.Log("[babelfishreader][LoadInterchangeMHZ]", "File not exists: {0}", interchangeMHZPath);
                throw new BTException(1, babelfishutil.RM.GetString("babelfishreader.core.general.fileNotExists"));
            }
        }

        /// <summary>
        /// The method updates the value of the filter on objectes (groups, rooms, bus, systems) that will be navigated by the babelfish api
        /// </summary>
        /// <param name="FilterXml"></param>
        /// <param name="isFileName"></param>
        public void SetFilter(string FilterXml, bool isFileName)
        {
            // remove current filters
            objFilters.RemoveFilter();

            // When isFileName is true, FilterXml is treated as a path to a file. When it is false,
            // it is treated as XML text.
            objFilters.CreateFilter(FilterXml, isFileName);
        }

        /// <summary>
        /// The method updates the value of the filter on objectes (groups, rooms, bus, systems) that will be navigated by the babelfish api
        /// </summary>
        /// <param name="FilterXml"></param>
        public void SetFilter(string FilterXml)
        {
            // default for isFileName
            SetFilter(FilterXml, true);
        }

        /// <summary>
        /// The method clears the filter on objectes (groups, rooms, bus, systems) that will be navigated by the babelfish api
        /// </summary>
        private void ClearFilter()
        {
            objFilters.RemoveFilter();
        }

        /// <summary>
        /// The mthod checks if an installation has been loaded in the babelfish data structures
        /// </summary>
        /// <returns>true if no installation is loaded</returns>
        public bool IsApartamentNull()
        {
            bool result;

            // Only the type 1 model decides whether something is loaded. The type 2 model is not
            // checked.
            result = (mhpApp != null);

            return !(result);
        }

        /// <summary>
        /// The method resets the logger
        /// </summary>
        /// <param name="babelFishReaderLogPath">log path to be applied</param>
        /// <param name="logLevel">log level to be applied</param>
        public void SetLog(string babelFishReaderLogPath, int logLevel)
        {
            // is the logger is "active" (debug) we cannot change configuration
            if (BFLog != null && BFLog.GetLevel() == 1)
            {
                throw new BTException(babelfishutil.RM.GetString("babelfishreader.core.log.invalidChange"));
            }

            // This also throws a NullReferenceException for a null path, before any check. An
            // empty or whitespace-only path is rejected.
            if (babelFishReaderLogPath.Trim().Equals(string.Empty))
            {
                throw new BTException(babelfishutil.RM.GetString("babelfishreader.core.prop.invalidLogFile"));
            }
            else
            {
                // The log file keeps the fixed product name.
                if (BFLog == null)
                {
                    BFLog = new Logger();
                }
                BFLog.SetLogFileParams(productName, babelFishReaderLogPath);
                BFLog.SetLevel(logLevel);
            }
        }

        /// <summary>
        /// The method returns the release version of the library
        /// </summary>
        /// <returns>release version of the library</returns>
        public string GetBabelFishCoreVersion()
        {
            // The result has three parts, Major.Minor.Build. For example, 2.4.17. The revision
            // part is left out.
            return (Assembly.GetExecutingAssembly().GetName().Version.Major + "." + Assembly.GetExecutingAssembly().GetName().Version.Minor + "." + Assembly.GetExecutingAssembly().GetName().Version.Build);
        }

        /// <summary>
        /// The method resets the main structures of the library - installation, logger
        /// </summary>
        public void CloseInterchangeXML()
        {
            // After this call, BFLog is null. Any logging in the getters then throws, so a new
            // logger must be set before using the object again.
            mhpApp = null;
            BFLog = null;
        }

        #endregion

        #region public getters

        /// <summary>
        /// The method returns the installation name
        /// </summary>
        /// <returns>installation name</returns>
        public string GetPrjName()
        {
            if (mhpApp != null)
            {
                return mhpApp.PROJECT_NAME;
            }
            else
            {
                BFLog.Log("[babelfishreader][GetPrjName] MyHomeType1 instance not initialized");
                throw new BTException(7, babelfishutil.RM.GetString("babelfishreader.core.parse.invalidProjectName"));
            }
        }

        /// <summary>
        /// The method returns the installation compatibility software version
        /// </summary>
        /// <returns>installation compatibility software version</returns>
        public string GetPrjXMLVersion()
        {
            if (mhpApp != null)
            {
                // Each part is zero-padded to two digits. For example, 1, 2 and 3 become
                // "01.02.03".
                return (mhpApp.XmlVmajInt.ToString("00") + "." +
                        mhpApp.XmlVminInt.ToString("00") + "." +
                        mhpApp.XmlRevInt.ToString("00"));
            }
            else
            {
                BFLog.Log("[babelfishreader][GetPrjXMLVersion] MyHomeType1 instance not initialized");
                throw new BTException(4, babelfishutil.RM.GetString("babelfishreader.core.parse.softwareVersionError"));
            }
        }

        /// <summary>
        /// The method returns the installation type 
        /// </summary>
        /// <returns>installation type</returns>
        public int GetPrjType()
        {
            if ((mhpApp != null) && (mhpApp.XmlData != null))
            {
                // The Type text must parse as an integer. Otherwise a FormatException escapes
                // without being wrapped.
                return int.Parse(mhpApp.XmlData.Type);
            }
            else
            {
                BFLog.Log("[babelfishreader][GetPrjType] MyHomeType1 instance not initialized");
                throw new BTException(5, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParserTypeError"));
            }
        }

        /// <summary>
        /// The metohd returns the installation date
        /// </summary>
        /// <returns>installation date</returns>
        public string GetPrjDate()
        {
            if ((mhpApp != null) && (mhpApp.XmlData != null))
            {
                return mhpApp.XmlData.Date;
            }
            else
            {
                BFLog.Log("[babelfishreader][GetPrjDate] MyHomeType1 instance not initialized");
                throw new BTException(8, babelfishutil.RM.GetString("babelfishreader.core.parse.invalidDate"));
            }
        }

        /// <summary>
        /// The method returns if the installation has been validated
        /// </summary>
        /// <returns>
        /// true the installation is validated
        /// false the installation is not validifed
        /// </returns>
        public bool IsPrjValidated()
        {
            if ((mhpApp != null) && (mhpApp.XmlData != null))
            {
                // Any positive value counts as validated. Zero or a negative value means not
                // validated.
                if (Convert.ToInt32(mhpApp.XmlData.Validate) > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                BFLog.Log("[babelfishreader][IsPrjValidated] MyHomeType1 instance not initialized");
                throw new BTException(3, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlValidationError"));
            }
        }

        /// <summary>
        /// The method returns the configured rooms (with respect to the loaded filters)
        /// </summary>
        /// <returns>configured rooms (with respect to the loaded filters)</returns>
        public List<Room> GetRooms()
        {

            try
            {
                if ((mhpApp != null) &&
                        (mhpApp.MyRooms != null))
                {
                    // The list is returned as is, without filters and without a copy. Callers who
                    // change it change the loaded installation.
                    return mhpApp.MyRooms.RoomList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetRooms]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns a specific configured room
        /// </summary>
        /// <param name="RoomId">database identifier of the room</param>
        /// <returns>the room</returns>
        public Room GetRoom(int RoomId)
        {

            Room foundRoom;

            try
            {
                foundRoom = null;

                if ((mhpApp != null) &&
                        (mhpApp.MyRooms != null) &&
                        (mhpApp.MyRooms.RoomList != null))
                {
                    foreach (Room temp in mhpApp.MyRooms.RoomList)
                    {
                        if (System.Convert.ToInt32(temp.RoomId) == RoomId)
                        {
                            foundRoom = temp;
                            break;
                        }
                    }
                }
                return foundRoom;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetRoom]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the room where an object is installed
        /// </summary>
        /// <param name="ObjId">database identifier of the object</param>
        /// <returns>the room</returns>
        public Room GetRoomByObj(int ObjId)
        {

            Room foundRoom;

            try
            {
                foundRoom = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                // The first match wins, with interfaces searched before objects.
                                // An object found without ID_ROOM does not stop the search.
                                if ((Convert.ToInt32(tempObj.ObjectId) == ObjId) &&
                                        tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM"))
                                {
                                    // The room id is resolved through GetRoom. If no room with
                                    // that id is listed, the result is null.
                                    foundRoom = GetRoom(System.Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]));
                                    return foundRoom;
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if ((Convert.ToInt32(tempObj.ObjectId) == ObjId) &&
                                                        tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM"))
                                                {
                                                    foundRoom = GetRoom(System.Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]));
                                                    return foundRoom;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
                return foundRoom;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetRoomByObj]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method checks if an object is in a certain room
        /// </summary>
        /// <param name="RoomId">database identifier of the room</param>
        /// <param name="ObjId">database identifier of the object</param>
        /// <returns>
        /// true if the room contains the object
        /// false if the room does not contain the object
        /// </returns>
        public bool IsObjInRoom(int RoomId, int ObjId)
        {
            bool result;

            try
            {
                result = false;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                if ((System.Convert.ToInt32(tempObj.ObjectId) == ObjId) &&
                                        (tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM")) &&
                                        (System.Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]) == RoomId))
                                {
                                    result = true;
                                    return result;
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if ((System.Convert.ToInt32(tempObj.ObjectId) == ObjId) &&
                                                        (tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM")) &&
                                                        (System.Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]) == RoomId))
                                                {
                                                    result = true;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
                return result;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][IsObjInRoom]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the configured groups of a certain type (with respect to the loaded filters)
        /// </summary>
        /// <param name="Type">Type of groups to extract - All types, OFF LIGHTS, ON LIGHTS, AUTO LIGHTS, CURTAINS</param>
        /// <returns>configured groups of a certain type (with respect to the loaded filters)</returns>
        public List<Group> GetGroups(babelfishutil.GroupType Type)
        {
            List<Group> foundGroups;

            try
            {
                foundGroups = null;

                if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null) &&
                    (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundGroups = new List<Group>();

                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionGroup != null)
                                {
                                    foreach (Group tempGroup in tempSystem.CollectionGroup.GroupList)
                                    {
                                        if ((Type == babelfishutil.GroupType.All) ||
                                            ((int)Type == Convert.ToInt32(tempGroup.LightZone)))
                                        {
                                            foundGroups.Add(tempGroup);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // If no group matches, null is returned instead of an empty list.
                    if (foundGroups.Count <= 0)
                    {
                        foundGroups = null;
                    }
                }
                return foundGroups;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetGroups]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns a specific configured group (with respect to the loaded filters)
        /// </summary>
        /// <param name="Type">Type of groups to extract - All types, OFF LIGHTS, ON LIGHTS, AUTO LIGHTS, CURTAINS</param>
        /// <param name="GroupId">database identifier of the group</param>
        /// <returns>configured group (with respect to the loaded filters)</returns>
        public Group GetGroup(babelfishutil.GroupType Type, int GroupId)
        {
            Group foundGroup;

            try
            {
                foundGroup = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionGroup != null)
                                {
                                    foreach (Group tempGroup in tempSystem.CollectionGroup.GroupList)
                                    {
                                        // Group ids are compared after integer conversion. The
                                        // first group with this id and a matching type is
                                        // returned.
                                        if (System.Convert.ToInt32(tempGroup.GroupId) == GroupId)
                                        {
                                            if ((Type == babelfishutil.GroupType.All) ||
                                                    ((int)Type == System.Convert.ToInt32(tempGroup.LightZone)))
                                            {
                                                foundGroup = tempGroup;
                                                return foundGroup;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return foundGroup;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetGroup]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the group from an address (with respect to the loaded filters)
        /// </summary>
        /// <param name="Type">Type of groups to extract - All types, OFF LIGHTS, ON LIGHTS, AUTO LIGHTS, CURTAINS</param>
        /// <param name="Number">group address</param>
        /// <returns>the group</returns>
        public List<Group> GetGroupsByNum(babelfishutil.GroupType Type, int Number)
        {
            List<Group> foundGroups;

            try
            {
                foundGroups = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundGroups = new List<Group>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionGroup != null)
                                {
                                    foreach (Group tempGroup in tempSystem.CollectionGroup.GroupList)
                                    {
                                        // Several groups may share a Number across systems or
                                        // buses, so every match is returned.
                                        if (System.Convert.ToInt32(tempGroup.Number) == Number)
                                        {
                                            if ((Type == babelfishutil.GroupType.All) ||
                                                    ((int)Type == System.Convert.ToInt32(tempGroup.LightZone)))
                                            {
                                                foundGroups.Add(tempGroup);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (foundGroups.Count <= 0)
                    {
                        foundGroups = null;
                    }
                }
                return foundGroups;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetGroupsByNum]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the groups from an object (with respect to the loaded filters)
        /// </summary>
        /// <param name="Type">Type of groups to extract - All types, OFF LIGHTS, ON LIGHTS, AUTO LIGHTS, CURTAINS</param>
        /// <param name="ObjId">Database identifier of the object</param>
        /// <returns>the groups</returns>
        public List<Group> GetGroupsByObj(babelfishutil.GroupType Type, int ObjId)
        {
            List<Group> foundGroups, supportGroups;

            try
            {
                foundGroups = null;

                if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null))
                {
                    // gateway/interface case
                    supportGroups = null;
                    if ((mhpApp.RefInterfaceGroups != null) &&
                            (mhpApp.RefInterfaceGroups.Count > 0) &&
                            (mhpApp.RefInterfaceGroups.ContainsKey(ObjId.ToString())))
                    {
                        // Interface and gateway groups are looked up first. A match in
                        // RefObjectGroups for the same id then replaces them, so object links take
                        // precedence.
                        supportGroups = (List<Group>)mhpApp.RefInterfaceGroups[ObjId.ToString()];
                    }

                    // object case
                    if ((mhpApp.RefObjectGroups != null) &&
                        (mhpApp.RefObjectGroups.Count > 0) &&
                            (mhpApp.RefObjectGroups.ContainsKey(ObjId.ToString())))
                    {
                        supportGroups = (List<Group>)mhpApp.RefObjectGroups[ObjId.ToString()];
                    }

                    if ((supportGroups != null) &&
                            (supportGroups.Count > 0))
                    {
                        foundGroups = new List<Group>();
                        foreach (Group tempGroup in supportGroups)
                        {
                            // With GroupType.All, every group passes. Otherwise, the enum's
                            // integer value is compared with the group's LightZone.
                            if ((Type == babelfishutil.GroupType.All) ||
                                ((int)Type == Convert.ToInt32(tempGroup.LightZone)))
                            {
                                foundGroups.Add(tempGroup);
                            }
                        }
                        // An empty result after type filtering is returned as null, not as an
                        // empty list.
                        if (foundGroups.Count <= 0)
                        {
                            foundGroups = null;
                        }
                    }
                }

                return foundGroups;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetGroupsByObj]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method checks if an object is contained in a certain configured group (with respect to the loaded filters)
        /// </summary>
        /// <param name="Type">Type of groups to extract - All types, OFF LIGHTS, ON LIGHTS, AUTO LIGHTS, CURTAINS</param>
        /// <param name="Number">database identifier of the group</param>
        /// <param name="ObjId">database identifier of the object</param>
        /// <returns>
        /// true if the object is in the group
        /// false if the object is not in the group
        /// </returns>
        public bool IsObjInGroupNumber(babelfishutil.GroupType Type, int Number, int ObjId)
        {
            bool result;

            try
            {
                if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null) &&
                    (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                // The flag is reset for each system. The search stops at the first
                                // system that holds an object with this id and this G address.
                                // Only that system's groups are then checked for the type, and the
                                // result is final even if a later system would match.
                                result = false;
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                // check if selected object id has G1..G10 address defined and the group number corresponds to the required one
                                                if ((System.Convert.ToInt32(tempObj.ObjectId) == ObjId) &&
                                                        (IsObjInGroupNumber(Number, tempObj)))
                                                {
                                                    result = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (result)
                                        {
                                            break;
                                        }
                                    }
                                }

                                if (result)
                                {

                                    // check in the group list if there is a group with that address and if the lightzone attribute corresponds to the filter selected type
                                    if (tempSystem.CollectionGroup != null)
                                    {
                                        foreach (Group tempGroup in tempSystem.CollectionGroup.GroupList)
                                        {
                                            if ((System.Convert.ToInt32(tempGroup.Number) == Number) &&
                                                    ((Type == babelfishutil.GroupType.All) || ((int)Type == System.Convert.ToInt32(tempGroup.LightZone))))
                                            {
                                                result = true;
                                                return result;
                                            }
                                        }
                                    }
                                    // The object carries the address, but no group in its own
                                    // system has that Number with a matching type, so the answer
                                    // is false without looking at other systems.
                                    result = false;
                                    return result;
                                }
                            }
                        }

                    }
                }
                result = false;

                return result;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][IsObjInGroupNumber]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }

        }

        /// <summary>
        /// The method returns the objects with the idItem variable setted.
        /// </summary>
        /// <param name="pIdItem">Database identifier of the object used for internationalization</param>
        /// <returns>the list of object </returns>
        public List<parse.Object> GetObjectsFromIDItem(string pIdItem)
        {
            List<parse.Object> objList = new List<parse.Object>();
            List<parse.Object> allObjects = GetObjects();

            if (allObjects != null)
            {
                foreach (parse.Object obj in allObjects)
                {
                    // The comparison is ordinal and case-sensitive. A null pIdItem matches only
                    // objects whose IDItem is null.
                    if (string.Equals(pIdItem, obj.IDItem))
                    {
                        objList.Add(obj);
                    }
                }
            }

            return objList;
        }

        /// <summary>
        /// The method returns all the configured objects (interfaces and objects) with respect to the loaded filters
        /// </summary>
        /// <returns>all the configured objects (interfaces and objects)</returns>
        public List<parse.Object> GetObjects()
        {
            List<parse.Object> foundObjects;

            try
            {
                foundObjects = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                foundObjects.Add(tempObj);
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                foundObjects.Add(tempObj);
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                    if (foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                }
                if ((foundObjects != null) &&
                    (foundObjects.Count > 0))
                {
                    // Interfaces and ordinary objects are collected together before filtering,
                    // with interfaces first on each bus.
                    return ApplyObjectFilters(foundObjects);
                }
                else
                {
                    return foundObjects;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjects]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the configured object (with respect to the loaded filters)
        /// </summary>
        /// <param name="ObjId">database identifier of the object</param>
        /// <returns>the object</returns>
        public parse.Object GetObject(int ObjId)
        {
            List<parse.Object> foundObjects;
            parse.Object foundObject;

            try
            {
                foundObjects = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                // The break stops the scan of this interface list only. The object
                                // collections of the same bus are still searched.
                                if (Convert.ToInt32(tempObj.ObjectId) == ObjId)
                                {
                                    foundObjects.Add(tempObj);
                                    break;
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                // The break leaves only the current object list, so
                                                // duplicates of the id in other collections or buses
                                                // are also collected. The first one that survives
                                                // the filters is returned.
                                                if (Convert.ToInt32(tempObj.ObjectId) == ObjId)
                                                {
                                                    foundObjects.Add(tempObj);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                }
                if ((foundObjects != null) &&
                        (foundObjects.Count > 0))
                {
                    foundObjects = ApplyObjectFilters(foundObjects);
                    if ((foundObjects != null) &&
                            (foundObjects.Count > 0))
                    {
                        // Interfaces are checked before ordinary objects on each bus, so when an
                        // id appears in both lists, the interface is returned.
                        foundObject = foundObjects[0];
                    }
                    else
                    {
                        foundObject = null;
                    }
                }
                else
                {
                    foundObject = null;
                }
                return foundObject;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObject]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects of a certain product type
        /// </summary>
        /// <param name="KObj">product type</param>
        /// <returns>the objects of a certain product type</returns>
        public List<parse.Object> GetObjectsByKObj(int KObj)
        {
            List<parse.Object> foundObjects;

            try
            {
                foundObjects = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                // KeyObject is compared as an integer, so "074" would match 74.
                                if (Convert.ToInt32(tempObj.KeyObject) == KObj)
                                {
                                    foundObjects.Add(tempObj);
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if (Convert.ToInt32(tempObj.KeyObject) == KObj)
                                                {
                                                    foundObjects.Add(tempObj);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                    if (foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                }
                if ((foundObjects != null) &&
                        (foundObjects.Count > 0))
                {
                    return ApplyObjectFilters(foundObjects);
                }
                else
                {
                    return foundObjects;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjectByKObj]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects installed in a certain room
        /// </summary>
        /// <param name="RoomId">database identifier of the room</param>
        /// <returns>the objects installed in a certain room</returns>
        public List<parse.Object> GetObjectsInRoom(int RoomId)
        {
            List<parse.Object> foundObjects;

            try
            {
                foundObjects = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                if (tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM"))
                                {
                                    // An object in another room is still kept when its room is in
                                    // the room filter. So with a room filter active, the result
                                    // covers the requested room plus every filtered room.
                                    if (Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]) != RoomId)
                                    {
                                        // other rooms only when selected by the room filter
                                        if (!(objFilters != null &&
                                            objFilters.FilterRoomIds != null &&
                                            objFilters.FilterRoomIds.Length > 0 &&
                                            objFilters.FilterRoomIds.Contains(Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]))))
                                        {
                                            continue;
                                        }
                                    }
                                    foundObjects.Add(tempObj);
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                // Objects without ID_ROOM are never returned by a
                                                // room query.
                                                if (tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM"))
                                                {
                                                    if (Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]) != RoomId)
                                                    {
                                                        // other rooms only when selected by the room filter
                                                        if (!(objFilters != null &&
                                                            objFilters.FilterRoomIds != null &&
                                                            objFilters.FilterRoomIds.Length > 0 &&
                                                            objFilters.FilterRoomIds.Contains(Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"]))))
                                                        {
                                                            continue;
                                                        }
                                                    }
                                                    foundObjects.Add(tempObj);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    if (foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                }
                if ((foundObjects != null) &&
                        (foundObjects.Count > 0))
                {
                    // The room filter is left out on purpose, because rooms were already chosen
                    // above.
                    return ApplyGroupsFilters(ApplyInterfaceFilters(ApplySystemFilters(ApplyBusFilters(foundObjects))));
                }
                else
                {
                    return foundObjects;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjectsInRoom]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects installed in a certain configured group (with respect to the loaded filters)
        /// </summary>
        /// <param name="GroupId">database identifier of the group</param>
        /// <returns>the objects installed in a certain configured group (with respect to the loaded filters)</returns>
        public List<parse.Object> GetObjectsByGroup(int GroupId)
        {
            List<parse.Object> foundObjects;
            Group gr;
            string Number;

            try
            {
                foundObjects = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    gr = GetGroup(babelfishutil.GroupType.All, GroupId);

                    // An unknown group id leaves Number empty. Objects are then selected only
                    // through the group filter in IsObjInGroupNumberFilterCheck.
                    Number = string.Empty;
                    if (gr != null)
                    {
                        Number = gr.Number;
                    }

                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                if (IsObjInGroupNumberFilterCheck(Number, tempObj))
                                {
                                    foundObjects.Add(tempObj);
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if (IsObjInGroupNumberFilterCheck(Number, tempObj))
                                                {
                                                    foundObjects.Add(tempObj);
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }
                    }
                    if (foundObjects != null &&
                        foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                }
                
                if ((foundObjects != null) && (foundObjects.Count > 0))
                {
                    // The group filter is not applied again here, because group membership was
                    // already decided while the objects were collected.
                    return ApplyRoomsFilters(ApplyInterfaceFilters(ApplySystemFilters(ApplyBusFilters(foundObjects))));
                }
                else
                {
                    return foundObjects;
                }
                
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjectsByGroup]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects installed on a certain configured system (with respect to the loaded filters)
        /// </summary>
        /// <param name="SystemId">database identifier of the system</param>
        /// <returns>the objects installed on a certain configured system (with respect to the loaded filters)</returns>
        public List<parse.Object> GetObjectsBySystem(int SystemId)
        {
            List<parse.Object> foundObjects;

            try
            {
                foundObjects = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundObjects = new List<parse.Object>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                // Systems other than the requested one are still included when
                                // they appear in the system filter.
                                if (Convert.ToInt32(tempSystem.SystemId) != SystemId)
                                {
                                    // other systems only when selected by the system filter
                                    if (!(objFilters != null &&
                                        objFilters.FilterSystemIds != null &&
                                        objFilters.FilterSystemIds.Length > 0 &&
                                        objFilters.FilterSystemIds.Contains(Convert.ToInt32(tempSystem.SystemId))))
                                    {
                                        continue;
                                    }
                                }
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        // AddRange throws if an ObjectList is null. The error
                                        // becomes a general BTException with code 0.
                                        foundObjects.AddRange(tempCo.ObjectList);
                                    }
                                }
                            }
                        }

                    }
                    if (foundObjects.Count <= 0)
                    {
                        foundObjects = null;
                    }
                } 
                if ((foundObjects != null) &&
                        (foundObjects.Count > 0))
                {
                    // The system filter is left out because systems were already selected in the
                    // loop above.
                    return ApplyRoomsFilters(ApplyGroupsFilters(ApplyInterfaceFilters(ApplyBusFilters(foundObjects))));
                }
                else
                {
                    return foundObjects;
                }                
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjectsBySystem]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects installed on a certain configured bus (with respect to the loaded filters)
        /// </summary>
        /// <param name="BusId">database identifier of the bus</param>
        /// <returns>the objects installed on a certain configured bus (with respect to the loaded filters)</returns>
        public List<parse.Object> GetObjectsByBus(int BusId)
        {
            List<parse.Object> foundObjects;

            try
            {
                // Unlike the other list getters, this one starts with an empty list. With no
                // installation loaded it returns an empty list, not null.
                foundObjects = new List<parse.Object>();
                if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null) &&
                    (mhpApp.ApartmentFunctions.BusList != null))
                {

                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // Buses other than the requested one are still included when they appear
                        // in the bus filter.
                        if (Convert.ToInt32(tempBus.BusId) != BusId)
                        {
                            // other buses only when selected by the bus filter
                            if (!(objFilters != null &&
                                objFilters.FilterBusIds != null &&
                                objFilters.FilterBusIds.Length > 0 &&
                                objFilters.FilterBusIds.Contains(Convert.ToInt32(tempBus.BusId))))
                            {
                                continue;
                            }
                        }

                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                foundObjects.Add(tempObj);
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        foundObjects.AddRange(tempCo.ObjectList);
                                    }
                                }

                            }
                        }
                    }
                }
                if ((foundObjects != null) &&
                        (foundObjects.Count > 0))
                {
                    // The bus filter is left out because buses were already chosen in the loop
                    // above.
                    return ApplyRoomsFilters(ApplyGroupsFilters(ApplyInterfaceFilters(ApplySystemFilters(foundObjects))));
                }
                else
                {
                    return foundObjects;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetObjectsByBus]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects controlled by a certain configured interface (with respect to the loaded filters) and physically linked
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <param name="goThroughInterface">parameter on how to navigate: if true, objects connected with other interfaces are included, if false the connection with interfaces belonging to other systems is not taken into account</param>
        /// <param name="goToBusIn">the babelfish api may be requested to start the navigation from the itnerface side</param>
        /// <returns>the objects controlled by a certain configured interface (with respect to the loaded filters) and physically linked</returns>
        public List<parse.Object> GetChildObjects(int InterfaceId, bool goThroughInterface, bool goToBusIn)
        {
            Bus startBus;
            List<parse.Object> foundObjects;
            try
            {
                if (IsInterface(InterfaceId, out startBus))
                {
                    // IsInterface also matches ordinary objects, so gateways pass that first
                    // check. A gateway walks only its own bus, and goToBusIn is ignored for it.
                    if (IsGateway(InterfaceId, out startBus))
                    {
                        foundObjects = GetObjectsRecursiveByBus(startBus, goThroughInterface);
                    }
                    else
                    {
                        // goToBusIn starts the walk on the bus the interface sits on. Otherwise,
                        // the walk starts on the bus given by its BusOut.
                        if (goToBusIn)
                        {
                            startBus = GetInterfaceBusIn(InterfaceId);
                        }
                        else
                        {
                            startBus = GetInterfaceBusOut(InterfaceId);
                        }
                        
                        foundObjects = GetObjectsRecursiveByBus(startBus, goThroughInterface);
                    }

                    // The interface itself is removed from its own children. Its id is compared as
                    // an integer.
                    List<parse.Object> list = (from obj in foundObjects
                                               where Convert.ToInt32(obj.ObjectId) != InterfaceId
                                               select obj).ToList<parse.Object>();


                    // GetObject applies the active filters. If the filters exclude the interface,
                    // or the id belongs to a gateway (an ordinary object), no physically linked
                    // objects are added.
                    if (GetObject(InterfaceId) is Interface)
                    {
                        list.AddRange(GetPhysicalLinkedObjects((Interface)GetObject(InterfaceId), startBus, goThroughInterface));
                    }

                    // Objects reached both through the bus walk and through the physical links
                    // would otherwise appear twice. Duplicates are detected with List.Contains,
                    // which uses the object's own equality.
                    return RemoveDoubles(list);
                }
                throw new BTException(9, babelfishutil.RM.GetString("babelfishreader.core.data.notAnInterfaceOrGateway"));
            }
            catch (BTException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetChildObjects]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the objects controlled by a certain configured interface (with respect to the loaded filters) and physically linked
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <param name="goThroughInterface">parameter on how to navigate: if true, objects connected with other interfaces are included, if false the connection with interfaces belonging to other systems is not taken into account</param>
        /// <returns>the objects controlled by a certain configured interface (with respect to the loaded filters) and physically linked</returns>
        public List<parse.Object> GetChildObjects(int InterfaceId, bool goThroughInterface)
        {
            return GetChildObjects(InterfaceId, goThroughInterface, false);
        }

        ///  <summary>
        /// The method returns the objects controlled by a certain configured interface (with respect to the loaded filters)
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <returns>the objects controlled by a certain configured interface (with respect to the loaded filters)</returns>
        public List<parse.Object> GetReachableObjects(int InterfaceId)
        {
            Bus interfaceBus;

            try
            {
                if (IsInterface(InterfaceId, out interfaceBus))
                {
                    // The walk starts from the bus on which the interface or gateway is listed.
                    // Its result goes through every filter.
                    List<parse.Object> foundObjects = busGraph.GetReachableObjects(Convert.ToInt32(interfaceBus.BusId));
                    if (foundObjects != null && foundObjects.Count > 0)
                    {
                        return ApplyObjectFilters(foundObjects);
                    }
                    else
                    {
                        return foundObjects;
                    }
                }
                throw new BTException(9, babelfishutil.RM.GetString("babelfishreader.core.data.notAnInterfaceOrGateway"));
            }
            catch (BTException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetReachableObjects]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }


        /// <summary>
        /// The method returns the configured systems (with respect to the loaded filters)
        /// </summary>
        /// <returns>configured systems (with respect to the loaded filters)</returns>
        public List<parse.System> GetSystems()
        {
            List<parse.System> foundSystems;

            try
            {
                foundSystems = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foundSystems = new List<parse.System>();
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (tempBus.SystemList != null)
                        {
                            // Systems from all buses are returned unfiltered.
                            foundSystems.AddRange(tempBus.SystemList);
                        }
                    }
                    // If no bus has systems, null is returned.
                    if (foundSystems.Count <= 0)
                    {
                        foundSystems = null;
                    }
                }
                return foundSystems;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetSystems]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The metohd returns a specific configured system (with respect to the loaded filters)
        /// </summary>
        /// <param name="SystemId">database identifier of the system</param>
        /// <returns>configured system (with respect to the loaded filters)</returns>
        public parse.System GetSystem(int SystemId)
        {
            parse.System foundSystem;

            try
            {
                foundSystem = null;
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (Convert.ToInt32(tempSystem.SystemId) == SystemId)
                                {
                                    foundSystem = tempSystem;
                                    return foundSystem;
                                }
                            }
                        }
                    }
                }

                return foundSystem;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetSystem]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns the configured buses (with respect to the loaded filters)
        /// </summary>
        /// <returns>configured buses (with respect to the loaded filters)</returns>
        public List<Bus> GetBuses()
        {
            try
            {
                if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null))
                {
                    // The internal list is returned without filters or a copy.
                    return mhpApp.ApartmentFunctions.BusList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetBuses]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns a specific configured bus (with respect to the loaded filters)
        /// </summary>
        /// <param name="BusId">database identifier of the bus</param>
        /// <returns>the bus</returns>
        public Bus GetBus(int BusId)
        {
            Bus foundBus;

            try
            {
                foundBus = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        if (Convert.ToInt32(tempBus.BusId) == BusId)
                        {
                            foundBus = tempBus;
                            break;
                        }
                    }
                }

                return foundBus;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetBus]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method returns all the buses connected to the provided bus identifier through interfaces
        /// </summary>
        /// <param name="BusId">database identifier of the bus</param>
        /// <returns>all the buses connected to the provided bus identifier through interfaces</returns>
        public List<Bus> GetLinkedBuses(int BusId)
        {

            try
            {
                // busGraph exists only after a successful load. Before that, the call ends in the
                // general error code 0.
                return busGraph.GetLinkedBuses(BusId);
            }
            catch (BTException e)
            {
                throw e;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetLinkedBuses]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method finds and return the selected KeyConf by its name
        /// </summary>
        /// <param name="pObjectID">the objectId to retrieve th KeyPar</param>
        /// <param name="pKeyConf">The keyConf Item inside the KeyConfObjectList</param>
        /// <returns>The KeyParObjectList item specified by the pKeyConf param</returns>
        public KeyParObjectList GetKeyParFromKeyConf(int pObjectID, string pKeyConf)
        {
            parse.Object lObj = GetObject(pObjectID);

            // lObj is null when the id is unknown or filtered out. The loop then throws a
            // NullReferenceException, which is not wrapped in a BTException.
            foreach (KeyConfObject lKeyConf in lObj.KeyConfObjectListProperty)
            {
                if (string.Equals(pKeyConf, lKeyConf.KeyConf))
                {
                    return lKeyConf.keyParObjectListProperty;
                }
            }

            // Returns null when no KeyConf has that exact name.
            return null;
        }

        #endregion

        #region private methods

        /// <summary>
        /// The method unzips the interchange MH
        /// </summary>
        /// <param name="interchangeMHZPath">local path of the Interchange MH</param>
        /// <returns>local path where the interchange MH archive has been uncompressed</returns>
        private string[] GetXMLFiles(string interchangeMHZPath)
        {
            string[] filePaths, locRes, resultXmlFiles;

            try
            {
                // the folder where to work MUST be empty
                if (Directory.Exists(tempPath))
                {
                    // got list of files
                    foreach (string fl in Directory.GetFiles(tempPath))
                    {
                        // remove
                        File.Delete(fl);
                    }
                }

                // The archive is unpacked into tempPath, and the folder was emptied just before.
                // So every file found here comes from this archive, which lets the count checks
                // below trust what they see.
                BTUtil.UnzipAll(interchangeMHZPath, defaultZipPassword, tempPath);

                filePaths = Directory.GetFiles(tempPath);
                if (filePaths.Length == 0)
                {
                    BFLog.Log("[babelfishreader][GetXMLFiles]", "XML files not found");
                    throw new BTException(12, babelfishutil.RM.GetString("babelfishreader.core.general.xmlFilesNotFound"));
                }

                // check xml file number
                if (filePaths.Length > 2)
                {
                    BFLog.Log("[babelfishreader][GetXMLFiles]", "Too many files: {0}", filePaths.Length);
                    throw new BTException(11, babelfishutil.RM.GetString("babelfishreader.core.general.xmlTooManyFiles"));
                }

                // check go though the list of xml files looking for L3.XML
                if (filePaths.Where(xmlFl => (xmlFl.ToUpper().EndsWith(Level3FileSuffix))).Count() <= 0)
                {
                    BFLog.Log("[babelfishreader][GetXMLFiles]", "L3 XML file not found");
                    throw new BTException(13, babelfishutil.RM.GetString("babelfishreader.core.general.xmlL3FileNotFound"));
                }

                // The array has as many slots as there were files found. Slot 0 always holds the
                // level 3 path. Slot 1 holds the level 2 path when one is present.
                // LoadXMLConfiguration depends on this order.
                locRes = new string[filePaths.Length];

                locRes[0] = filePaths.Where(xmlFl => (xmlFl.ToUpper().EndsWith(Level3FileSuffix))).ElementAt(0);

                // check go though the list of xml files looking for L2.XML
                if (filePaths.Where(xmlFl => (xmlFl.ToUpper().EndsWith(Level2FileSuffix))).Count() > 0)
                {
                    locRes[1] = filePaths.Where(xmlFl => (xmlFl.ToUpper().EndsWith(Level2FileSuffix))).ElementAt(0);
                }

                resultXmlFiles = locRes;

            }
            catch (BTException be)
            {
                throw be;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetXMLFiles]", e);
                throw new BTException(2, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError"));
            }

            return resultXmlFiles;
        }

        /// <summary>
        /// The method loads xml files in the babelfish data structures
        /// </summary>
        /// <param name="xmlFiles">Files to load</param>
        private void LoadXMLConfiguration(string[] xmlFiles)
        {
            try
            {
                // instantiate and init the parser
                XmlConfigurationManager xmlPrsMngr = new XmlConfigurationManager(BFLog);

                // parse type 1 mandatory file
                xmlPrsMngr.parseType1(xmlFiles[0]);

                //parse type 2 optional file
                if (xmlFiles.Length > 1)
                {
                    xmlPrsMngr.parseType2(xmlFiles[1]);
                }

                // The number of files is passed on so the parser can check the configuration
                // against the files actually loaded.
                xmlPrsMngr.checkXMLConfiguration(xmlFiles.Length);

                //load class propreties to the application baseclass and submit
                mhpApp = xmlPrsMngr.MhpApp;
                mhpMon = xmlPrsMngr.MhpMon;

            }
            catch (BTException be)
            {
                throw be;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][LoadXMLConfiguration]", e);
                throw new BTException(2, babelfishutil.RM.GetString("babelfishreader.core.parse.xmlParsingError"));
            }
        }

        /// <summary>
        /// The method support data structures for the babelfish
        /// </summary>
        private void SetSupportStructures()
        {
            if ((mhpApp != null) &&
                    (mhpApp.ApartmentFunctions != null) &&
                    (mhpApp.ApartmentFunctions.BusList != null))
            {
                // Both tables are recreated on every load. This way a new archive never keeps
                // group links from the previous one. Keys are ObjectId strings and values are
                // List<Group>.
                mhpApp.RefInterfaceGroups = new Hashtable();
                mhpApp.RefObjectGroups = new Hashtable();

                try
                {

                    // create graph
                    busGraph = new GraphBus(mhpApp, mhpMon, BFLog);
                    busGraph.Create();

                    // type 1  model
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // TYPE/BUSID/SYSTEMID
                        SetTypeBusIdSystemId(tempBus);

                        // support structures for interface/group association
                        SetInterfaceGroupsAssociation(tempBus);

                        // support structures for object/group association
                        SetObjectGroupsAssociation(tempBus);

                        // 74 Address Set on Objects
                        SetInterface74AddressOnObjects(tempBus);
                    }
                }

                catch (BTException e)
                {
                    throw e;
                }
                catch (Exception e)
                {
                    BFLog.LogException("[babelfishreader][SetSupportStructures]", e);
                    throw new BTException(10, babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
                }
            }
        }

        /// <summary>
        /// The method supports data structures for the babelfish
        /// </summary>
        /// <param name="bus">bus to elaborate</param>
        private void SetTypeBusIdSystemId(Bus bus)
        {
            try
            {
                // interface collection
                if (bus.CollectionInterface != null)
                {
                    foreach (Interface interfaceInstance in bus.CollectionInterface.InterfaceList)
                    {
                        // all type 1
                        interfaceInstance.Type = 1;

                        // Bus id
                        interfaceInstance.BusId = Convert.ToInt32(bus.BusId);

                        // Set system id
                        interfaceInstance.SystemId = -1;

                        // Set bus level
                        interfaceInstance.BusLevel = bus.Level;
                    }
                }

                // object collection
                if ((bus.SystemList != null) && (bus.SystemList.Count > 0))
                {
                    foreach (parse.System tempSystem in bus.SystemList)
                    {
                        if (tempSystem.CollectionObjectsList != null)
                        {
                            foreach (CollectionObjects collectionObj in tempSystem.CollectionObjectsList)
                            {
                                if (collectionObj.ObjectList != null)
                                {
                                    foreach (parse.Object objectInstance in collectionObj.ObjectList)
                                    {
                                        // gateways type 1, others type 0
                                        if (objectInstance.KeyConfObjectHashtable.ContainsKey("IS_GATEWAY"))
                                        {
                                            objectInstance.Type = 1;
                                        }
                                        else
                                        {
                                            objectInstance.Type = 0;
                                        }

                                        // bus id
                                        objectInstance.BusId = Convert.ToInt32(bus.BusId);

                                        // system id
                                        objectInstance.SystemId = Convert.ToInt32(tempSystem.SystemId);

                                        // Set bus level
                                        objectInstance.BusLevel = bus.Level;
                                    }
                                }
                            }
                        }

                        if (tempSystem.CollectionGroup != null)
                        {
                            foreach (Group group in tempSystem.CollectionGroup.GroupList)
                            {
                                // bus id
                                group.BusId = Convert.ToInt32(bus.BusId);

                                // system id
                                group.SystemId = Convert.ToInt32(tempSystem.SystemId);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][SetBusAndSystemId]", e);
                throw new BTException(10, babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }

        /// <summary>
        /// The method supports data structures for the babelfish
        /// </summary>
        /// <param name="bus">bus to elaborate</param>
        private void SetInterfaceGroupsAssociation(Bus bus)
        {
            try
            {
                // bus interface collection
                if (bus.CollectionInterface != null)
                {
                    // group list
                    List<Group> groups = GetBusGroups(bus);

                    // only links to installed groups on such bus
                    if ((groups != null) && (groups.Count > 0))
                    {
                        foreach (Interface i in bus.CollectionInterface.InterfaceList)
                        {
                            // all interfaces are linked to a set of groups
                            mhpApp.RefInterfaceGroups.Add(i.ObjectId, groups);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][SetInterfaceGroupsAssociation]", e);
                throw new BTException(10, babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }

        private void SetObjectGroupsAssociation(Bus bus)
        {
            try
            {
                if (bus.SystemList != null)
                {
                    List<Group> groups;
                    string kcValue;
                    int mxInd;

                    // model 2
                    foreach (parse.System tempSystem in bus.SystemList)
                    {
                        // object collection
                        if (tempSystem.CollectionObjectsList != null)
                        {
                            foreach (CollectionObjects collectionObj in tempSystem.CollectionObjectsList)
                            {
                                foreach (parse.Object objectInstance in collectionObj.ObjectList)
                                {
                                    // is gateway
                                    if (objectInstance.KeyConfObjectHashtable.ContainsKey("IS_GATEWAY"))
                                    {
                                        // group list
                                        groups = GetBusGroups(bus);

                                        // only links to installed groups on such bus
                                        if ((groups != null) && (groups.Count > 0))
                                        {
                                            // all interfaces are linked to a set of groups
                                            mhpApp.RefInterfaceGroups.Add(objectInstance.ObjectId, groups);
                                        }
                                        // After the first gateway, the rest of the objects in this
                                        // collection are not visited. None of them get group
                                        // links, and the loop moves on to the next collection.
                                        break;
                                    }
                                    else
                                    {
                                        if (ObjContainsGroupKeyConf(objectInstance))
                                        {
                                            // group list
                                            groups = new List<Group>();
                                            // Group slots G1 to G10 are checked. Only slots with a
                                            // value greater than zero count. That value is matched
                                            // against Group.Number within the same system only.
                                            // For example, G3 = 12 links the object to each group
                                            // of this system whose Number is 12.
                                            for (mxInd = 1; mxInd <= 10; mxInd++)
                                            {
                                                kcValue = string.Format("G{0}", mxInd);
                                                if (objectInstance.KeyConfObjectHashtable.ContainsKey(kcValue) &&
                                                        Convert.ToInt32(objectInstance.KeyConfObjectHashtable[kcValue]) > 0)
                                                {
                                                    if (tempSystem.CollectionGroup != null)
                                                    {
                                                        foreach (Group grp in tempSystem.CollectionGroup.GroupList)
                                                        {
                                                            if (Convert.ToInt32(grp.Number) == Convert.ToInt32(objectInstance.KeyConfObjectHashtable[kcValue]))
                                                            {
                                                                groups.Add(grp);
                                                            }
                                                        }
                                                    }
                                                }
                                            }

                                            // only links to installed groups on such bus
                                            if (groups.Count > 0)
                                            {

                                                // the object is linked to a set of groups
                                                mhpApp.RefObjectGroups.Add(objectInstance.ObjectId, groups);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][SetObjectGroupsAssociation]", e);
                throw new BTException(10, babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }

        /// <summary>
        /// The method sets the Interface 74 address on the interface controlled objects
        /// </summary>
        /// <param name="b">bus to elaborate</param>
        private void SetInterface74AddressOnObjects(Bus b)
        {
            List<calravia.common.babelfishreader.parse.Object> childObjs;
            string address1, address2;

            if ((b != null) &&
                    (b.CollectionInterface != null) &&
                    (b.CollectionInterface.InterfaceList != null) &&
                    (b.CollectionInterface.InterfaceList.Count > 0))
            {
                foreach (Interface itf in b.CollectionInterface.InterfaceList)
                {
                    // Only interfaces whose KeyObject is "74" pass their addresses down. I3 and I4
                    // are read without a key check, so a missing key throws, and the whole load
                    // fails with code 10.
                    if (itf.KeyObject.Equals(Interface74KeyObject))
                    {
                        // Passing true lets the walk go through other interfaces. Every object
                        // reachable behind this interface therefore gets I1 and I2 overwritten. If
                        // two such interfaces reach the same object, the last one processed wins.
                        childObjs = GetChildObjects(Convert.ToInt32(itf.ObjectId), true);
                        if ((childObjs != null) &&
                                (childObjs.Count > 0))
                        {
                            address1 = itf.KeyConfObjectHashtable["I3"].ToString();
                            address2 = itf.KeyConfObjectHashtable["I4"].ToString();
                            // Every child receives the same two address strings.
                            foreach (calravia.common.babelfishreader.parse.Object obj in childObjs)
                            {
                                obj.I1 = address1;
                                obj.I2 = address2;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The method returns all the group of a certain bus
        /// </summary>
        /// <param name="bus">bus to elaborate - extract groups from</param>
        /// <returns>the groups of a certain bus</returns>
        private List<Group> GetBusGroups(Bus bus)
        {
            List<Group> busGroups;

            try
            {
                busGroups = null;
                if (bus.SystemList != null)
                {
                    busGroups = new List<Group>();
                    foreach (parse.System system in bus.SystemList)
                    {
                        if (system.CollectionGroup != null)
                        {
                            busGroups.AddRange(system.CollectionGroup.GroupList);
                        }
                    }
                    // A bus with no groups returns null. Callers then skip it.
                    if (busGroups.Count <= 0)
                    {
                        busGroups = null;
                    }
                }
                return busGroups;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetBusGroups]", e);
                throw new BTException(10, babelfishutil.RM.GetString("babelfishreader.core.parse.supportStructuresSettingError"));
            }
        }

        /// <summary>
        /// The method checks if a bus belongs to an interface
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <param name="InterfaceBus">the tracked bus</param>
        /// <returns>true if the bus belongs to an interface</returns>
        private bool IsInterface(int InterfaceId, out Bus InterfaceBus)
        {
            bool result;

            try
            {
                InterfaceBus = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                // An id found among ordinary objects also makes this return true.
                                // Both interfaces and gateways count.
                                if (Convert.ToInt32(tempObj.ObjectId) == InterfaceId)
                                {
                                    InterfaceBus = tempBus;
                                    result = true;
                                    return result;
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if (Convert.ToInt32(tempObj.ObjectId) == InterfaceId)
                                                {
                                                    InterfaceBus = tempBus;
                                                    result = true;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                result = false;

                return result;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][IsInterface]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method checks if a bus belongs to a gateway
        /// </summary>
        /// <param name="GatewayId">database identifier of the getaway</param>
        /// <param name="GatewayBus">the tracked bus</param>
        /// <returns>true if the bus belongs to a gateway</returns>
        private bool IsGateway(int GatewayId, out Bus GatewayBus)
        {
            bool result;
            try
            {
                GatewayBus = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                // Only ordinary objects are searched, so interfaces
                                                // always return false here.
                                                if (Convert.ToInt32(tempObj.ObjectId) == GatewayId)
                                                {
                                                    GatewayBus = tempBus;
                                                    result = true;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }
                result = false;

                return result;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][IsGateway]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method checks if a certain object has the defined keyobjetc
        /// </summary>
        /// <param name="objectId">database identifier of the object</param>
        /// <param name="keyObject">the keyobject to compare</param>
        /// <returns>
        /// true if the objecs has the defined keyobject
        /// </returns>
        private bool CompareKeyObject(int objectId, string keyObject)
        {
            bool result;

            try
            {
                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                // The KeyObject comparison is a case-sensitive string comparison.
                                if ((Convert.ToInt32(tempObj.ObjectId) == objectId) &&
                                        tempObj.KeyObject.Equals(keyObject))
                                {
                                    result = true;
                                    return result;
                                }
                            }
                        }

                        // object collection
                        if (tempBus.SystemList != null)
                        {
                            foreach (parse.System tempSystem in tempBus.SystemList)
                            {
                                if (tempSystem.CollectionObjectsList != null)
                                {
                                    foreach (CollectionObjects tempCo in tempSystem.CollectionObjectsList)
                                    {
                                        if (tempCo.ObjectList != null)
                                        {
                                            foreach (parse.Object tempObj in tempCo.ObjectList)
                                            {
                                                if ((Convert.ToInt32(tempObj.ObjectId) == objectId) &&
                                                        tempObj.KeyObject.Equals(keyObject))
                                                {
                                                    result = true;
                                                    return result;
                                                }
                                            }
                                        }
                                    }
                                }

                            }
                        }

                    }
                }
                result = false;

                return result;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][CompareKeyObject]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        ///  The method gets the bus belonging to the interface
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <returns>the bus belonging to the interface</returns>
        private Bus GetInterfaceBusIn(int InterfaceId)
        {
            Bus foundBus;

            try
            {
                foundBus = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                if (Convert.ToInt32(tempObj.ObjectId) == InterfaceId)
                                {
                                    // found
                                    foundBus = tempBus;

                                    return foundBus;
                                }
                            }
                        }
                    }
                }

                return foundBus;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetInterfaceBusIn]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        ///  The method gets the bus of the objects controlled by the interface
        /// </summary>
        /// <param name="InterfaceId">database identifier of the interface</param>
        /// <returns>the bus of the objects controlled by the interface</returns>
        private Bus GetInterfaceBusOut(int InterfaceId)
        {
            Bus foundBus;

            try
            {
                foundBus = null;

                if ((mhpApp != null) &&
                        (mhpApp.ApartmentFunctions != null) &&
                        (mhpApp.ApartmentFunctions.BusList != null))
                {
                    foreach (Bus tempBus in mhpApp.ApartmentFunctions.BusList)
                    {
                        // interface collection
                        if (tempBus.CollectionInterface != null)
                        {
                            foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                            {
                                if (Convert.ToInt32(tempObj.ObjectId) == InterfaceId)
                                {
                                    // found
                                    foundBus = GetBus(Convert.ToInt32(tempObj.BusOut));

                                    return foundBus;
                                }
                            }
                        }

                    }
                }

                return foundBus;
            }
            catch (Exception e)
            {
                BFLog.LogException("[babelfishreader][GetInterfaceBusOut]", e);
                throw new BTException(0, babelfishutil.RM.GetString("babelfishreader.core.general.error"));
            }
        }

        /// <summary>
        /// The method gets objects recursively in the installation (handle the scenario when 41 -> 40 or 140 -> 41 -> 40)
        /// </summary>
        /// <param name="bus">bus to navigate to extract the objects</param>
        /// <param name="goThroughInterface">true - include the navigation also for interfaces controlling objects</param>
        /// <param name="visitedBuses">ids of the buses the walk has already been through</param>
        /// <returns>the objects recursively in the installation</returns>
        private List<parse.Object> GetObjectsRecursiveByBus(Bus bus, bool goThroughInterface, HashSet<string> visitedBuses = null)
        {
            visitedBuses = visitedBuses ?? new HashSet<string>();
            // A missing bus, or one the walk has already been through, gives an empty list. This is
            // how walks end at unknown BusOut ids and on bus links that form a loop.
            if (bus != null && visitedBuses.Add(bus.BusId))
            {
                if ((bus.CollectionInterface != null) &&
                    (bus.CollectionInterface.InterfaceList != null) &&
                            (bus.CollectionInterface.InterfaceList.Count > 0))
                {

                    // GetObjectsByBus applies the room, group, interface and system filters. So
                    // each bus level is filtered before its results are merged.
                    List<parse.Object> res = GetObjectsByBus(Convert.ToInt32(bus.BusId)) ?? new List<parse.Object>();
                    foreach (Interface tempInterface in bus.CollectionInterface.InterfaceList)
                    {
                        // Interfaces of type "74" are crossed only when goThroughInterface is
                        // true. All other interfaces with a BusOut are always followed.
                        if ((!tempInterface.KeyObject.Equals(Interface74KeyObject)) ||
                                goThroughInterface)
                        {
                            if (!string.IsNullOrEmpty(tempInterface.BusOut))
                            res.AddRange(GetObjectsRecursiveByBus(GetBus(Convert.ToInt32(tempInterface.BusOut)), goThroughInterface, visitedBuses));
                        }
                    }
                    return res;
                }
                else
                {
                    return GetObjectsByBus(Convert.ToInt32(bus.BusId)) ?? new List<parse.Object>();
                }
            }
            else
            {
                return new List<parse.Object>();
            }
        }

        /// <summary>
        /// The method applies configured filters on the object list extracted
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplyObjectFilters(List<parse.Object> objectsList)
        {
            // Filters run in a fixed order: bus, system, interface, group, room. Each one narrows
            // the previous result. An empty filter array means no restriction. Once a filter
            // empties the list, null is passed along and the later filters return it unchanged.
            return (ApplyRoomsFilters(ApplyGroupsFilters(ApplyInterfaceFilters(ApplySystemFilters(ApplyBusFilters(objectsList))))));
        }

        /// <summary>
        /// The method applies bus installation filter on the objects configured
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplyBusFilters(List<parse.Object> objectsList)
        {
            IEnumerable<parse.Object> foundObj;
            List<parse.Object> result;

            if ((objFilters != null) &&
                    (objectsList != null) &&
                    (objectsList.Count > 0) &&
                    (objFilters.FilterBusIds != null) &&
                    (objFilters.FilterBusIds.Length > 0))
            {
                foundObj = from obj in objectsList
                           where objFilters.FilterBusIds.Contains(obj.BusId)
                           select obj;

                result = new List<parse.Object>();

                foreach (parse.Object tempObj in foundObj)
                {
                    result.Add(tempObj);
                }

                // When a filter leaves nothing, the result is null rather than an empty list.
                // Callers must check for null.
                if (result.Count <= 0)
                {
                    result = null;
                }
                return result;
            }
            return objectsList;
        }

        /// <summary>
        /// The method applies sytem installation filter on the objects configured
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplySystemFilters(List<parse.Object> objectsList)
        {
            IEnumerable<parse.Object> foundObj;
            List<parse.Object> result;

            if ((objFilters != null) &&
                    (objectsList != null) &&
                    (objectsList.Count > 0) &&
                    (objFilters.FilterSystemIds != null) &&
                    (objFilters.FilterSystemIds.Length > 0))
            {
                foundObj = from obj in objectsList
                           where objFilters.FilterSystemIds.Contains(obj.SystemId)
                           select obj;

                result = new List<parse.Object>();

                foreach (parse.Object tempObj in foundObj)
                {
                    result.Add(tempObj);
                }

                if (result.Count <= 0)
                {
                    result = null;
                }
                return result;
            }
            return objectsList;
        }

        /// <summary>
        /// The method applies interface installation filter on the objects configured
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplyInterfaceFilters(List<parse.Object> objectsList)
        {
            IEnumerable<parse.Object> foundObj;
            List<parse.Object> result;

            if ((objFilters != null) &&
                    (objectsList != null) &&
                    (objectsList.Count > 0) &&
                    (objFilters.FilterInterfaceIds != null) &&
                    (objFilters.FilterInterfaceIds.Length > 0))
            {
                foundObj = from obj in objectsList
                           where objFilters.FilterInterfaceIds.Contains(Convert.ToInt32(obj.ObjectId))
                           select obj;

                result = new List<parse.Object>();

                foreach (parse.Object tempObj in foundObj)
                {
                    result.Add(tempObj);
                }

                if (result.Count <= 0)
                {
                    result = null;
                }
                return result;
            }
            return objectsList;
        }

        /// <summary>
        /// The method applies group filter on the objects configured
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplyGroupsFilters(List<parse.Object> objectsList)
        {
            if ((objFilters != null) &&
                    (objectsList != null) &&
                    (objectsList.Count > 0) &&
                    (objFilters.FilterGroupIds != null) &&
                    (objFilters.FilterGroupIds.Length > 0))
            {
                List<parse.Object> result = new List<parse.Object>();
                foreach (parse.Object tempObj in objectsList)
                {
                    if (IsObjInGroupFilter(tempObj))
                    {
                        result.Add(tempObj);
                    }
                }
                if (result.Count <= 0)
                {
                    result = null;
                }
                return result;
            }
            return objectsList;
        }

        /// <summary>
        /// The method applies rooms filter on the objects configured
        /// </summary>
        /// <param name="objectsList">the objects</param>
        /// <returns>filtered object list</returns>
        private List<parse.Object> ApplyRoomsFilters(List<parse.Object> objectsList)
        {
            if ((objFilters != null) &&
                    (objectsList != null) &&
                    (objectsList.Count > 0) &&
                    (objFilters.FilterRoomIds != null) &&
                    (objFilters.FilterRoomIds.Length > 0))
            {

                List<parse.Object> result = new List<parse.Object>();

                foreach (parse.Object tempObj in objectsList)
                {
                    // Objects without ID_ROOM are dropped whenever a room filter is active.
                    if (tempObj.KeyConfObjectHashtable.ContainsKey("ID_ROOM") &&
                            objFilters.FilterRoomIds.Contains(Convert.ToInt32(tempObj.KeyConfObjectHashtable["ID_ROOM"])))
                    {
                        result.Add(tempObj);
                    }
                }
                if (result.Count <= 0)
                {
                    result = null;
                }
                return result;
            }
            return objectsList;
        }

        /// <summary>
        /// The method checks if an object has a certain group address
        /// </summary>
        /// <param name="Number">group address</param>
        /// <param name="o">object to check</param>
        /// <returns>
        /// true if the object is in the group
        /// false if the object is not in the group
        /// </returns>
        private bool IsObjInGroupNumber(int Number, parse.Object o)
        {
            string kcValue;
            for (int mxInd = 1; mxInd <= 10; mxInd++)
            {
                kcValue = string.Format("G{0}", mxInd);
                // Any of G1 to G10 equal to Number counts as membership, and a value of 0 is
                // compared like any other.
                if (o.KeyConfObjectHashtable.ContainsKey(kcValue) &&
                        (Convert.ToInt32(o.KeyConfObjectHashtable[kcValue]) == Number))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The method checks if an object is contained in a certain configured group (with respect to the loaded filters)
        /// </summary>
        /// <param name="Number">database identifier of the group</param>
        /// <param name="o">database identifier of the object</param>
        /// <returns>
        /// true if the object is in the group
        /// false if the object is not in the group
        /// </returns>
        private bool IsObjInGroupNumberFilterCheck(string Number, parse.Object o)
        {
            string kcValue;
            for (int mxInd = 1; mxInd <= 10; mxInd++)
            {
                kcValue = string.Format("G{0}", mxInd);
                if (o.KeyConfObjectHashtable.ContainsKey(kcValue))
                {
                    // An object is in the group when any G slot holds exactly the group Number as
                    // text. An object is also included when any G slot value appears in the group
                    // filter, even if it is a different group.
                    if (o.KeyConfObjectHashtable[kcValue].ToString().Equals(Number))
                    {
                        return true;
                    }
                    else
                    {
                        // there is a filter per group
                        if ((objFilters != null &&
                            objFilters.FilterGroupIds != null &&
                            objFilters.FilterGroupIds.Length > 0 &&
                            objFilters.FilterGroupIds.Contains(Convert.ToInt32(o.KeyConfObjectHashtable[kcValue])) == true))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The method applies groups filter on the objects configured
        /// </summary>
        /// <param name="o">object to check</param>
        /// <returns>
        /// true if the object belongs to a configured group
        /// false if the object not belongs to a configured group
        /// </returns>
        private bool IsObjInGroupFilter(parse.Object o)
        {
            string kcValue;
            for (int mxInd = 1; mxInd <= 10; mxInd++)
            {
                kcValue = string.Format("G{0}", mxInd);
                // objFilters.FilterGroupIds is read without a null check. Only ApplyGroupsFilters
                // calls this, and it checks first.
                if (o.KeyConfObjectHashtable.ContainsKey(kcValue) &&
                        objFilters.FilterGroupIds.Contains(Convert.ToInt32(o.KeyConfObjectHashtable[kcValue])))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The method checks if an object contains a group information
        /// </summary>
        /// <param name="o">object to check</param>
        /// <returns>
        /// true if the object has group information
        /// false if the object not has group information
        /// </returns>
        private bool ObjContainsGroupKeyConf(parse.Object o)
        {
            string kcValue;
            for (int mxInd = 1; mxInd <= 10; mxInd++)
            {
                kcValue = string.Format("G{0}", mxInd);
                // Having a G key is enough, whatever its value. The value itself is checked later,
                // where only values above zero are linked.
                if (o.KeyConfObjectHashtable.ContainsKey(kcValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The method returns all the interfaces of the installation
        /// </summary>
        /// <returns>all the interfaces of the installation</returns>
        private List<Interface> GetInterfaces()
        {
            List<Interface> foundInterfaces;
            foundInterfaces = new List<Interface>();
            // GetBuses returns null when no installation is loaded. The foreach then throws, so
            // this must only run after a load.
            foreach (Bus tempBus in GetBuses())
            {
                // interface collection
                if (tempBus.CollectionInterface != null)
                {
                    foreach (Interface tempObj in tempBus.CollectionInterface.InterfaceList)
                    {
                        foundInterfaces.Add(tempObj);
                    }
                }
            }
            return foundInterfaces;
        }

        /// <summary>
        /// The method returns all the interfaces connected to bus
        /// </summary>
        /// <param name="b">bus to check</param>
        /// <returns>all the interfaces of connected to bus</returns>
        private List<Interface> GetInterfaceFromBus(Bus b)
        {
            List<Interface> foundInterfaces;
            foundInterfaces = new List<Interface>();

            if (b != null)
            {
                foreach (Interface tempInterface in GetInterfaces())
                {
                    // Matching uses string equality on bus ids. This means "05" and "5" do not
                    // match.
                    if (tempInterface.BusIn.Equals(b.BusId) ||
                        tempInterface.BusOut.Equals(b.BusId))
                    {
                        foundInterfaces.Add(tempInterface);
                    }
                }
            }

            return foundInterfaces;
        }

        /// <summary>
        /// The method returns all the physically connected objects with respect to an interface
        /// </summary>
        /// <param name="i">interface object of the bus connected to BusOut/BusIn</param>
        /// <param name="b">original bus to which objects are connected to with a BusOut/BusIn</param>
        /// <param name="goThroughInterface">flag to further navigate objects installed on a secondary bus connected with the one provided in the method invokation</param>
        /// <param name="visitedBuses">ids of the buses the walk has already been through, which it skips</param>
        /// <returns>all the physically connected objects with respect to an interface</returns>
        private List<parse.Object> GetPhysicalLinkedObjects(Interface i, Bus b, bool goThroughInterface, HashSet<string> visitedBuses = null)
        {
            List<parse.Object> foundObjects = new List<parse.Object>();
            visitedBuses = visitedBuses ?? new HashSet<string>();
            if (b != null && !visitedBuses.Add(b.BusId))
            {
                return foundObjects;
            }
            var interfaceFromBus = GetInterfaceFromBus(b);

            foreach (Interface itf in interfaceFromBus)
            {
                // The interface the walk came through is skipped so the recursion does not step
                // straight back onto the previous bus.
                if (!itf.ObjectId.Equals(i.ObjectId))
                {
                    int parsBus = -1;
                    // The far side of the link is the other end from bus b. For example, an
                    // interface with BusIn "3" and BusOut "5", seen from bus 3, leads to bus 5. If
                    // that end does not parse as an integer, the interface is skipped.
                    if (Int32.TryParse(itf.BusIn.Equals(b.BusId) ? itf.BusOut : itf.BusIn, out parsBus))
                    {
                        // Linking interfaces ("75", "76") are always crossed, and the search
                        // continues recursively from the far bus. Other interfaces add only the
                        // far bus's objects, and only when goThroughInterface is true.
                        if (itf.KeyObject.Equals(Interface76KeyObject) || itf.KeyObject.Equals(Interface75KeyObject))
                        {
                            foundObjects.AddRange(GetObjectsByBus(parsBus) ?? new List<parse.Object>());
                            foundObjects.AddRange(GetPhysicalLinkedObjects(itf, GetBus(parsBus), goThroughInterface, visitedBuses));
                        }
                        else
                        {
                            if (goThroughInterface)
                                foundObjects.AddRange(GetObjectsByBus(parsBus) ?? new List<parse.Object>());
                        }
                    }
                }
            }
            return foundObjects;
        }

        /// <summary>
        /// The method removes the double occurrences of objects in list
        /// </summary>
        /// <param name="lstart">List of the objects</param>
        /// <returns>the filtered list of the objects without the double occurrence</returns>
        private List<parse.Object> RemoveDoubles(List<parse.Object> lstart)
        {
            List<parse.Object> result = new List<parse.Object>();

            foreach (parse.Object obj in lstart)
            {
                // The first occurrence keeps its position.
                if (!result.Contains(obj))
                {
                    result.Add(obj);
                }
            }

            return result;
        }
		
        #endregion
    }
}
