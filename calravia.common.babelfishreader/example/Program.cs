/*
 * Loads one archive into a babelfishreader and prints what it read: the project's name, version
 * and date, every room, the groups of all types and the objects of one room. If the archive fails
 * to load, it prints the BTException's code and message and ends the run before anything else is
 * printed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calravia.common.Exceptions;
using calravia.common.babelfishreader.core;
using calravia.common.babelfishreader.parse;
using calravia.common.babelfishreader.util;
using BfObject = calravia.common.babelfishreader.parse.Object;

// Loads an installation archive (the sample beside the program by default) and prints its rooms,
// its groups and the objects of one room: example.exe [archive] [room id]
class Program
{
    static void Main(string[] args)
    {
        string archive = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample.mhz");
        // The second argument must be a whole number, or int.Parse throws before anything is
        // loaded; without it, room 1 is listed.
        int roomId = args.Length > 1 ? int.Parse(args[1]) : 1;
        babelfishreader reader = new babelfishreader(Path.Combine(Path.GetTempPath(), "babelfishreader-example"), "en");
        try
        {
            reader.LoadInterchangeMHZ(archive);
        }
        catch (BTException e)
        {
            Console.WriteLine("Error {0}: {1}", e.Code, e.Message);
            return;
        }

        Console.WriteLine("Project: {0}, version {1}, {2}", reader.GetPrjName(), reader.GetPrjXMLVersion(), reader.GetPrjDate());
        foreach (Room room in reader.GetRooms())
            Console.WriteLine("Room {0}", room.RoomId);
        foreach (Group group in reader.GetGroups(babelfishutil.GroupType.All) ?? new List<Group>())
            Console.WriteLine("Group {0}: number {1}, type {2}, bus {3}, system {4}", group.GroupId, group.Number,
                (babelfishutil.GroupType)Convert.ToInt32(group.LightZone), group.BusId, group.SystemId);
        Console.WriteLine("Objects in room {0}:", roomId);
        foreach (BfObject obj in reader.GetObjectsInRoom(roomId) ?? new List<BfObject>())
            Console.WriteLine("  object {0}: key object {1}, bus {2}, system {3}", obj.ObjectId, obj.KeyObject, obj.BusId, obj.SystemId);
    }
}
