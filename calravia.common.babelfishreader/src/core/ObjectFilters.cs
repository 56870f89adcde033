/*
 * Parses a FILTER element, given as a file path or as XML text, into one id array per kind, read
 * from the ID attribute of each matching direct child.
 */
using System.Linq;
using System.Xml.Linq;

namespace calravia.common.babelfishreader.core
{
    // The ids the queries are narrowed to, read from <FILTER><ROOM ID="1"/><BUS ID="2"/>...</FILTER>.
    // No filter (null) or an empty list means no restriction.
    public class ObjectFilters
    {
        public int[] FilterRoomIds { get; private set; }
        public int[] FilterSystemIds { get; private set; }
        public int[] FilterBusIds { get; private set; }
        public int[] FilterInterfaceIds { get; private set; }
        public int[] FilterGroupIds { get; private set; }

        public void RemoveFilter()
        {
            FilterRoomIds = FilterSystemIds = FilterBusIds = FilterInterfaceIds = FilterGroupIds = null;
        }

        public void CreateFilter(string filterXml, bool isFileName)
        {
            XElement root = isFileName ? XElement.Load(filterXml) : XElement.Parse(filterXml);
            FilterRoomIds = Ids(root, "ROOM");
            FilterSystemIds = Ids(root, "SYSTEM");
            FilterBusIds = Ids(root, "BUS");
            FilterInterfaceIds = Ids(root, "INTERFACE");
            FilterGroupIds = Ids(root, "GROUP");
        }

        private static int[] Ids(XElement root, string name)
        {
            // A kind with no elements gives an empty array, not null. An element without ID makes
            // the int cast throw; the kinds before it keep their new arrays and the rest keep
            // their old ones.
            return root.Elements(name).Select(e => (int)e.Attribute("ID")).ToArray();
        }
    }
}
