/*
 * Serves language packages to clients: each *.lpz zip in the folder is read into a Package by
 * parsing its index.txt. The public operations filter those records by firmware version, device
 * code or language and turn them into LPZFile objects. One instance serves all calls, so the
 * cached list in _packages and the outcome in _result are shared by every client. Each operation
 * other than getLPZPath, setImmediateUpdate and GetResult goes through Run, which catches any
 * exception and records it. Language Unicode ranges are merged and written back as four-digit hex
 * ranges.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using BTLocalizerGUI.LocalizerWCF;

namespace calravia.common.BTLocalizerService
{
    /// <summary>
    /// The localizer service: answers IWCFService from the language packages (*.lpz) in one folder. A package is a zip
    /// holding index.txt (key=value lines: id, version, firmware, devices, default, lang.&lt;id&gt;=ranges; see
    /// packages/gl01/index.txt) and the files for the device. A failed operation returns nothing and GetResult tells why.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public class LocalizerService : IWCFService
    {
        private const string IndexName = "index.txt";

        /// <summary>
        /// Parsed contents of one .lpz file; Files holds the full names of every entry except
        /// index.txt and folder entries.
        /// </summary>
        private class Package
        {
            public string Path, Id, Version, Default;
            public List<string> Firmware = new List<string>(), Devices = new List<string>(), Files = new List<string>();
            public List<SupportedLanguage> Languages = new List<SupportedLanguage>();
        }

        private readonly string _folder;
        private bool _immediateUpdate;
        private List<Package> _packages;
        private OperationResult _result = new OperationResult { Success = true };

        public LocalizerService(string folder)
        {
            // Resolved once against the current directory, so a later change of the current
            // directory does not move the folder.
            _folder = System.IO.Path.GetFullPath(folder);
        }

        /// <summary>
        /// Hosts a service for the packages in folder on address (BasicHttpBinding).
        /// </summary>
        public static ServiceHost Start(string address, string folder)
        {
            // A ServiceHost built on an instance needs InstanceContextMode.Single, which the
            // attribute above sets; the caller owns the opened host and must close it.
            ServiceHost host = new ServiceHost(new LocalizerService(folder));
            host.AddServiceEndpoint(typeof(IWCFService), new BasicHttpBinding(), address);
            host.Open();
            return host;
        }

        /// <summary>
        /// True: the folder is read again on every call; false: the list read last is kept.
        /// </summary>
        public void setImmediateUpdate(bool value)
        {
            _immediateUpdate = value;
        }

        public List<FileForDevice> SaveFilesInPath(LPZFile f, string path)
        {
            return Run(() =>
            {
                Package p = Find(f.PackageName, f.Version);
                using (ZipArchive zip = ZipFile.OpenRead(p.Path))
                    foreach (string name in p.Files)
                    {
                        // Entries keep their folder layout under path: "img/a.png" goes to
                        // path\img\a.png, its folder is created first, and an existing file there
                        // is overwritten.
                        string target = System.IO.Path.Combine(path, name);
                        Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target));
                        zip.GetEntry(name).ExtractToFile(target, true);
                    }
                // Returns the entry names, not the extracted paths.
                return ToLpz(p).FilesForDevice;
            });
        }

        public List<SupportedLanguage> getLanguagesFromDevicesAndFWVersion(List<Device> deviceList, string fwVersion)
        {
            // Languages are grouped by Id across all fitting packages and their ranges merged:
            // "it" with "0020-007E" in one package and "0070-00FF" in another becomes one "it"
            // with "0020-00FF".
            return Run(() => Fitting(deviceList, fwVersion).SelectMany(p => p.Languages).GroupBy(l => l.Id)
                .Select(g => new SupportedLanguage { Id = g.Key, UnicodeRange = Merge(g.SelectMany(l => l.UnicodeRange)) }).ToList());
        }

        /// <summary>
        /// All packages; with noUnicode only those whose characters all lie below 0100 (one byte each).
        /// </summary>
        public List<LPZFile> getLPZs(bool noUnicode)
        {
            // A package passes when every merged range ends below 0x100, so one with "0020-017F"
            // is left out; one with no languages passes, since All holds on an empty list.
            return Run(() => Packages.Where(p => !noUnicode || Merge(p.Languages.SelectMany(l => l.UnicodeRange)).All(r => Bounds(r)[1] < 0x100))
                .Select(ToLpz).ToList());
        }

        /// <summary>
        /// The highest version of each package that fits the firmware version.
        /// </summary>
        public List<LPZFile> getLatestLPZs(string fwVersion)
        {
            // Versions are compared as System.Version, so "1.10" beats "1.9"; a version such as
            // "2" or "1.a" makes the constructor throw, and the call fails.
            return Run(() => Packages.Where(p => p.Firmware.Contains(fwVersion)).GroupBy(p => p.Id)
                .Select(g => ToLpz(g.OrderByDescending(p => new Version(p.Version)).First())).ToList());
        }

        public LPZFile getLPZ(string packageID, string version)
        {
            return Run(() => ToLpz(Find(packageID, version)));
        }

        public List<LPZFile> getLPZsFromDevicesANDFWVersion(List<Device> deviceList, string fwVersion)
        {
            return Run(() => Fitting(deviceList, fwVersion).Select(ToLpz).ToList());
        }

        public List<LPZFile> getLPZsFromLanguageDevicesANDFWVersion(SupportedLanguage lang, List<Device> deviceList, string fwVersion)
        {
            return Run(() => Fitting(deviceList, fwVersion).Where(p => p.Languages.Any(l => l.Id == lang.Id)).Select(ToLpz).ToList());
        }

        public string getLPZPath()
        {
            return _folder;
        }

        /// <summary>
        /// True when list holds exactly the packages (id and version) of the folder.
        /// </summary>
        public bool isUpToDateLPZLists(List<LPZFile> list)
        {
            // Compares sorted "id version" strings, so order does not matter but duplicates do; a
            // null list fails inside Run and yields false.
            return Run(() => list.Select(f => f.PackageName + " " + f.Version).OrderBy(s => s)
                .SequenceEqual(Packages.Select(p => p.Id + " " + p.Version).OrderBy(s => s)));
        }

        public SupportedLanguage getDefaultLanguage(LPZFile f)
        {
            return Run(() =>
            {
                Package p = Find(f.PackageName, f.Version);
                // First throws when default names no lang. entry, and the call fails.
                return p.Languages.First(l => l.Id == p.Default);
            });
        }

        public OperationResult GetResult()
        {
            return _result;
        }

        public int getNumberOfLPZ()
        {
            return Run(() => Packages.Count);
        }

        /// <summary>
        /// Replaces _result on every call; on failure it returns default(T), which is null for
        /// lists and objects, false for bool and 0 for int.
        /// </summary>
        private T Run<T>(Func<T> operation)
        {
            try
            {
                T value = operation();
                _result = new OperationResult { Success = true };
                return value;
            }
            catch (Exception e)
            {
                _result = new OperationResult { Success = false, Message = e.Message, StackTrace = e.StackTrace };
                return default(T);
            }
        }

        private List<Package> Packages
        {
            get
            {
                // The folder is reread when it was never read or when immediate update is on, and
                // files are read in path order. A missing folder gives an empty list; a package
                // that fails to read fails the whole access, and the previous list stays.
                if (_packages == null || _immediateUpdate)
                    _packages = Directory.Exists(_folder) ? Directory.GetFiles(_folder, "*.lpz").OrderBy(s => s).Select(Read).ToList() : new List<Package>();
                return _packages;
            }
        }

        private Package Find(string id, string version)
        {
            // Id and version must match as exact, case-sensitive text.
            Package p = Packages.FirstOrDefault(x => x.Id == id && x.Version == version);
            if (p == null)
                throw new ArgumentException(string.Format("No language package {0} {1} in {2}", id, version, _folder));
            return p;
        }

        /// <summary>
        /// The packages made for the firmware version and for at least one of the devices.
        /// </summary>
        private IEnumerable<Package> Fitting(List<Device> devices, string fwVersion)
        {
            // Firmware is matched as exact text; a package fits as soon as one device's Code is in
            // its devices list.
            return Packages.Where(p => p.Firmware.Contains(fwVersion) && devices.Any(d => p.Devices.Contains(d.Code)));
        }

        private static Package Read(string path)
        {
            Package p = new Package { Path = path };
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                ZipArchiveEntry index = zip.GetEntry(IndexName);
                if (index == null)
                    throw new InvalidDataException(path + " holds no " + IndexName);
                // Entries with an empty Name are folder entries, whose full name ends with '/'.
                p.Files = zip.Entries.Where(e => e != index && e.Name != "").Select(e => e.FullName).ToList();
                using (StreamReader reader = new StreamReader(index.Open()))
                    for (string line; (line = reader.ReadLine()) != null; )
                    {
                        // Lines starting with # or holding no '=' are skipped; the key ends at the
                        // first '=', so a value may itself contain '='.
                        int eq = line.IndexOf('=');
                        if (line.StartsWith("#") || eq < 0)
                            continue;
                        string key = line.Substring(0, eq).Trim(), value = line.Substring(eq + 1).Trim();
                        // The value is split for every line but kept only for list keys. A
                        // repeated id, version, firmware, devices or default key replaces the
                        // earlier value, while lang. lines add up.
                        List<string> list = value.Split(';').Select(s => s.Trim()).Where(s => s != "").ToList();
                        switch (key)
                        {
                            case "id": p.Id = value; break;
                            case "version": p.Version = value; break;
                            case "firmware": p.Firmware = list; break;
                            case "devices": p.Devices = list; break;
                            case "default": p.Default = value; break;
                            default:
                                // Substring(5) drops "lang.", so "lang.zh_CN" gives the Id
                                // "zh_CN".
                                if (key.StartsWith("lang."))
                                    p.Languages.Add(new SupportedLanguage { Id = key.Substring(5), UnicodeRange = list });
                                break;
                        }
                    }
            }
            return p;
        }

        private static LPZFile ToLpz(Package p)
        {
            return new LPZFile
            {
                PackageName = p.Id,
                Version = p.Version,
                SupportedLanguages = p.Languages,
                UnicodeRangeList = Merge(p.Languages.SelectMany(l => l.UnicodeRange)),
                FilesForDevice = p.Files.Select(n => new FileForDevice { Name = n }).ToList()
            };
        }

        /// <summary>
        /// Joins overlapping and adjacent ranges, in order: "0020-007E", "00C0-00FF", "0041-005A" give "0020-007E", "00C0-00FF".
        /// </summary>
        private static List<string> Merge(IEnumerable<string> ranges)
        {
            List<int[]> merged = new List<int[]>();
            foreach (int[] r in ranges.Select(Bounds).OrderBy(r => r[0]))
            {
                int[] last = merged.LastOrDefault();
                // Ranges are sorted by start, so only the last merged range can touch the next
                // one. Because last is the array held in merged, raising its end updates it in
                // place. Adjacent ranges join too: "0020-007E" and "007F-00A0" give "0020-00A0".
                if (last != null && r[0] <= last[1] + 1)
                    last[1] = Math.Max(last[1], r[1]);
                else
                    merged.Add(r);
            }
            // X4 writes at least four upper-case hex digits, so 0x20 becomes "0020".
            return merged.Select(r => r[0].ToString("X4") + "-" + r[1].ToString("X4")).ToList();
        }

        /// <summary>
        /// First and last character of a hex range "0020-007E" (or of a single character "00E9").
        /// </summary>
        private static int[] Bounds(string range)
        {
            string[] ends = range.Split('-');
            // The last piece is the upper end, so a single "00E9" gives 0xE9 for both bounds; text
            // that is not hex makes Convert throw.
            return new[] { Convert.ToInt32(ends[0], 16), Convert.ToInt32(ends[ends.Length - 1], 16) };
        }
    }
}
