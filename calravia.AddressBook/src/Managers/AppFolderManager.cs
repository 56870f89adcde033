/*
 * Keeps a process-wide table that maps each folder type to one folder path, filled through
 * SetFolder and read through GetFolder. SetFolder must run for a type before GetFolder asks for
 * it, because the lookup uses the dictionary indexer and throws KeyNotFoundException when the type
 * is absent.
 */
using System.Collections.Generic;

namespace calravia.AddressBook.Managers
{
    class Folder
    {
        private string _path;
        public string Path
        {
            get { return _path; }
            set { _path = value; }
        }

        private FolderAttribute _folderAttribute;
        internal FolderAttribute FolderAttribute
        {
            get { return _folderAttribute; }
            set { _folderAttribute = value; }
        }

        private FolderType _folderType;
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
        private static Dictionary<FolderType, Folder> foldersDB;

        static AppFolderManager()
        {
            foldersDB = new Dictionary<FolderType, Folder>();
            foldersDB.Clear();
        }

        public static void SetFolder(FolderType folderType, string path)
        {
            // Every folder stored here starts with the undefined attribute.
            Folder folder = new Folder(folderType, path, FolderAttribute.undefined);
            // Dictionary.Add throws ArgumentException when the type is already present, so each
            // type can be set only once.
            foldersDB.Add(folder.FolderType, folder);
        }

        public static string GetFolder(FolderType folderType)
        {
            return foldersDB[folderType].Path;
        }
    }
}
