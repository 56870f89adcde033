/*
 * Builds two adjacency maps keyed by bus id from the buses of a loaded MyHomeType1. One map
 * follows each interface from its own bus down to its BusOut; the other follows it both ways.
 * Create must run before either query, and again after the model changes, because both queries
 * read the maps and the id-to-bus table it fills. Both queries run the same breadth-first Walk and
 * differ only in the map they pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using calravia.common.Logging;
using calravia.common.babelfishreader.parse;

namespace calravia.common.babelfishreader.core
{
    // The buses of an installation as a graph: each interface links the bus it is listed on to its BusOut.
    public class GraphBus
    {
        private readonly MyHomeType1 mhpApp;
        private readonly Logger log;
        /// <summary>
        /// Walk drops ids that are linked to but missing here, such as a BusOut with no BUS of its
        /// own; a repeated BUS id keeps the last bus read.
        /// </summary>
        private Dictionary<int, Bus> buses;
        private Dictionary<int, List<int>> downLinks, allLinks;

        public GraphBus(MyHomeType1 app, MyHomeType2 mon, Logger logger)
        {
            mhpApp = app;
            log = logger;
        }

        public void Create()
        {
            buses = new Dictionary<int, Bus>();
            downLinks = new Dictionary<int, List<int>>();
            allLinks = new Dictionary<int, List<int>>();
            foreach (Bus bus in mhpApp.ApartmentFunctions.BusList)
            {
                int from = Convert.ToInt32(bus.BusId);
                buses[from] = bus;
                foreach (Interface itf in bus.CollectionInterface.InterfaceList)
                {
                    // An interface whose BusOut is empty or not a number adds no link.
                    if (int.TryParse(itf.BusOut, out int to))
                    {
                        Link(downLinks, from, to);
                        Link(allLinks, from, to);
                        Link(allLinks, to, from);
                    }
                }
            }
            log.Log("[GraphBus][Create]", "{0} buses", buses.Count);
        }

        // The objects of the bus and of every bus below it, each bus once.
        public List<parse.Object> GetReachableObjects(int busId)
        {
            List<parse.Object> found = new List<parse.Object>();
            foreach (Bus bus in Walk(downLinks, busId))
            {
                found.AddRange(bus.CollectionInterface.InterfaceList);
                found.AddRange(bus.SystemList.SelectMany(s => s.CollectionObjectsList).SelectMany(c => c.ObjectList));
            }
            return found;
        }

        // Every other bus joined to this one through interfaces, either way.
        public List<Bus> GetLinkedBuses(int busId)
        {
            return Walk(allLinks, busId).Where(b => Convert.ToInt32(b.BusId) != busId).ToList();
        }

        /// <summary>
        /// Breadth-first: seen is both the visited set and the queue, so the loop bound grows as
        /// ids are appended. From 1 with links {1:[2,3], 2:[3]}, [1] becomes [1,2,3], and 2 then
        /// adds nothing new; the start id is included.
        /// </summary>
        private IEnumerable<Bus> Walk(Dictionary<int, List<int>> links, int start)
        {
            List<int> seen = new List<int> { start };
            for (int k = 0; k < seen.Count; k++)
            {
                if (links.TryGetValue(seen[k], out List<int> next))
                    seen.AddRange(next.Except(seen).ToList());
            }
            return seen.Where(buses.ContainsKey).Select(id => buses[id]);
        }

        private static void Link(Dictionary<int, List<int>> links, int from, int to)
        {
            if (!links.ContainsKey(from))
                links[from] = new List<int>();
            links[from].Add(to);
        }
    }
}
