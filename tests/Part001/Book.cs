/*
 * Sets up the address-book library once for the test process and builds its data. The static
 * constructor makes a fresh temp root with the five library folders, copies the two templates
 * named in appSettings into them and calls AddressBookLauncher.Init on them. Data, Apt and Member
 * fill a DataSetImpData by hand. Archive turns that dataset into a password zip of per-table
 * schema and data files, and Db and Read write it to, and load it back from, a pemono.db copied
 * from the template. Any first use of Book runs the constructor, so the template folder is set
 * before Db looks it up.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.IO;
using System.Reflection;
using calravia.AddressBook;
using calravia.AddressBook.DB;
using calravia.AddressBook.Managers;
using calravia.common.utils;

namespace calravia.Tests.Part001
{
    /// <summary>
    /// Address-book data for the tests: the library initialised once on folders of its own, and
    /// contact archives and databases made from a DataSetImpData.
    /// </summary>
    internal static class Book
    {
        public const string DbName = "pemono.db";

        /// <summary>
        /// Archive writes these sixteen tables in this order, each as a .XSD and a .XML file, so an
        /// archive holds 32 entries.
        /// </summary>
        private static readonly string[] ArchiveTables = {
            "ANA_APT", "ANA_APT_TYPE", "ANA_BADGE", "ANA_BADGE_FUNCTION", "ANA_BADGE_TYPE", "ANA_CONFIG", "ANA_DB", "ANA_DESCRI_BLOCK",
            "ANA_DESCRI_BLOCK_FLOOR", "ANA_EXTERNAL_UNIT", "ANA_MEMBER", "ANA_MEMBER_TYPE", "ANA_SWITCHBOARD", "ASS_BADGE_FUNCTION",
            "ASS_MEMBER_APT", "ASS_MEMBER_BADGE" };

        static Book()
        {
            string root = NewFolder();
            string[] folders = { "appDB", "appdbTpl", "impdb", "imgdb", "tmp" };
            foreach (string f in folders) Directory.CreateDirectory(Path.Combine(root, f));
            // The templates come from the db folder beside the test binaries and are copied before
            // Init, so the library's folders already hold them when it receives the paths.
            Copy("dbTplName", Path.Combine(root, "appdbTpl"));
            Copy("imgDbTpl", Path.Combine(root, "imgdb"));
            // The program's tests may have initialised the library on their folders: the folders are
            // set only once a process, so they are forgotten first.
            ((System.Collections.IDictionary)typeof(AppFolderManager).GetField("foldersDB", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
            // The paths go to Init in the order of the folders array: appDB, appdbTpl, impdb,
            // imgdb, tmp.
            AddressBookLauncher.Init("eng", 0, Path.Combine(root, folders[0]), Path.Combine(root, folders[1]), Path.Combine(root, folders[2]),
                                     Path.Combine(root, folders[3]), Path.Combine(root, folders[4]));
        }

        public static string NewFolder()
        {
            // The "N" format gives 32 hex digits without dashes, so each call yields a new empty
            // folder; nothing here deletes these folders.
            string dir = Path.Combine(Path.GetTempPath(), "calravia-001-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        private static void Copy(string setting, string folder)
        {
            // A missing setting gives null, and Path.Combine then throws; an existing copy of the
            // file is overwritten.
            string name = ConfigurationManager.AppSettings[setting];
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "db", name), Path.Combine(folder, name), true);
        }

        /// <summary>An address book of plant type 0 (ANA_CONFIG.ID_TYPE 1) whose ids may be alphanumeric (ID_SUBTYPE 1).</summary>
        public static DataSetImpData Data()
        {
            DataSetImpData ds = new DataSetImpData();
            // Rows.Add with values takes them in column order, so each list must follow the typed
            // table's columns.
            ds.ANA_CONFIG.Rows.Add(1L, "test plant", 1L);
            ds.ANA_BADGE_FUNCTION.Rows.Add(1L, "door");
            ds.ANA_BADGE_FUNCTION.Rows.Add(2L, "administrator");
            ds.ANA_BADGE_TYPE.Rows.Add("1", "key");
            ds.ANA_MEMBER_TYPE.Rows.Add(1L, "resident");
            return ds;
        }

        public static void Apt(DataSetImpData ds, string id, long sysAddr, string apt)
        {
            DataRow r = ds.ANA_APT.NewRow();
            r["ID_APT"] = id;
            r["SysAddr"] = sysAddr;
            r["Apt"] = apt;
            // Apt "3B", for example, gives Descri "Apartment 3B"; columns not set keep the
            // defaults NewRow gave them.
            r["Descri"] = "Apartment " + apt;
            ds.ANA_APT.Rows.Add(r);
        }

        /// <summary>A member living in apt, with one badge of the given function.</summary>
        public static void Member(DataSetImpData ds, string id, string name, string surname, string apt, string badge, long function)
        {
            DataRow r = ds.ANA_MEMBER.NewRow();
            r["ID_MEMBER"] = id;
            r["Name"] = name;
            r["Surname"] = surname;
            // Member type 1 and badge type 1 are the rows that Data adds, and function should be
            // one of Data's 1 (door) or 2 (administrator). Each call adds one row to each of five
            // tables.
            r["ID_MEMBER_TYPE"] = 1L;
            r["Public"] = 1L;
            ds.ANA_MEMBER.Rows.Add(r);
            ds.ASS_MEMBER_APT.Rows.Add(id, apt);
            DataRow b = ds.ANA_BADGE.NewRow();
            b["ID_BADGE"] = badge;
            b["ID_TIPO_BADGE"] = 1L;
            ds.ANA_BADGE.Rows.Add(b);
            ds.ASS_MEMBER_BADGE.Rows.Add(id, badge);
            ds.ASS_BADGE_FUNCTION.Rows.Add(badge, function);
        }

        /// <summary>A contact archive as the panel exports it: each table as .XSD and .XML in a zip with the export password.</summary>
        public static string Archive(DataSetImpData ds)
        {
            string dir = NewFolder();
            List<BTUtil.MyZipEntry> entries = new List<BTUtil.MyZipEntry>();
            foreach (string table in ArchiveTables)
            {
                foreach (string ext in new[] { ".XSD", ".XML" })
                {
                    string file = Path.Combine(dir, table + ext);
                    // DataTableCollection gives null for a name not in the dataset, so every
                    // ArchiveTables name must be a table of DataSetImpData; the files go to the
                    // zip root, and the zip is written into the same new folder.
                    if (ext == ".XSD") ds.Tables[table].WriteXmlSchema(file); else ds.Tables[table].WriteXml(file);
                    entries.Add(new BTUtil.MyZipEntry(file, ""));
                }
            }
            string zip = Path.Combine(dir, "contacts.zip");
            BTUtil.Zip(zip, "BT_export", entries);
            return zip;
        }

        /// <summary>Writes ds into folder/pemono.db, made from the template, with the address book's own writer.</summary>
        public static string Db(DataSetImpData ds, string folder)
        {
            string path = Path.Combine(folder, DbName);
            // The template name comes from the same dbTplName setting that the static constructor
            // copied into appdbTpl; an existing pemono.db in folder is replaced.
            File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.appDBTplFolder), ConfigurationManager.AppSettings["dbTplName"]), path, true);
            DBUtility db = Utility("data source=" + path);
            db.dataSetApp = ds;
            db.WriteDB(null, null, DBUtility.DBType.appDB);
            return path;
        }

        public static DataSetImpData Read(string folder)
        {
            DBUtility db = Utility("data source=" + Path.Combine(folder, DbName));
            // Read builds its own DBUtility, so it needs only the file that Db left in folder.
            db.ReadDB(null, null, DBUtility.DBType.appDB);
            return db.dataSetApp;
        }

        private static DBUtility Utility(string connection)
        {
            // Db and Read both set up their DBUtility here: datasets first, then table adapters,
            // then the connection string to the given file.
            DBUtility db = new DBUtility();
            db.InitDtSets();
            db.InitTableAdapters();
            db.SetDatasetConnectionString(connection);
            return db;
        }
    }
}
