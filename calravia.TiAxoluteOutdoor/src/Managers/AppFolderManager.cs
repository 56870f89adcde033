/*
 * Maps each FolderType to a fixed path on disk and creates or empties those folders for the rest
 * of the program. Init fills a static dictionary once, under a lock, with Folder records. Each
 * path sits under CalraVia and the versioned software name, inside either the user's documents
 * folder or the common application data folder. GetFolder, InitAppFolders and CopyFolder run Init
 * lazily, while CreateFolder, ClearFolder and UninitAppFolders read the dictionary directly and
 * rely on it being filled first. Each Folder carries an attribute (temporary, permanent or
 * session) that decides whether InitAppFolders and UninitAppFolders empty it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common.utils;
using calravia.common.Exceptions;

namespace calravia.TiAxoluteOutdoor.Managers
{
    /// <summary>
    /// Record of one managed folder: its full path, its lifetime attribute and the FolderType under
    /// which AppFolderManager stores it; ToString returns the path.
    /// </summary>
    class Folder
    {
		    private string _path;
		    private FolderAttribute _folderAttribute;
		    private FolderType _folderType;

		    public string Path
		    {
			    get
			    {
				    return _path;
			    }
			    set
			    {
				    _path = value;
			    }
		    }
		    internal FolderAttribute FolderAttribute
		    {
			    get
			    {
				    return _folderAttribute;
			    }
			    set
			    {
				    _folderAttribute = value;
			    }
		    }
		    internal FolderType FolderType
		    {
			    get
			    {
				    return _folderType;
			    }
			    set
			    {
				    _folderType = value;
			    }
		    }

		    // metodi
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
	    #region campi
		    /// <summary>
		    /// Both roots stay null until Init runs, and only Init reads them, to build the folder
		    /// paths.
		    /// </summary>
		    private static string MyDocumentsFolder_BT = null;
		    private static string AppDataFolder_BT = null;
		    /// <summary>
		    /// Keyed by FolderType, so each type has at most one path; Dictionary.Add throws on a
		    /// repeated key, which is why the entries must be added only once.
		    /// </summary>
		    private static Dictionary<FolderType, Folder> foldersDB = new Dictionary<FolderType,Folder>();
		    /// <summary>
		    /// Volatile so that a thread seeing true outside the lock also sees the finished
		    /// dictionary, because Init sets it only after the last Add.
		    /// </summary>
		    private static volatile bool inited = false;
		    private static object plock = new object();
	    #endregion
	    #region metodi

	    private static void Init()
	    {
		    Folder folder;
		    lock (plock)
		    {
		    // Second check inside the lock: two threads may both have seen inited false, and the
		    // one entering second returns here instead of adding duplicate keys.
		    if (inited)
			    return;
		    MyDocumentsFolder_BT = Path.Combine(Path.Combine(
			    Environment.GetFolderPath(Environment.SpecialFolder.Personal), "CalraVia"), AppAttributes.SoftwareNameWithVersion);
		    AppDataFolder_BT = Path.Combine(Path.Combine(
			    Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "CalraVia"), AppAttributes.SoftwareNameWithVersion);

		    // Example path: common application data folder, then CalraVia, then
		    // AppAttributes.SoftwareNameWithVersion, then tmp.
		    folder = new Folder(FolderType.temporaryFolder, Path.Combine(AppDataFolder_BT, "tmp"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);
			
		    folder = new Folder(FolderType.servicePackFolder, Path.Combine(AppDataFolder_BT, "sp_files"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);

		    folder = new Folder(FolderType.systemFolder, Path.Combine(AppDataFolder_BT, "system"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);

		    // The log folder is the only entry under the documents root; every other entry uses
		    // the common application data root.
		    folder = new Folder(FolderType.logFolder, Path.Combine(MyDocumentsFolder_BT, "log"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);

		    folder = new Folder(FolderType.iniFolder, Path.Combine(AppDataFolder_BT, "ini"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);

		    folder = new Folder(FolderType.uplDB, Path.Combine(AppDataFolder_BT, "uplDB"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);

		    folder = new Folder(FolderType.appDB, Path.Combine(AppDataFolder_BT, "appDB"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);

		    folder = new Folder(FolderType.defaultResources, Path.Combine(AppDataFolder_BT, "defaultResources"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);
		    
		    folder = new Folder(FolderType.extraTemporaryFolder, Path.Combine(AppDataFolder_BT, "extraTmp"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);
			
		    // This path lies inside the system folder registered above, so operations on the
		    // system folder's tree can reach the homepage image folder too.
		    folder = new Folder(FolderType.homepageImgFolder, Path.Combine(AppDataFolder_BT, "system", "extra", "4"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    folder = new Folder(FolderType.addBookDB_appdbTpl, Path.Combine(AppDataFolder_BT, "addBook_appdbTpl"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);
		    folder = new Folder(FolderType.addBookDB_imgdbTpl, Path.Combine(AppDataFolder_BT, "addBook_imgdb"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);
		    folder = new Folder(FolderType.addBookDB_impdb, Path.Combine(AppDataFolder_BT, "addBook_impdb"), FolderAttribute.temporary);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    folder = new Folder(FolderType.cfgRestore, Path.Combine(AppDataFolder_BT, "cfgRestore"), FolderAttribute.permanent);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    folder = new Folder(FolderType.guiTemplateWorkingFolder, Path.Combine(AppDataFolder_BT, "guiTemplate"), FolderAttribute.session);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    folder = new Folder(FolderType.lpzContent, Path.Combine(AppDataFolder_BT, "lpzContent"), FolderAttribute.session);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    folder = new Folder(FolderType.guiTemplateWorkingFolderLocalizer, Path.Combine(AppDataFolder_BT, "guiTemplateLoc"), FolderAttribute.session);
		    foldersDB.Add(folder.FolderType, folder);
   	
		    // Set last so that no caller skips Init while the dictionary is still being filled.
		    inited = true;
		    }

	    }

	    /// <summary>
	    /// Throws KeyNotFoundException for a FolderType that Init did not register.
	    /// </summary>
	    public static string GetFolder(FolderType folder)
	    {
		    if (!inited)
			    Init();
		    Folder fld = foldersDB[folder];
		    return fld.Path;
	    }

	    /// <summary>
	    /// ClearFolder runs with daPulire before BTUtil.CreateFolder, so a clear failure surfaces
	    /// as clearFolderError and the create step is not reached.
	    /// </summary>
	    public static void CreateFolder(FolderType folder)
	    {
		    ClearFolder(folder, BTUtil.DeleteOptions.daPulire);
		    BTUtil.CreateFolder(foldersDB[folder].Path);
	    }

	    /// <summary>
	    /// Any failure, a missing key included, is logged under the class and method tag and
	    /// rethrown as a BTException with clearFolderError; the original exception survives only in
	    /// the log.
	    /// </summary>
	    public static void ClearFolder(FolderType folder, BTUtil.DeleteOptions opt)
	    {
		    try
		    {
			    BTUtil.ClearFolder(foldersDB[folder].Path, opt);
		    }
		    catch (Exception ex)
		    {
			    GenericUtility.LogException("[AppFolderManager][ClearFolder]", ex);
			    throw new BTException((int)ErrorCodes.clearFolderError);
		    }
	    }
	    public static void ClearFolder(FolderType folder)
	    {
		    ClearFolder(folder, BTUtil.DeleteOptions.daPulire);
	    }

	    internal static void InitAppFolders()
	    {
		    InitAppFolders(0);
	    }

	    /// <summary>
	    /// A folder is skipped only when every bit of its FolderType value is set in
	    /// FoldersToExclude: a mask of 6 skips types valued 2, 4 or 6 but not 1 or 8, and a mask of
	    /// 0 skips none with a nonzero value. Temporary folders are emptied before creation, while
	    /// permanent and session folders are created but keep their files.
	    /// </summary>
	    internal static void InitAppFolders(int FoldersToExclude)
	    {
		    if (!inited)
			    Init();

		    foreach (Folder f in foldersDB.Values)
		    {
                if ((FoldersToExclude & (int)f.FolderType) != (int)f.FolderType)
                {
                    if (f.FolderAttribute == FolderAttribute.temporary)
                        BTUtil.ClearFolder(f.Path, BTUtil.DeleteOptions.daPulire);
                    BTUtil.CreateFolder(f.Path);
                }
            }
	    }

	    /// <summary>
	    /// Only temporary folders are emptied; permanent and session folders keep their content.
	    /// </summary>
	    internal static void UninitAppFolders()
	    {
		    foreach (Folder f in foldersDB.Values)
		    {
			    if (f.FolderAttribute == FolderAttribute.temporary)
				    BTUtil.ClearFolder(f.Path, BTUtil.DeleteOptions.daPulire);
		    }
	    }

	    /// <summary>
	    /// Both paths come through GetFolder, so this call can initialise the table; any failure, a
	    /// lookup miss included, becomes copyFolderError and the original exception is dropped.
	    /// </summary>
	    internal static void CopyFolder(FolderType sourceFolder, FolderType destFolder)
	    {
		    try
		    {
			    BTUtil.CopyFolder(GetFolder(sourceFolder), GetFolder(destFolder));
		    }
		    catch (Exception)
		    {
            throw new BTException((int)ErrorCodes.copyFolderError);
		    }
	    }

	    #endregion

    }
}
