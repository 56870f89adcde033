/*
 * Keeps a static registry that maps each FolderType to a Folder whose path lies under the common
 * application-data folder, in subfolders named by the brand and the versioned software name. Init
 * fills the registry on the first call to GetFolder, ClearFolder or InitAppFolders, and it
 * registers a single entry, the tmp folder. InitAppFolders empties temporary folders and creates
 * each folder that is not excluded. ClearFolder turns deletion errors into a BTException, and
 * UninitAppFolders empties the temporary folders again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using calravia.common.BTLocalizerGUI;
using calravia.common.utils;
using calravia.common.Exceptions;
using calravia.common.ResManager;

namespace calravia.common.BTLocalizer.Managers
{
    /// <summary>
    /// Lifetime of a folder; InitAppFolders and UninitAppFolders empty only the folders marked
    /// temporary.
    /// </summary>
    enum FolderAttribute
    {
        temporary = 0x00,
        permanent = 0x01,
        session = 0x02
    }

    /// <summary>
    /// types of folders
    /// </summary>
    public enum FolderType
    {
        /// <summary>
        /// temporary folder
        /// </summary>
        tmpFolder = 0x02
    }

    class Folder
    {
        string _path;
        FolderAttribute _folderAttribute;
        FolderType _folderType;

        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        internal FolderAttribute FolderAttribute
        {
            get { return _folderAttribute; }
            set { _folderAttribute = value; }
        }

        internal FolderType FolderType
        {
            get { return _folderType; }
            set { _folderType = value; }
        }

        public Folder(FolderType folderType, string path, FolderAttribute folderAttribute)
        {
            _path = path;
            _folderAttribute = folderAttribute;
            _folderType = folderType;
        }

        public override string ToString()
        {
            return _path;
        }
    }

    class AppFolderManager
    {
        static string AppDataFolder_BTLocalization = null;
        
        /// <summary>
        /// Registry keyed by FolderType; Init fills it and the methods below read it.
        /// </summary>
        static Dictionary<FolderType, Folder> foldersDB = new Dictionary<FolderType, Folder>();

        static bool inited = false;
        static object plock = new Object();

       
        /// <summary>
        /// Initialize envirorment
        /// </summary>
        static void Init()
        {
            lock (plock)
            {
                // Builds CommonApplicationData\Brand\SoftwareNameWithVersion and registers its tmp
                // subfolder as a temporary folder.
                AppDataFolder_BTLocalization = Path.Combine(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                AppAttributes.Brand), AppAttributes.SoftwareNameWithVersion);

                Folder f = new Folder(FolderType.tmpFolder, Path.Combine(AppDataFolder_BTLocalization, "tmp"), FolderAttribute.temporary);
                foldersDB.Add(f.FolderType, f);

                // Set last, so the callers' inited checks skip Init only once the registry holds
                // the tmp entry.
                inited = true;

            }
        }

        /// <summary>
        /// Retrieve the folder path from the given folder.
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static String GetFolder(FolderType folder)
        {
            if (!inited)
                Init();
            // The Dictionary indexer throws KeyNotFoundException for a type that Init did not
            // register.
            Folder f = foldersDB[folder];
            return f.Path;
        }

        /// <summary>
        /// Create the folder for the given folder type.
        /// </summary>
        /// <param name="folder"></param>
        public static void CreateFolder(FolderType folder)
        {
           // Empties the folder first and then creates its path. ClearFolder runs Init when it is
           // needed, so foldersDB is already filled before the indexer on the next line reads it.
           ClearFolder(folder, BTUtil.DeleteOptions.Folders);
           BTUtil.CreateFolder(foldersDB[folder].Path);
        }

        /// <summary>
        /// Clear the folder for the given folder type.
        /// </summary>
        /// <param name="folder"></param>
        public static void ClearFolder(FolderType folder, BTUtil.DeleteOptions opt)
        {
            if (!inited)
                Init();
            try
            {
                BTUtil.ClearFolder(foldersDB[folder].Path, opt);
            }
            catch
            {
                // Any failure from BTUtil.ClearFolder becomes a BTException. Its text is localized
                // when BTLocalizerUtils.RM has been set and a fixed English message otherwise.
                if (BTLocalizerUtils.RM!=null)
                    throw new BTException(BTLocalizerUtils.RM.GetString("BTLocalizerGUI.cantCancelTmpDir"));
                else
                    throw new BTException("unable to delete folder");
            }

           
        }
       
        /// <summary>
        /// Initialize all application folders.
        /// </summary>
        internal static void InitAppFolders()
        {
            // A mask of 0 excludes nothing, so every registered folder is prepared.
            InitAppFolders(0);
        }


        /// <summary>
        /// Initialize all application folders.
        /// </summary>
        internal static void InitAppFolders(int FoldersToExclude)
        {
            if (!inited)
                Init();

            // FoldersToExclude is a bit mask of FolderType values, and a folder is skipped when
            // all its type bits are set. With mask 0x02, tmpFolder (0x02) gives 0x02 & 0x02 ==
            // 0x02 and is skipped; with mask 0 the test gives 0, and the folder is emptied and
            // recreated.
            foreach (Folder f in foldersDB.Values)
            {
                // check for exclusion
                if ((FoldersToExclude & (int)f.FolderType) == (int) f.FolderType)
                    continue;

                // check atrribute
                if (f.FolderAttribute == FolderAttribute.temporary)
                    BTUtil.ClearFolder(f.Path, BTUtil.DeleteOptions.Folders);

                // Only temporary folders are emptied above; folders with any other attribute are
                // created without being cleared first.
                BTUtil.CreateFolder(f.Path);
            }
        }

        /// <summary>
        /// Delete all application folders
        /// </summary>
        internal static void UninitAppFolders()
        {
           // Only temporary folders are emptied. This method does not call Init, so it acts only
           // on entries that an earlier call registered.
           foreach (Folder f in foldersDB.Values)
           {
               // check atrribute
               if (f.FolderAttribute == FolderAttribute.temporary)
                   BTUtil.ClearFolder(f.Path, BTUtil.DeleteOptions.Folders);
           }
        }



    }
}
