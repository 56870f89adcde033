/*
 * Reads two kinds of MYHOME XML file: parseType1 checks the header attributes and builds the room
 * and bus tree, while parseType2 only checks the root. Each failed check logs its code and throws
 * a BTException with a message looked up under babelfishreader.core.parse. MhpApp and MhpMon are
 * set only once their file has passed. checkXMLConfiguration is then called with the number of
 * files found, to make sure each expected model exists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using calravia.common.Exceptions;
using calravia.common.Logging;
using calravia.common.babelfishreader.util;

namespace calravia.common.babelfishreader.parse
{
    // Reads the XML files of an Interchange MH archive into MyHomeType1 (_L3) and MyHomeType2 (_L2).
    public class XmlConfigurationManager
    {
        private const string RootName = "MYHOME";
        private readonly Logger log;

        public XmlConfigurationManager(Logger logger)
        {
            log = logger;
        }

        public MyHomeType1 MhpApp { get; private set; }

        public MyHomeType2 MhpMon { get; private set; }

        public void parseType1(string file)
        {
            XElement root = Load(file);
            MyHomeType1 app = new MyHomeType1 { PROJECT_NAME = Attr(root, "PROJECT_NAME") };
            if (app.PROJECT_NAME.Trim().Length == 0)
                throw Error(7, "invalidProjectName");

            // Each dot-separated part becomes its number, or -1 if it does not parse. "3.2.1"
            // passes, while "3.x.1", "3.2" and a missing VERSION (one empty part) all give error
            // 4.
            int[] version = Attr(root, "VERSION").Split('.').Select(v => int.TryParse(v, out int n) ? n : -1).ToArray();
            if (version.Length != 3 || version.Any(v => v < 0))
                throw Error(4, "softwareVersionError");
            app.XmlVmajInt = version[0];
            app.XmlVminInt = version[1];
            app.XmlRevInt = version[2];

            app.XmlData = new XmlData { Type = Attr(root, "TYPE"), Date = Attr(root, "DATE"), Validate = Attr(root, "VALIDATE") };
            // TYPE, DATE and VALIDATE are only checked here; the model keeps the strings.
            if (!int.TryParse(app.XmlData.Type, out _))
                throw Error(5, "xmlParserTypeError");
            if (!DateTime.TryParse(app.XmlData.Date, CultureInfo.InvariantCulture, DateTimeStyles.None, out _))
                throw Error(8, "invalidDate");
            if (!int.TryParse(app.XmlData.Validate, out _))
                throw Error(3, "xmlValidationError");

            // Only ROOM and BUS elements directly under the root are read.
            app.MyRooms = new MyRooms { RoomList = root.Elements("ROOM").Select(r => new Room { RoomId = Attr(r, "ID") }).ToList() };
            app.ApartmentFunctions = new ApartmentFunctions { BusList = root.Elements("BUS").Select(ReadBus).ToList() };
            // MhpApp is assigned last, so a file that fails a check leaves the previous model in
            // place.
            MhpApp = app;
        }

        public void parseType2(string file)
        {
            Load(file);
            MhpMon = new MyHomeType2();
        }

        // The files read must be the files found: the _L3 model always, the _L2 model when there were two.
        public void checkXMLConfiguration(int fileCount)
        {
            // For example, two files found but only _L3 parsed gives error 2, and so does one file
            // found while an _L2 model exists.
            if (MhpApp == null || (fileCount > 1) != (MhpMon != null))
                throw Error(2, "xmlParsingError");
        }

        private XElement Load(string file)
        {
            // Malformed XML throws from XDocument.Load itself, not as a BTException.
            XElement root = XDocument.Load(file).Root;
            if (root.Name != RootName)
                throw Error(5, "xmlParserTypeError");
            return root;
        }

        private static Bus ReadBus(XElement bus)
        {
            // Every system gets exactly one CollectionObjects holding all of its OBJECT elements.
            return new Bus
            {
                BusId = Attr(bus, "ID"),
                Level = Attr(bus, "LEVEL"),
                CollectionInterface = new CollectionInterface
                {
                    InterfaceList = bus.Elements("INTERFACE").Select(i => ReadObject(new Interface { BusIn = Attr(i, "BUSIN"), BusOut = Attr(i, "BUSOUT") }, i)).ToList()
                },
                SystemList = bus.Elements("SYSTEM").Select(s => new System
                {
                    SystemId = Attr(s, "ID"),
                    CollectionObjectsList = new List<CollectionObjects>
                    {
                        new CollectionObjects { ObjectList = s.Elements("OBJECT").Select(o => ReadObject(new Object(), o)).ToList() }
                    },
                    CollectionGroup = new CollectionGroup
                    {
                        GroupList = s.Elements("GROUP").Select(g => new Group { GroupId = Attr(g, "ID"), Number = Attr(g, "NUMBER"), LightZone = Attr(g, "LIGHTZONE") }).ToList()
                    }
                }).ToList()
            };
        }

        private static T ReadObject<T>(T obj, XElement e) where T : Object
        {
            obj.ObjectId = Attr(e, "ID");
            obj.KeyObject = Attr(e, "KEYOBJECT");
            // IDITEM stays null when missing, unlike the attributes read through Attr, which
            // become empty strings.
            obj.IDItem = (string)e.Attribute("IDITEM");
            foreach (XElement kc in e.Elements("KEYCONF"))
            {
                KeyConfObject conf = new KeyConfObject { KeyConf = Attr(kc, "NAME") };
                foreach (XElement kp in kc.Elements("KEYPAR"))
                {
                    conf.keyParObjectListProperty[Attr(kp, "NAME")] = Attr(kp, "VALUE");
                    // A KEYPAR name repeated inside the object overwrites the earlier value in the
                    // hashtable; within one KEYCONF it also overwrites the earlier value in that
                    // KEYCONF's list.
                    obj.KeyConfObjectHashtable[Attr(kp, "NAME")] = Attr(kp, "VALUE");
                }
                obj.KeyConfObjectListProperty.Add(conf);
            }
            return obj;
        }

        private static string Attr(XElement e, string name)
        {
            return (string)e.Attribute(name) ?? string.Empty;
        }

        /// <summary>
        /// Logs the error and returns the exception for the caller to throw. The key is a suffix:
        /// invalidDate is looked up as babelfishreader.core.parse.invalidDate.
        /// </summary>
        private BTException Error(int code, string key)
        {
            log.Log("[XmlConfigurationManager]", "Error {0}: {1}", code, key);
            return new BTException(code, babelfishutil.RM.GetString("babelfishreader.core.parse." + key));
        }
    }
}
