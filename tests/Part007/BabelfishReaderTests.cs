/*
 * Checks the babelfish reader against two small projects written as XML. Flat has two rooms, two
 * groups and two buses joined by interface 50, and in Ring the two buses link to each other. Load
 * zips the XML into a password-protected archive in a fresh temporary folder and loads it into a
 * new reader. Each test then queries rooms, groups, buses, links, key parameters and filters, or
 * checks the error codes a bad archive gives.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using calravia.common.Exceptions;
using calravia.common.babelfishreader.core;
using calravia.common.babelfishreader.util;
using Ionic.Zip;
using Xunit;
using BfObject = calravia.common.babelfishreader.parse.Object;

namespace calravia.Tests.Part007
{
    public class BabelfishReaderTests
    {
        const string Flat = @"<MYHOME PROJECT_NAME='Flat' VERSION='1.2.3' TYPE='1' DATE='2024-05-01' VALIDATE='1'>
  <ROOM ID='1'/><ROOM ID='2'/>
  <BUS ID='1' LEVEL='1'>
    <INTERFACE ID='50' KEYOBJECT='74' BUSIN='1' BUSOUT='2'><KEYCONF NAME='ADDRESS'><KEYPAR NAME='I3' VALUE='1'/><KEYPAR NAME='I4' VALUE='5'/></KEYCONF></INTERFACE>
    <SYSTEM ID='1'>
      <OBJECT ID='101' KEYOBJECT='2'><KEYCONF NAME='CONF'><KEYPAR NAME='ID_ROOM' VALUE='1'/><KEYPAR NAME='G1' VALUE='12'/></KEYCONF></OBJECT>
      <OBJECT ID='102' KEYOBJECT='3'><KEYCONF NAME='CONF'><KEYPAR NAME='ID_ROOM' VALUE='2'/><KEYPAR NAME='G1' VALUE='13'/></KEYCONF></OBJECT>
      <GROUP ID='10' NUMBER='12' LIGHTZONE='1'/><GROUP ID='11' NUMBER='13' LIGHTZONE='4'/>
    </SYSTEM>
  </BUS>
  <BUS ID='2' LEVEL='2'>
    <SYSTEM ID='2'><OBJECT ID='201' KEYOBJECT='127'><KEYCONF NAME='CONF'><KEYPAR NAME='ID_ROOM' VALUE='1'/></KEYCONF></OBJECT></SYSTEM>
  </BUS>
</MYHOME>";

        // Two buses, each with a linking interface to the other
        const string Ring = @"<MYHOME PROJECT_NAME='Ring' VERSION='1.2.3' TYPE='1' DATE='2024-05-01' VALIDATE='1'>
  <BUS ID='1' LEVEL='1'>
    <INTERFACE ID='60' KEYOBJECT='75' BUSIN='1' BUSOUT='2'/>
    <SYSTEM ID='1'><OBJECT ID='101' KEYOBJECT='2'/></SYSTEM>
  </BUS>
  <BUS ID='2' LEVEL='2'>
    <INTERFACE ID='61' KEYOBJECT='75' BUSIN='2' BUSOUT='1'/>
    <SYSTEM ID='2'><OBJECT ID='201' KEYOBJECT='127'/></SYSTEM>
  </BUS>
</MYHOME>";

        // An archive as the reader expects it (one XML file, the code's password), loaded into a new reader
        static babelfishreader Load(string xml, string entry = "flat_L3.XML", string password = "<ZIP_PASSWORD>")
        {
            // A random folder per call keeps the archives and reader tmp folders of different
            // tests apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string archive = Path.Combine(dir, "flat.mhz");
            using (ZipFile zip = new ZipFile { Password = password })
            {
                zip.AddEntry(entry, xml);
                zip.Save(archive);
            }
            babelfishreader reader = new babelfishreader(Path.Combine(dir, "tmp"), "en");
            reader.LoadInterchangeMHZ(archive);
            return reader;
        }

        static string[] Ids(IEnumerable<BfObject> objects)
        {
            // Ids are sorted as strings, so "50" comes after "201" in the expected arrays.
            return objects.Select(o => o.ObjectId).OrderBy(id => id).ToArray();
        }

        [Fact]
        public void ReadsTheProjectItsRoomsAndItsGroups()
        {
            babelfishreader r = Load(Flat);
            Assert.Equal("Flat", r.GetPrjName());
            // Version 1.2.3 comes back with each part padded to two digits.
            Assert.Equal("01.02.03", r.GetPrjXMLVersion());
            Assert.True(r.IsPrjValidated());
            Assert.Equal(new[] { "1", "2" }, r.GetRooms().Select(room => room.RoomId));
            Assert.Equal(new[] { "10", "11" }, r.GetGroups(babelfishutil.GroupType.All).Select(g => g.GroupId));
            // Of the two groups, only 11 is returned for Curtains.
            Assert.Equal("11", r.GetGroups(babelfishutil.GroupType.Curtains).Single().GroupId);
        }

        [Fact]
        public void FindsObjectsByRoomGroupSystemAndBus()
        {
            babelfishreader r = Load(Flat);
            Assert.Equal(new[] { "101", "201" }, Ids(r.GetObjectsInRoom(1)));
            // Group 10 has NUMBER 12, which is the G1 value of object 101 alone.
            Assert.Equal(new[] { "101" }, Ids(r.GetObjectsByGroup(10)));
            Assert.Equal(new[] { "201" }, Ids(r.GetObjectsBySystem(2)));
            // Interface 50 counts among the objects of its bus.
            Assert.Equal(new[] { "101", "102", "50" }, Ids(r.GetObjectsByBus(1)));
        }

        [Fact]
        public void ReachesTheObjectsBehindAnInterface()
        {
            babelfishreader r = Load(Flat);
            // Both buses can be reached from interface 50, so all four objects come back, the
            // interface included.
            Assert.Equal(new[] { "101", "102", "201", "50" }, Ids(r.GetReachableObjects(50)));
            // The only child is object 201, the one object on the interface's BUSOUT bus 2.
            Assert.Equal(new[] { "201" }, Ids(r.GetChildObjects(50, true)));
            Assert.Equal("1", r.GetObject(201).I1);
            // Bus 2 is linked to bus 1 through interface 50, which has BUSIN 1 and BUSOUT 2.
            Assert.Equal("2", r.GetLinkedBuses(1).Single().BusId);
        }

        [Fact]
        public void WalksBusLinksThatFormALoopOnce()
        {
            // Interfaces 60 and 61 link buses 1 and 2 in both directions, yet the walk ends and
            // lists each object once, with both interfaces included.
            Assert.Equal(new[] { "101", "201", "60", "61" }, Ids(Load(Ring).GetChildObjects(60, true)));
        }

        [Fact]
        public void LooksUpAKeyParameterAndFiltersObjects()
        {
            babelfishreader r = Load(Flat);
            Assert.Equal("12", r.GetKeyParFromKeyConf(101, "CONF")["G1"]);
            // A KEYCONF name that the object lacks gives null.
            Assert.Null(r.GetKeyParFromKeyConf(101, "OTHER"));
            // Only object 102 is in room 2. Object 201 is in room 1 and is filtered out, so
            // interface 50 has no children left.
            r.SetFilter("<FILTER><ROOM ID='2'/></FILTER>", false);
            Assert.Equal(new[] { "102" }, Ids(r.GetObjects()));
            Assert.Empty(r.GetChildObjects(50, true));
        }

        [Fact]
        public void ReportsTheCodesErrors()
        {
            // A wrong password gives code 2, an entry named flat_L2.XML gives 13, and an empty
            // project name gives 7.
            Assert.Equal(2, Assert.Throws<BTException>(() => Load(Flat, password: "wrong")).Code);
            Assert.Equal(13, Assert.Throws<BTException>(() => Load(Flat, "flat_L2.XML")).Code);
            Assert.Equal(7, Assert.Throws<BTException>(() => Load(Flat.Replace("'Flat'", "''"))).Code);
        }
    }
}
