/*
 * Holds the parsed installation as a tree. The root MyHomeType1 carries the project's name,
 * version and header data, its rooms and its buses; each bus holds its interfaces and systems, and
 * each system holds its objects and groups. Attribute values are kept as read, mostly as strings.
 * An Interface is an Object with two bus ids, so code that lists objects can take interfaces with
 * them.
 */
using System.Collections;
using System.Collections.Generic;

// The installation model read from the _L3.XML file (see the README for the XML).
// Inside this namespace "System" and "Object" are the classes below.
namespace calravia.common.babelfishreader.parse
{
    public class MyHomeType1
    {
        public string PROJECT_NAME { get; set; }
        /// <summary>
        /// These are the three numeric parts of the VERSION attribute: "3.2.1" gives 3, 2 and 1.
        /// </summary>
        public int XmlVmajInt { get; set; }
        public int XmlVminInt { get; set; }
        public int XmlRevInt { get; set; }
        public XmlData XmlData { get; set; }
        public MyRooms MyRooms { get; set; }
        public ApartmentFunctions ApartmentFunctions { get; set; }
        public Hashtable RefInterfaceGroups { get; set; }
        public Hashtable RefObjectGroups { get; set; }
    }

    // The optional _L2.XML file: checked on load, nothing in it is read.
    public class MyHomeType2
    {
    }

    public class XmlData
    {
        public string Type { get; set; }
        public string Date { get; set; }
        public string Validate { get; set; }
    }

    public class MyRooms
    {
        public List<Room> RoomList { get; set; }
    }

    public class ApartmentFunctions
    {
        public List<Bus> BusList { get; set; }
    }

    public class Room
    {
        public string RoomId { get; set; }
    }

    public class Bus
    {
        /// <summary>
        /// This is the text of the ID attribute; GraphBus converts it with Convert.ToInt32.
        /// </summary>
        public string BusId { get; set; }
        public string Level { get; set; }
        public CollectionInterface CollectionInterface { get; set; }
        public List<System> SystemList { get; set; }
    }

    public class CollectionInterface
    {
        public List<Interface> InterfaceList { get; set; }
    }

    public class System
    {
        public string SystemId { get; set; }
        /// <summary>
        /// As read by ReadBus, this list holds a single collection with all of the system's
        /// objects.
        /// </summary>
        public List<CollectionObjects> CollectionObjectsList { get; set; }
        public CollectionGroup CollectionGroup { get; set; }
    }

    public class CollectionObjects
    {
        public List<Object> ObjectList { get; set; }
    }

    public class CollectionGroup
    {
        public List<Group> GroupList { get; set; }
    }

    public class Group
    {
        public string GroupId { get; set; }
        public string Number { get; set; }
        public string LightZone { get; set; }
        public int BusId { get; set; }
        public int SystemId { get; set; }
    }

    public class Object
    {
        public string ObjectId { get; set; }
        public string KeyObject { get; set; }
        public string IDItem { get; set; }
        public string I1 { get; set; }
        public string I2 { get; set; }
        public int Type { get; set; }
        public int BusId { get; set; }
        public int SystemId { get; set; }
        public string BusLevel { get; set; }
        /// <summary>
        /// There is one entry per KEYCONF, in document order. A KEYPAR name used in two KEYCONFs
        /// keeps both values here, while the hashtable below keeps only the later one.
        /// </summary>
        public List<KeyConfObject> KeyConfObjectListProperty { get; } = new List<KeyConfObject>();
        // Every KeyPar of every KeyConf, name -> value (ID_ROOM, IS_GATEWAY, G1..G10, I3, I4, ...)
        public Hashtable KeyConfObjectHashtable { get; } = new Hashtable();
    }

    public class Interface : Object
    {
        public string BusIn { get; set; }
        /// <summary>
        /// GraphBus links the interface's bus to this id only when it parses as an integer.
        /// </summary>
        public string BusOut { get; set; }
    }

    public class KeyConfObject
    {
        public string KeyConf { get; set; }
        public KeyParObjectList keyParObjectListProperty { get; } = new KeyParObjectList();
    }

    // The KeyPar entries of one KeyConf, name -> value.
    public class KeyParObjectList : Dictionary<string, string>
    {
    }
}
