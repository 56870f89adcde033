using System;
using calravia.BTUtils.validation;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;

namespace calravia.TiAxoluteOutdoor.Managers
{
    /// <summary>
    /// Application folders as bit flags: InitAppFolders(mask) skips the folders whose bits are all
    /// in mask, so temporaryFolder (1) is kept by InitAppFolders(1).
    /// </summary>
    [Flags]
    public enum FolderType
    {
        none = 0, temporaryFolder = 1, servicePackFolder = 1 << 1, systemFolder = 1 << 2, logFolder = 1 << 3,
        iniFolder = 1 << 4, uplDB = 1 << 5, appDB = 1 << 6, defaultResources = 1 << 7, extraTemporaryFolder = 1 << 8,
        homepageImgFolder = 1 << 9, addBookDB_appdbTpl = 1 << 10, addBookDB_imgdbTpl = 1 << 11, addBookDB_impdb = 1 << 12,
        cfgRestore = 1 << 13, guiTemplateWorkingFolder = 1 << 14, lpzContent = 1 << 15, guiTemplateWorkingFolderLocalizer = 1 << 16
    }

    /// <summary>Temporary folders are emptied by InitAppFolders and UninitAppFolders; the others keep their content.</summary>
    public enum FolderAttribute { temporary, permanent, session }

    public delegate void WaitEventHandler(object source, object args);
    public delegate void ProjectFileStatusChangeEventHandler(object source, ProjectFileManager.FileStatus status, object args);
    public delegate void XMLChangedEventHandler();
    public delegate void TreeRootLabelChangesEventHandler(string newLabel);
    public delegate void ProjectStatusChangedEventHandler(object sender, NodeListStatus status);
    public delegate void StartProgressEventHandler(int max);
    public delegate void StopProgressEventHandler();
    public delegate void ReportProgressEventHandler(int value);
    delegate void SafeDrawPropertyGrid(TiPropertyGrid grid, int column, int row, int rowSpan);
}
