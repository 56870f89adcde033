/*
 * AppController
 * Singleton class that manage initial application events like launch mainform, init projects, etc...
 */

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using BTLocalizerGUI.LocalizerWCF;

using calravia.AddressBook;
using calravia.BtESUWizard;
using calravia.BtESUWizard.parameters;
using calravia.BtESUWizard.utility;
using calravia.common.BTLocalizer;
using calravia.common.Exceptions;
using calravia.common.ResManager;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor.Managers {
    #region DELEGATES
    /// <summary>
    /// Delegate whose signature matches ManageLocalization, so that method can hand itself to
    /// MainForm.Invoke and run again on the thread that owns the main form.
    /// </summary>
    delegate void SafeCallLocalizer(IWin32Window parent, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e);

    #endregion // End of DELEGATES

    // PUBLISHER of events

    public class AppController {
        /// <summary>
        /// Signature of the work handed to WaitForm by StartWaitFormWork. DisplayAction and
        /// LoadLocalizer both match it; they receive the params array given to StartWaitFormWork as
        /// args and leave a MyOperationResult in e.Result, which StartWaitFormWork returns as
        /// frm.Result.
        /// </summary>
        public delegate void BackgroundOperationDelegate(IWin32Window parent, Object[] args, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e);

        /// <summary>
        /// Travels as args[0] to DisplayAction: newPrj makes it call _prjManager.New with args[1]
        /// to args[4] before building the tree, while loadPrj skips creation and only rebuilds the
        /// tree from the project already committed.
        /// </summary>
        private enum DisplayOperation {
            newPrj = 0,
            loadPrj = 1
        }

        /// <summary>
        /// Single instance, created on the first CreateInstance call and returned by every later
        /// call.
        /// </summary>
        private static AppController instance = null;
        /// <summary>
        /// Lock object that makes the null check and the construction in CreateInstance one step,
        /// so two threads calling together still get one instance.
        /// </summary>
        private static readonly object objLock = new Object();

        /* MEMBER VARIABLES */

        private calravia.common.BTLocalizer.ILocalizationGUILauncher _launcher;

        /// <summary>
        /// Status bar and tree managers are first taken from the constructor, then replaced in
        /// DisplayAction by the new ones stored in AppHelper each time a main form is rebuilt.
        /// </summary>
        private StatusbarManager _statusbarManager;
        private ProjectFileManager _prjManager;
        private TreeViewManager _treeManager;

        /// <summary>
        /// Validity of the current project, written by _prjValidityManager_ProjectValidityChanged.
        /// DownloadExtraAndConfAction reads it before any download, and reloads it from the project
        /// XML when the caller is StartMenu.
        /// </summary>
        private bool _projectIsValid;
        /// <summary>
        /// Shared out target for CheckProjectStatus calls in SaveProject, Exit, UploadAction,
        /// UpdateFirmwareAction and DownloadExtraAndConfAction. Exit(false) does not reset it, so
        /// it acts on whatever value the previous check left here.
        /// </summary>
        private bool Cancel;
        /// <summary>
        /// Receives the cancel flag from RunProtocolOperation for firmware update, download and
        /// device info requests.
        /// </summary>
        private static bool _operationCancelled = false;

        /// <summary>
        /// Unicode range expressions from the last localizer selection, deduplicated across all
        /// languages of the chosen package in ManageLocalization.
        /// </summary>
        public List<String> LocalizatorRegExps {
            get { return _localizatorRegExps; }
            set { _localizatorRegExps = value; }
        }

        private List<String> _localizatorRegExps = new List<String>();

        /// <summary>
        /// Package name of the language package picked in the localizer.
        /// </summary>
        public String LanguageGroup {
            get { return _languageGroup; }
            set { _languageGroup = value; }
        }
        private String _languageGroup = String.Empty;

        /// <summary>
        /// Id of the language picked in the localizer.
        /// </summary>
        public String DeviceLang {
            get { return _deviceLang; }
            set { _deviceLang = value; }
        }
        private String _deviceLang = String.Empty;

        /// <summary>
        /// Created at field initialisation, so it already exists when the constructor calls
        /// AssignEventhandlers; no method in this class replaces it.
        /// </summary>
        private ProjectValidityManager _prjValidityManager = new ProjectValidityManager();

        /// <summary>
        /// Device list that the four-argument RunProtocolOperation passes to the protocol wizard by
        /// default. UploadAction points each entry's Rx folder at the system folder, and an upload
        /// copies received file lists back into matching entries.
        /// </summary>
        public static List<MultiDeviceInfo> MultiDeviceInfo {
            get { return _multiDeviceInfo; }
            set { _multiDeviceInfo = value; }
        }
        private static List<MultiDeviceInfo> _multiDeviceInfo = new List<MultiDeviceInfo>();

        private List<BTFileInfo> emptyList = new List<BTFileInfo>();

        /// <summary>
        /// Reference to the form that has to be regenerated when loading a new project
        /// </summary>
        public static System.Windows.Forms.Form MainFormRef {
            // Wrapper over MainForm; RunProtocolOperation passes it to RunEmbedded as the parent
            // window, so the wizard is tied to whichever main form is current at that moment.
            get { return AppController.MainForm; }
            set { AppController.MainForm = value; }
        }
        /// <summary>
        /// Static reference, replaced with a new MainForm by NewProject and ShowMainForm. Most
        /// members cast it with 'as MainForm', so if it holds any other Form type the cast yields
        /// null and the member access throws NullReferenceException.
        /// </summary>
        private static System.Windows.Forms.Form MainForm;

        /// <summary>
        /// Device information set only by a completed DEVICE_INFO operation, taken from the first
        /// returned device entry.
        /// </summary>
        public static calravia.BtESUWizard.DeviceInfo DevInfo {
            get { return _devInfo; }
            set { _devInfo = value; }
        }
        private static calravia.BtESUWizard.DeviceInfo _devInfo = null;

        #region BACKGROUND THREAD EVENTS
        /// <summary>
        /// To notify the consumer the start of the wait cursor
        /// </summary>
        public event WaitEventHandler StartWait;
        /// <summary>
        /// To notify the consumer the end of the wait cursor
        /// </summary>
        public event WaitEventHandler StopWait;
        #endregion

        /// <summary>
        /// True when Windows Forms controls are locked
        /// </summary>
        private static bool _lockNotifications = false;

        /// <summary>
        /// Returns singleton instance
        /// </summary>
        public static AppController CreateInstance(System.Windows.Forms.Form mainForm, StatusbarManager statusbarManager, ProjectFileManager prjManager, TreeViewManager treeManager) {
            // A later call with different arguments still returns the first instance; those
            // arguments are ignored.
            lock (objLock) {
                if (instance == null)
                    instance = new AppController(mainForm, statusbarManager, prjManager, treeManager);
            }

            return instance;
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        private AppController(System.Windows.Forms.Form mainForm, StatusbarManager statusbarManager, ProjectFileManager prjManager, TreeViewManager treeManager) {
            // The constructor stores the form in the static field, so the singleton and the static
            // RunProtocolOperation share the same main form.
            MainForm = mainForm;
            this._statusbarManager = statusbarManager;

            this._prjManager = prjManager;

            // Init TreeView Manager
            this._treeManager = treeManager;

            // Launcher used by ManageLocalization to show the localizer dialog and read back the
            // chosen package and language.
            this._launcher = new calravia.common.BTLocalizer.LocalizationGUILauncher();

            // The address book is set up once, together with the singleton, using the current
            // language, the logger level and folders resolved through AppFolderManager.
            AddressBookLauncher.Init(GenericUtility.Lang,
                                     AppHelper.MyLogger.GetLevel(),
                                     AppFolderManager.GetFolder(FolderType.appDB),
                                     AppFolderManager.GetFolder(FolderType.addBookDB_appdbTpl),
                                     AppFolderManager.GetFolder(FolderType.addBookDB_impdb),
                                     AppFolderManager.GetFolder(FolderType.addBookDB_imgdbTpl),
                                     AppFolderManager.GetFolder(FolderType.temporaryFolder));
            // Wiring happens last, after every manager field is set, because AssignEventhandlers
            // skips any manager that is still null.
            AssignEventhandlers();
        }

        /// <summary>
        /// Subscribes this controller to manager events. DisplayAction calls UnassignEventhandlers
        /// and then this method again after swapping managers, so each handler stays subscribed
        /// once on the current objects.
        /// </summary>
        private void AssignEventhandlers() {
            // Project File manager event handlers
            if (this._prjManager != null)
                this._prjManager.ProjectFileStatusChanged += new ProjectFileStatusChangeEventHandler(_prjManager_ProjectStatusChanged);

            // Project Validity Manager event handlers
            if (this._prjValidityManager != null) {
                // Progress events drive the wait cursor and the status bar progress; the validity
                // change event updates the stored validity and the status bar icon.
                this._prjValidityManager.StartProgress += new StartProgressEventHandler(_prjValidityManager_StartProgress);
                this._prjValidityManager.StopProgress += new StopProgressEventHandler(_prjValidityManager_StopProgress);
                this._prjValidityManager.ReportProgress += new ReportProgressEventHandler(_prjValidityManager_ReportProgress);
                this._prjValidityManager.ProjectStatusChanged += new ProjectStatusChangedEventHandler(_prjValidityManager_ProjectValidityChanged);
            }

            // Tree Manager event handlers
            if (this._treeManager != null)
                this._treeManager.TreeRootLabelChanges += new TreeRootLabelChangesEventHandler(_treeManager_TreeRootLabelChanges);

            // ExtraFilesManager exposes static events; these handlers only forward them to this
            // controller's own StartWait and StopWait consumers.
            ExtraFilesManager.StartWait += this.ExtraFilesManager_StartWait;
            ExtraFilesManager.StopWait += this.ExtraFilesManager_StopWait;
        }

        /// <summary>
        /// Forwards the end of an extra-files wait to StopWait subscribers; it does nothing when
        /// there are none.
        /// </summary>
        private void ExtraFilesManager_StopWait(object source, object args) {
            if (StopWait != null)
                StopWait.Invoke(source, args);
        }

        /// <summary>
        /// Forwards the start of an extra-files wait to StartWait subscribers; it does nothing when
        /// there are none.
        /// </summary>
        private void ExtraFilesManager_StartWait(object source, object args) {
            if (StartWait != null)
                StartWait.Invoke(source, args);
        }

        /// <summary>
        /// Mirror of AssignEventhandlers. Removal works with a newly created delegate because
        /// delegates compare equal on target and method, and it acts on whatever managers the
        /// fields hold at the time of the call.
        /// </summary>
        private void UnassignEventhandlers() {
            // Project File manager event handlers
            if (this._prjManager != null)
                this._prjManager.ProjectFileStatusChanged -= new ProjectFileStatusChangeEventHandler(_prjManager_ProjectStatusChanged);

            // Project Validity Manager event handlers
            if (this._prjValidityManager != null) {
                this._prjValidityManager.StartProgress -= new StartProgressEventHandler(_prjValidityManager_StartProgress);
                this._prjValidityManager.StopProgress -= new StopProgressEventHandler(_prjValidityManager_StopProgress);
                this._prjValidityManager.ReportProgress -= new ReportProgressEventHandler(_prjValidityManager_ReportProgress);
                this._prjValidityManager.ProjectStatusChanged -= new ProjectStatusChangedEventHandler(_prjValidityManager_ProjectValidityChanged);
            }

            // Tree Manager event handlers
            if (this._treeManager != null)
                this._treeManager.TreeRootLabelChanges -= new TreeRootLabelChangesEventHandler(_treeManager_TreeRootLabelChanges);

            ExtraFilesManager.StartWait -= this.ExtraFilesManager_StartWait;
            ExtraFilesManager.StopWait -= this.ExtraFilesManager_StopWait;
        }

        /// <summary>
        /// Renames the first root node of the main tree; throws if the tree has no nodes yet.
        /// </summary>
        private void _treeManager_TreeRootLabelChanges(string newLabel) {
            (MainForm as MainForm).treeView.Nodes[0].Text = newLabel;
        }

        /// <summary>
        /// Switches to the wait cursor and starts a status bar progress bar with prgMaxValue as its
        /// maximum; it does nothing at all when no status bar manager is set.
        /// </summary>
        private void _prjValidityManager_StartProgress(int prgMaxValue) {
            if (this._statusbarManager == null)
                return;

            MainForm.Cursor = Cursors.WaitCursor;
            this._statusbarManager.StartProgressWait(prgMaxValue);
        }

        /// <summary>
        /// Restores the default cursor and stops the progress bar; it returns at once without a
        /// status bar manager.
        /// </summary>
        private void _prjValidityManager_StopProgress() {
            if (this._statusbarManager == null)
                return;

            MainForm.Cursor = Cursors.Default;
            this._statusbarManager.StopProgressWait();
        }

        /// <summary>
        /// Passes the progress value straight to the status bar.
        /// </summary>
        private void _prjValidityManager_ReportProgress(int prgMaxValue) {
            if (this._statusbarManager == null)
                return;

            this._statusbarManager.ReportProgress(prgMaxValue);
        }

        /// <summary>
        /// Warnings count as well as errors: a project is valid only when the node list reports
        /// neither. The result is stored in the project XML and shown in the status bar. Unlike the
        /// other handlers, this one does not check _statusbarManager for null.
        /// </summary>
        private void _prjValidityManager_ProjectValidityChanged(object sender, BTUtils.validation.NodeListStatus p) {
            _projectIsValid = p.HasNoErrorOrWarnings();

            _prjManager.GetXMLManager().SetPrjValidity(_projectIsValid);

            this._statusbarManager.SetPrjValidity(p);
        }

        /// <summary>
        /// Shows the new file status and its message on the status bar; args becomes null when it
        /// is not a string. The save button is enabled for every status except saved.
        /// </summary>
        private void _prjManager_ProjectStatusChanged(object source, ProjectFileManager.FileStatus currentFileStatus, Object args) {
            if (this._statusbarManager == null)
                return;

            this._statusbarManager.UpdateStatusBar(currentFileStatus, args as String);

            (MainForm as MainForm).ToggleSaveButtonState(currentFileStatus != ProjectFileManager.FileStatus.saved);
        }

        /// <summary>
        /// Performs all needed operations when a new project is requested
        /// </summary>
        /// <param name="sender">Sender of the request.</param>
        /// <param name="projectName">Name of new project</param>
        /// <param name="projectMode">IP/2WIRE</param>
        /// <param name="contactNumber">Max contacts number</param>
        /// <param name="workingMode">Normal/External</param>
        public void NewProject(Form sender, Form parentForm, String projectName, int projectMode, int contactNumber, int workingMode) {
            // Held true for the whole new-project flow and cleared in finally, even when a step
            // throws.
            _lockNotifications = true;

            try {
                // The new form must exist before DisplayAction runs, because that method builds
                // the new status bar from this form's controls.
                MainForm = new MainForm();

                BackgroundOperationDelegate doWorkDelegate = new BackgroundOperationDelegate(DisplayAction);
                // The params become args[0..4] in DisplayAction: the operation, then name, mode,
                // contact number and working mode. Each of the last four is turned into a string
                // with ToString before it reaches ProjectFileManager.New.
                MyOperationResult res = StartWaitFormWork(doWorkDelegate,
                                                          GenericUtility.RM.GetString("pleaseWait"),
                                                          DisplayOperation.newPrj,
                                                          projectName,
                                                          projectMode,
                                                          contactNumber,
                                                          workingMode);

                // An error result from DisplayAction becomes a BTException with newProjectError.
                // The new form has been created by then but is not shown.
                if (res.OperationResult == Result.error)
                    throw new BTException((int)ErrorCodes.newProjectError, String.Empty);

                if (!MainForm.Visible)
                    MainForm.Show();

                // The new main form is shown first and the parent and sender are closed
                // afterwards, so the application always has a visible window.
                if (parentForm != null)
                    parentForm.Dispose();

                sender.Close();

                // Build complete tree: since the project validity is not available yet, the nodes have been
                // built. Now that the validity has been checked, nodes have to be rebuilt.
                _treeManager.BuildAllNodes();
                // The tree is built first and validity checked afterwards with redraw and all
                // checks on, so the nodes can be redrawn with their validity state.
                CheckProjectValidity(this, true, true);

                // A new project counts as not saved but not modified. CheckProjectStatus still
                // routes it to Save, because its skip condition needs IsSaved to be true.
                this._prjManager.SetPrjNotSaved();
                this._prjManager.ResetPrjModified();
            } finally {
                _lockNotifications = false;
            }
        }

        /// <summary>
        /// Performs all needed operations when GUI environment has to be loaded
        /// </summary>
        /// <param name="sender">Sender of the request.</param>
        /// <param name="openMainForm">True to show the main form once the project is loaded</param>
        public bool OpenProject(Form sender, bool openMainForm) {
            // The outer try only guarantees that _lockNotifications is cleared; the inner try
            // decides between rollback and commit.
            try {
                _lockNotifications = true;

                // Stays true on every early exit (no path chosen, localizer cancelled, exception);
                // only the full success path clears it, and the inner finally uses it to roll back
                // or commit.
                bool cancelling = true;

                FolderType temporaryFolder = FolderType.temporaryFolder;

                try {
                    // Clear temporary folder in order not to have interferences with other actions
                    AppFolderManager.ClearFolder(temporaryFolder);
                    // The temporary folder is emptied before the file is chosen. A null path means
                    // nothing was opened and leads to a rollback and a false result.
                    String pathToOpen = this._prjManager.OpenFile();

                    // Repaints the calling form after the file dialog closes.
                    sender.Refresh();

                    if (pathToOpen == null)
                        return false;

                    // The project is opened into the temporary folder first; it reaches the system
                    // folder only in DoCommit.
                    this._prjManager.TryOpen(ProjectFileManager.Operation.openProject,
                                       AppFolderManager.GetFolder(temporaryFolder),
                                       pathToOpen);

                    // When localization is enabled, cancelling the localizer cancels the whole
                    // open, and the inner finally then rolls it back.
                    if (AppAttributes.UseLocalizator) {
                        bool localizerCancelled = false;
                        AppHelper.Controller.LaunchLocalizer(out localizerCancelled);
                        if (localizerCancelled)
                            return false;
                    }

                    cancelling = false;
                    return true;
                } catch (Exception) {
                    // Any exception in the open steps is swallowed and reported as false after the
                    // rollback in finally.
                    return false;
                } finally {
                    // If any of the previous steps returned a success, accomplish with the load of the project
                    if (cancelling) {
                        // On rollback the sender form is shown again so the user is not left
                        // without a window.
                        this._prjManager.RollbackOpen();
                        if (sender != null)
                            sender.Show();
                    } else {
                        // DoCommit runs inside finally after 'return true' has been reached; an
                        // exception thrown here replaces that return value with the exception.
                        this.DoCommit(openMainForm, sender);
                    }
                }
            } finally {
                _lockNotifications = false;
            }
        }

        /// <summary>
        /// Commits an opened project: folders are initialised, the temporary folder is copied into
        /// the system folder and then deleted, the file manager commits, and the main form is
        /// optionally rebuilt. The project is marked saved, and marked modified again only if the
        /// commit changed its validity, so the user is later asked to save.
        /// </summary>
        private void DoCommit(bool openMainForm, Form sender) {
            int systemFolderInitMode = 1;
            AppFolderManager.InitAppFolders(systemFolderInitMode);

            // The copy must come before the clear, because the temporary folder holds the only
            // copy of the extracted project.
            AppFolderManager.CopyFolder(FolderType.temporaryFolder, FolderType.systemFolder);
            AppFolderManager.ClearFolder(FolderType.temporaryFolder, BTUtil.DeleteOptions.Folder);

            bool validityChanged = false;
            this._prjManager.CommitOpen(out validityChanged);

            if (openMainForm)
                ShowMainForm(sender);

            this._prjManager.SetPrjSaved();

            if (validityChanged)
                this._prjManager.SetPrjModified();
        }

        /// <summary>
        /// Rebuilds the main form for a loaded project: DisplayAction runs with loadPrj behind the
        /// wait form, then the form is shown, the sender disposed, the tree rebuilt and a full
        /// validity check run. The result of the wait form is not checked here.
        /// </summary>
        private void ShowMainForm(Form sender) {
            MainForm = new MainForm();

            BackgroundOperationDelegate doWorkDelegate = new BackgroundOperationDelegate(DisplayAction);
            StartWaitFormWork(doWorkDelegate,
                                   GenericUtility.RM.GetString("pleaseWait"),
                                   DisplayOperation.loadPrj);

            if (!MainForm.Visible)
                MainForm.Show();

            if (sender != null)
                sender.Dispose();

            // Build complete tree: since the project validity is not available yet, the nodes have been
            // built. Now that the validity has been checked, nodes have to be rebuilt.
            this._treeManager.BuildAllNodes();
            CheckProjectValidity(this, true, true);
        }

        /// <summary>
        /// Performs all needed operations when save project is requested
        /// </summary>
        /// <param name="sender">Sender of the request.</param>
        public bool SaveProject(Form sender, bool askConfirm) {
            // Plain save, not save-as.
            return this.SaveProject(sender, askConfirm, false);
        }

        /// <summary>
        /// Performs all needed operations when save project is requested
        /// </summary>
        /// <param name="sender">Sender of the request.</param>
        public bool SaveProject(Form sender, bool askConfirm, bool saveAs) {
            // Returns false when the status check, and any save it triggers, is cancelled by the
            // user or fails with an exception.
            this.CheckProjectStatus(this, out Cancel, askConfirm, saveAs);
            sender.Refresh();

            if (Cancel)
                return false;

            return true;
        }

        /// <summary>
        /// Recalculates validity starting from the tree's selected node with redraw on.
        /// </summary>
        public void CheckProjectValidity(Object sender) {
            this._prjValidityManager.RecalculatePrjValidity(this._treeManager.SelectedNode, true);
        }

        public void CheckProjectValidity(Object sender, bool redrawRequired) {
            this._prjValidityManager.RecalculatePrjValidity(this._treeManager.SelectedNode, redrawRequired);
        }

        /// <summary>
        /// Same recalculation with an explicit redraw flag and the option to run all checks; used
        /// after the tree is rebuilt.
        /// </summary>
        public void CheckProjectValidity(Object sender, bool redrawRequired, bool doAllChecks) {
            this._prjValidityManager.RecalculatePrjValidity(this._treeManager.SelectedNode, redrawRequired, doAllChecks);
        }

        /// <summary>
        /// Overload that drops the discardChanges result.
        /// </summary>
        public void CheckProjectStatus(Object sender, out bool cancel, bool askConfirmForSave, bool saveAs) {
            bool discardChanges = false;
            this.CheckProjectStatus(sender, out cancel, out discardChanges, askConfirmForSave, saveAs);
        }

        /// <summary>
        /// Saves only when needed: the project is left alone when it is not modified, not a
        /// save-as, and already saved. Otherwise Save runs, can ask for confirmation, and may
        /// report cancel or discard. Any exception sets cancel to true and is passed to
        /// ManageException. For example, right after NewProject IsSaved is false, so even an
        /// unmodified project goes through Save.
        /// </summary>
        public void CheckProjectStatus(Object sender, out bool cancel, out bool discardChanges, bool askConfirmForSave, bool saveAs) {
            cancel = false;
            discardChanges = false;

            if (!this._prjManager.IsModified() && !saveAs && this._prjManager.IsSaved()) {
                // Console trace for the case where the project is valid and unchanged.
                Console.WriteLine("[CheckProjectStatus] valido + non modificato");
            } else {
                try {
                    this._prjManager.Save(askConfirmForSave, out cancel, out discardChanges, saveAs);
                    if (cancel)
                        return;
                    if (discardChanges)
                        return;
                } catch (Exception e) {
                    // A failed save is treated like a cancel, so callers such as Exit and the
                    // transfer actions stop.
                    cancel = true;
                    GenericUtility.ManageException(e, "[ProjectValidityManager][RecalculatePrjValidity]");
                }
            }
        }

        /// <summary>
        /// Exit that always checks for unsaved changes first.
        /// </summary>
        internal bool Exit() {
            return this.Exit(true);
        }

        /// <summary>
        /// With checkStatus true a cancelled or failed save prevents exit. Folders are
        /// uninitialised before Application.Exit is called.
        /// </summary>
        internal bool Exit(bool checkStatus) {
            if (checkStatus)
                this.CheckProjectStatus(this, out Cancel, true, false);

            if (Cancel) {
                return false;
            }

            AppFolderManager.UninitAppFolders();
            Application.Exit();

            return true;
        }

        #region THREAD METHODS
        /// <summary>
        /// Localizer background Thread
        /// </summary>
        private void LoadLocalizer(IWin32Window parent, Object[] args, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e) {
            // Reports 20 percent before ManageLocalization, which continues from 30.
            worker.ReportProgress(20);

            // args are ignored; LaunchLocalizer passes null for them.
            ManageLocalization(parent, worker, e);
        }// end LoadLocalizer

        /// <summary>
        /// Display background Thread
        /// </summary>
        private void DisplayAction(IWin32Window parent, Object[] args, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e) {
            // Starts from an ok result; only the catch below replaces it with an error.
            e.Result = new MyOperationResult(Result.ok);

            try {
                // New managers replace the ones in AppHelper. The status bar manager takes its
                // control and image list from the current MainForm, which must therefore be a
                // MainForm.
                AppHelper.TreeManager = new TreeViewManager();
                AppHelper.StatusBarManager = new StatusbarManager((MainForm as MainForm).uiStatusBar, (MainForm as MainForm).imageListGeneric);

                // Copy temp references
                this._treeManager = AppHelper.TreeManager;
                // The controller keeps the same references as AppHelper, so later handlers update
                // the new controls.
                this._statusbarManager = AppHelper.StatusBarManager;

                // Re-assign event handlers for controls that have been changed
                this.UnassignEventhandlers();
                // Subscriptions move from the old managers to the new ones held in the fields.
                this.AssignEventhandlers();

                // Progress steps are 20 after setup, 40 after project creation, 60 after node init
                // and 100 after the tree is built.
                worker.ReportProgress(20);

                // Verify type of project to be opened
                if ((DisplayOperation)args[0] == DisplayOperation.newPrj)
                    this._prjManager.New(args[1].ToString(),
                                         args[2].ToString(),
                                         args[3].ToString(),
                                         args[4].ToString());

                worker.ReportProgress(40);

                // Nodes are initialised before BuildTreeView, which shows them in the tree.
                _treeManager.InitNodes();

                worker.ReportProgress(60);

                _treeManager.BuildTreeView();

                worker.ReportProgress(100);
            } catch (Exception exc) {
                // The exception is logged and carried inside the error result; NewProject turns
                // that result into a BTException.
                GenericUtility.LogException("[TiAxoluteOutdoorController][DisplayAction]", exc);
                e.Result = new MyOperationResult(Result.error, exc);
            }
        }// end DisplayAction

        /// <summary>
        /// Shows the wait form while the given operation runs in background
        /// </summary>
        /// <param name="dlg">operation to run</param>
        private static MyOperationResult StartWaitFormWork(BackgroundOperationDelegate dlg, string message, params Object[] args) {
            // ShowDialog blocks until the wait form closes, and the form's Result is returned.
            // When a caller passes a single null for params, args is a null array, not an array
            // holding null.
            WaitForm frm = new WaitForm(dlg, message, args);
            frm.ShowDialog();

            return frm.Result;
        }
        #endregion

        /// <summary>
        /// Adds the icon to the tree image list under key only when that key has no image yet, so a
        /// repeated key keeps the first icon. Errors go to ManageException.
        /// </summary>
        internal void FillTreeIcons(string key, Icon image) {
            try {
                Image existingIcon = (MainForm as MainForm).imageListTree.Images[key];
                if (existingIcon == null) {
                    (MainForm as MainForm).imageListTree.Images.Add(key, image);
                }
            } catch (Exception exc) {
                GenericUtility.ManageException(exc, "[TiAxoluteOutdoorController][FillIcons]");
            }
        }

        /// <summary>
        /// Draw the PropertyGrid in the main form
        /// </summary>
        /// <param name="propertyGrid">a certain PropertyGrid</param>
        public void DrawPropertyGrid(TiPropertyGrid propertyGrid, int column, int row, int rowSpan) {
            // Control.Invoke marshals the drawing to the thread that owns the table layout panel
            // and waits until it finishes.
            SafeDrawPropertyGrid del = DrawPropertyGridImpl;
            (MainForm as MainForm).tableLayoutPanel.Invoke(del, new object[] { propertyGrid, column, row, rowSpan });
        }

        /// <summary>
        /// Replaces everything in the panel with one property grid at the given cell, spanning
        /// rowSpan rows. Layout is suspended during the change so it is computed once on resume.
        /// Exceptions are caught and dropped.
        /// </summary>
        public void DrawPropertyGridImpl(TiPropertyGrid propertyGrid, int column, int row, int rowSpan) {
            try {
                (MainForm as MainForm).tableLayoutPanel.SuspendLayout();
                (MainForm as MainForm).tableLayoutPanel.Controls.Clear();

                (MainForm as MainForm).tableLayoutPanel.Controls.Add(propertyGrid, column, row);
                (MainForm as MainForm).tableLayoutPanel.SetRowSpan(propertyGrid, rowSpan);

                (MainForm as MainForm).tableLayoutPanel.ResumeLayout();
            } catch (Exception) {
            }
        }

        /// <summary>
        /// Add root node to the tree structure
        /// </summary>
        public TreeNode AddRootNode(String name, String label, String imgkey) {
            // The root node added here must be named "root_node" for the lower-level Add methods
            // to find it.
            return (MainForm as MainForm).treeView.Nodes.Add(name, label, imgkey);
        }// end AddRootNode

        /// <summary>
        /// Add first level node to the tree structure
        /// </summary>
        public TreeNode AddFirstLevelNode(String name, String label, String imgkey) {
            // Looks up the root by key; a missing root gives null from the key indexer and a
            // NullReferenceException here. SelectedImageKey is set so the node keeps the same icon
            // when selected.
            TreeNode tmpNode = (MainForm as MainForm).treeView.Nodes["root_node"].Nodes.Add(name, label, imgkey);
            tmpNode.SelectedImageKey = imgkey;

            return tmpNode;
        }// end AddFirstLevelNode

        /// <summary>
        /// Add second level node to the tree structure
        /// </summary>
        /// <param name="fatherNode">first level node</param>
        /// <param name="name">second level node name</param>
        public TreeNode AddSecondLevelNode(TreeNode fatherNode, String name, String label, String imgkey) {
            // The parent is located again by name under the root, so fatherNode must be a direct
            // child of "root_node". With duplicate names the key lookup takes the first match.
            String nameRade = fatherNode.Name;
            TreeNode tmpNode = (MainForm as MainForm).treeView.Nodes["root_node"].Nodes[nameRade].Nodes.Add(name, label, imgkey);
            tmpNode.SelectedImageKey = imgkey;

            return tmpNode;
        }// end AddSecondLevelNode

        /// <summary>
        /// Add third level node to the tree structure
        /// </summary>
        /// <param name="firstFatherNode">first level node</param>
        /// <param name="secondFatherNode">second level node</param>
        /// <param name="name">third level node name</param>
        public TreeNode AddThirdLevelNode(TreeNode firstFatherNode, TreeNode secondFatherNode, String name, String label, String imgkey) {
            // Walks root, then the first-level node, then the second-level node, each by name, so
            // both parents must sit on exactly that path under "root_node".
            String nameRade = firstFatherNode.Name;
            String nameFirstRade = secondFatherNode.Name;
            TreeNode tmpNode = (MainForm as MainForm).treeView.Nodes["root_node"].Nodes[nameRade].Nodes[nameFirstRade].Nodes.Add(name, label, imgkey);
            tmpNode.SelectedImageKey = imgkey;

            return tmpNode;
        }// end AddThirdLevelNode

        /// <summary>
        /// Removes every node, root included, so AddRootNode must run before new child nodes are
        /// added.
        /// </summary>
        public void ClearTreeNode() {
            TreeView tree = (MainForm as MainForm).treeView;
            tree.Nodes.Clear();
        } // END ClearTreeNode

        #region ACTIONS ON FILES

        /// <summary>
        /// Reads a configuration from the device into a new project. After an optional
        /// unsaved-changes check, the temporary folder is cleared, the extra-file lists reset and
        /// the upload wizard run. The downloaded conf.zip is then opened from the temporary folder.
        /// The finally block commits and shows the project on success, or rolls back on cancel or
        /// exception.
        /// </summary>
        internal void UploadAction(Form sender, bool checkProjectStatus) {
            if (checkProjectStatus) {
                this.CheckProjectStatus(this, out Cancel, true, false);

                if (Cancel)
                    return;
            }

            // A return on a cancelled upload, or any exception, leaves this true, so the finally
            // block rolls back.
            bool cancelling = true;

            // Retrieve temporary folder path
            FolderType temporaryFolder = FolderType.temporaryFolder;

            try {
                // Clear temporary folder in order not to have interferences with other actions
                AppFolderManager.ClearFolder(temporaryFolder, BTUtil.DeleteOptions.Folder);

                bool CancelledOperation = false;

                ExtraFilesManager.InitFileManagementLists();

                RunProtocolOperation(OperationType.UPLOAD, out CancelledOperation);

                // A cancelled upload still reaches finally, where RollbackOpen runs.
                if (CancelledOperation)
                    return;

                // Open downloaded file
                this._prjManager.TryOpen(ProjectFileManager.Operation.upload,
                                     AppFolderManager.GetFolder(temporaryFolder),
                                     System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), "conf.zip"));

                cancelling = false;
            } finally {
                // If any of the previous steps returned a success, accomplish with the load of the project
                if (!cancelling) {
                    // The wait cursor covers the commit steps and is restored in the inner finally
                    // even if one of them throws.
                    try {
                        MainForm.Cursor = Cursors.WaitCursor;

                        int systemFolderInitMode = 1;
                        AppFolderManager.InitAppFolders(systemFolderInitMode);

                        this._prjManager.GetAppResources();

                        // Each device's received-files folder is set to the system folder before
                        // CommitOpen runs.
                        foreach (MultiDeviceInfo multiDeviceInfo in MultiDeviceInfo) {
                            multiDeviceInfo.UpdateRxFilesFolder(AppFolderManager.GetFolder(FolderType.systemFolder), null);
                        }

                        bool validityChanged = false;
                        // validityChanged is not used here, since the project is marked modified
                        // below in any case.
                        this._prjManager.CommitOpen(out validityChanged);

                        // Handle files in Upload configuration
                        ExtraFilesManager.ManageUploadedExtraFiles();
                    } finally {
                        MainForm.Cursor = Cursors.Default;
                    }
                } else {
                    this._prjManager.RollbackOpen();
                }

                if (!cancelling) {
                    // When the configuration type string is "1" a warning popup is shown before
                    // the main form appears.
                    if (this._prjManager.GetXMLManager().GetConfType() == "1")
                        MessageBox.Show(GenericUtility.RM.GetString("afterUploadPopup"),
                                        GenericUtility.RM.GetString("warning"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);

                    // ShowMainForm replaces _statusbarManager through DisplayAction, so the reset
                    // below acts on the new status bar.
                    ShowMainForm(sender);
                    _statusbarManager.ResetPrjValidity();

                    // An uploaded project is marked not saved and modified, so leaving or another
                    // transfer asks to save it first.
                    this._prjManager.SetPrjNotSaved();
                    this._prjManager.SetPrjModified();
                }
            }
        }

        /// <summary>
        /// Runs the firmware update wizard after an optional unsaved-changes check; the sender is
        /// not used.
        /// </summary>
        internal void UpdateFirmwareAction(Form sender, bool checkProjectStatus) {
            if (checkProjectStatus) {
                this.CheckProjectStatus(this, out Cancel, true, false);

                if (Cancel)
                    return;
            }

            RunProtocolOperation(OperationType.UPDATE_FIRMWARE, out _operationCancelled);
        }
        /// <summary>
        /// Sends extra files and the configuration to the device. It stops if the status check is
        /// cancelled, if the user discards unsaved changes, or if the project is not valid.
        /// </summary>
        internal void DownloadExtraAndConfAction(Form sender, bool checkProjectStatus) {
            if (checkProjectStatus) {
                bool discardChanges = false;
                this.CheckProjectStatus(this, out Cancel, out discardChanges, true, false);

                if (Cancel || discardChanges)
                    return;
            }

            // From StartMenu the stored validity is read from the project XML; otherwise the value
            // from the last validity event is used.
            if (sender is StartMenu)
                this._projectIsValid = this._prjManager.GetXMLManager().GetPrjValidity();

            if (!this._projectIsValid) {
                MessageBox.Show(GenericUtility.RM.GetString("projectNotValid.unableToDownload"),
                                GenericUtility.RM.GetString("error"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            bool aborted = false;

            try {
                // Extra-file setup can be aborted by the user; only when it is not aborted is the
                // configuration added to the download list.
                ExtraFilesManager.SetupExtraFilesToDownload(out aborted);
                if (aborted)
                    return;
                ExtraFilesManager.AddConfToDownloadListFile();
            } catch (Exception e) {
                // Setup failures are turned into a localized message using ErrorCodes and shown;
                // nothing is sent to the device.
                String extraFilesDownloadExceptionMessage = ErrorManager.GetErrorMessage(e,
                                                                                        GenericUtility.RM,
                                                                                        typeof(ErrorCodes));
                MessageBox.Show(extraFilesDownloadExceptionMessage,
                                GenericUtility.RM.GetString("error"),
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                return;
            }

            RunProtocolOperation(OperationType.DOWNLOAD, out _operationCancelled);
        }

        /// <summary>
        /// Asks the device for its information; a completed run fills DevInfo.
        /// </summary>
        internal void RequestDeviceInfoAction() {
            RunProtocolOperation(OperationType.DEVICE_INFO, out _operationCancelled);
        }

        #endregion

        #region UTILITY FUNCTIONS

        /// <summary>
        /// True when the database file "pemono.db" exists in the appDB folder.
        /// </summary>
        public static bool IsAppDBPresent() {
            return System.IO.File.Exists(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.appDB),
                                                   "pemono.db"));
        }

        /// <summary>
        /// Same check in the uplDB folder.
        /// </summary>
        internal static bool IsUplDBPresent() {
            return System.IO.File.Exists(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.uplDB),
                                         "pemono.db"));
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Chooses the localized wizard caption for the operation. For DOWNLOAD only, it also reads
        /// the time zone from conf.xml in the system folder; every other operation passes an empty
        /// time zone.
        /// </summary>
        public static void RunProtocolOperation(OperationType optype,
                                                out bool CancelledOperation) {
            String title = String.Empty;
            bool syncTime = false;

            switch (optype) {
                case OperationType.DEVICE_INFO:
                    title = GenericUtility.RM.GetString("tiaxolutembp.btesuWiz.caption.DeviceInfo");
                    break;
                case OperationType.DOWNLOAD:
                    title = GenericUtility.RM.GetString("tiaxolutembp.btesuWiz.caption.Download");
                    syncTime = true;
                    break;
                case OperationType.UPLOAD:
                    title = GenericUtility.RM.GetString("tiaxolutembp.btesuWiz.caption.Upload");
                    break;
                case OperationType.UPDATE_FIRMWARE:
                    title = GenericUtility.RM.GetString("tiaxolutembp.btesuWiz.caption.FirmwareUpdate");
                    break;
                default:
                    title = GenericUtility.RM.GetString("tiaxolutembp.btesuWiz.caption.Default");
                    break;
            }

            String timeZone = String.Empty;
            // The XPath and the literal "001" are passed to BTUtil.GetStringValueFromXML
            // unchanged.
            if (syncTime)
                timeZone = BTUtil.GetStringValueFromXML(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"), @"/configuratore/setup/generale/clock/fuso", "001");

            RunProtocolOperation(optype,
                                 title,
                                 timeZone,
                                 out CancelledOperation);
        }

        /// <summary>
        /// Uses the shared static device list.
        /// </summary>
        public static void RunProtocolOperation(OperationType optype,
                                                String title,
                                                String timeZone,
                                                out bool CancelledOperation) {
            RunProtocolOperation(optype, title, timeZone, out CancelledOperation, MultiDeviceInfo);
        }

        /// <summary>
        /// Builds the wizard's XML configuration, runs the wizard embedded in the main form, and
        /// then reads its results back from the same helper. It updates device file lists for
        /// UPLOAD and DevInfo for DEVICE_INFO, and sets CancelledOperation to true whenever the
        /// operation did not complete.
        /// </summary>
        public static void RunProtocolOperation(OperationType optype,
                                                String title,
                                                String timeZone,
                                                out bool CancelledOperation,
                                                List<MultiDeviceInfo> mDevInfo) {

            CancelledOperation = false;

            // Start BTEsu Wizard passing:
            //      title
            //      TiAxLang
            //      BrandLang
            //      Temporary Folder
            //      Request upload version
            //      Conf.zip path

            calravia.BtESUWizard.BtESUWizard obj = new calravia.BtESUWizard.BtESUWizard();

            // The helper collects language, folders, version limits, logging level, timing values,
            // time zone and USB identifiers from AppAttributes and GenericUtility.
            XMLHelper helper = new XMLHelper(title,
                                             GenericUtility.Lang,
                                             "CalraVia",
                                             AppFolderManager.GetFolder(FolderType.temporaryFolder),
                                             AppFolderManager.GetFolder(FolderType.servicePackFolder),
                                             AppAttributes.ManagedFirmwareVersion,
                                             AppAttributes.WatershedVer,
                                             AppAttributes.BTESU2Ver,
                                             AppAttributes.RequestUploadVer,
                                             "conf.zip",
                                             AppFolderManager.GetFolder(FolderType.logFolder),
                                             (Int16)GenericUtility.BTEsuLog,
                                             AppAttributes.RebootMinDelay,
                                             GenericUtility.NoCheckMode,
                                             timeZone,
                                             AppAttributes.UsbVidsPids,
                                             string.Empty);

            // Credentials and device parameters come from AppAttributes and are only passed
            // through to the helper.
            helper.SetPasswords(AppAttributes.ConfPwd,
                                AppAttributes.ZipFrwPassword,
                                AppAttributes.Ftp_user_uploadCfg,
                                AppAttributes.Ftp_pwd_uploadCfg,
                                AppAttributes.Ftp_user_downloadCfg,
                                AppAttributes.Ftp_pwd_downloadCfg,
                                AppAttributes.Ftp_user_updateFw,
                                AppAttributes.Ftp_pwd_updateFw,
                                AppAttributes.Ftp_user_ConfRecovery,
                                AppAttributes.Ftp_pwd_ConfRecovery,
                                AppAttributes.Ftp_user_UpdateRecovery,
                                AppAttributes.Ftp_pwd_UpdateRecovery);

            helper.SetDevice(AppAttributes.DeviceCodeEthOpen,
                             AppAttributes.DeviceCodeUSB,
                             AppAttributes.DeviceID_UPNP,
                             AppAttributes.UsbSerialTransferResultTimeoutFactor,
                             AppAttributes.UsbSerialDefaultReadTimeout,
                             AppAttributes.UsbSerialTxDelay,
                             AppAttributes.RetryDelayOnReboot);
            helper.Operation = optype;

            helper.DefaultAllowedProtocols = AppAttributes.AllowedProtocols;
            helper.CustomChecks = AppAttributes.CustomChecks;

            // Every device in the supplied list is added to the helper, so the wizard works on all
            // of them.
            foreach (MultiDeviceInfo multiDeviceInfo in mDevInfo) {
                helper.AddMultiDeviceInfo(multiDeviceInfo);
            }

            // RunEmbedded is given the helper's XML document; the results are read back from the
            // same helper afterwards.
            obj.RunEmbedded(MainFormRef, title, helper.GetXmlDocument());

            // Retrieve reboot result: if operation has been completed, result value is true.
            // This implies that the application can force the device reboot.
            bool operationCompleted = false;
            int attempts = 0;
            string rebootResult = string.Empty;
            string rebootPwdResult = string.Empty;
            List<MultiDeviceInfo> resultDevInfo;

            // Only operationCompleted and resultDevInfo are used below; the attempt count and
            // reboot results are read but not used. The final out value is the negation of
            // operationCompleted.
            helper.GetOperationResults(out operationCompleted, out attempts, out rebootResult, out rebootPwdResult, out resultDevInfo);

            switch (optype) {
                case OperationType.UPLOAD:
                    // Each uploaded device is matched to a requested one by Id, and its received
                    // file list is copied over. Results with no matching Id are ignored.
                    foreach (MultiDeviceInfo uploadedDevice in resultDevInfo) {
                        MultiDeviceInfo result = mDevInfo.Find((MultiDeviceInfo devInfo) => devInfo.Id == uploadedDevice.Id);

                        if (result != null)
                            result.FileListRx = uploadedDevice.FileListRx;
                    }
                    break;
                // The versions the MyHome page shows.
                case OperationType.DEVICE_INFO:
                    // A completed device info request takes the first result entry; an empty
                    // result list would throw here.
                    if (operationCompleted)
                        DevInfo = resultDevInfo[0].DevInfo;
                    break;
            }

            // Return if the operation has been completed: if so the application can refresh contents and requery
            // services against the main form
            CancelledOperation = !operationCompleted;
        }

        /// <summary>
        /// Collapses the package's whole Unicode range list into one expression inside a
        /// single-entry list. Each language with more than one range is also reduced to one
        /// expression; a language with zero or one range, or none at all, is left as it is. For
        /// example, a language with ranges [A, B] ends up with [ConvertToSingleRegExpr([A, B])].
        /// </summary>
        private void ConvertUnicodeRanges(LPZFile _selectedLPZ) {
            List<String> newUnicodeRangeList = new List<string>();
            newUnicodeRangeList.Add(BTUtil.ConvertToSingleRegExpr(_selectedLPZ.UnicodeRangeList));

            foreach (SupportedLanguage lang in _selectedLPZ.SupportedLanguages) {
                if (lang.UnicodeRange != null && lang.UnicodeRange.Count > 1) {
                    lang.UnicodeRange = new List<string> { BTUtil.ConvertToSingleRegExpr(lang.UnicodeRange) };
                }
            }
            _selectedLPZ.UnicodeRangeList = newUnicodeRangeList;
        }

        /// <summary>
        /// Localizer flow. When called from a thread other than the main form's, it calls itself
        /// again through a synchronous MainForm.Invoke with the same arguments and returns, so
        /// every step below runs on the form's thread and writes into the same e. Cancelling, a
        /// busy launcher or no package chosen each give a cancelled result. Failed launcher calls
        /// throw BTException out of this method.
        /// </summary>
        private void ManageLocalization(IWin32Window parent, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e) {
            if (MainForm.InvokeRequired)
            {
                SafeCallLocalizer d = new SafeCallLocalizer(ManageLocalization);
                MainForm.Invoke(d, new object[] { parent, worker, e });
            } else {
                e.Result = new MyOperationResult(Result.ok);

                worker.ReportProgress(30);

                /* Compose devices array */
                List<BTLocalizerGUI.LocalizerWCF.Device> supportedDevices = new List<Device>();

                // Device codes are separated by '/': for example "X/Y" gives two Device objects
                // with codes X and Y.
                string[] supportedDevicesCode = AppAttributes.DeviceID_Localizer.Split('/');
                for (int i = 0; i < supportedDevicesCode.Length; i++) {
                    Device device = new Device();
                    device.Code = supportedDevicesCode[i];
                    supportedDevices.Add(device);
                }

                worker.ReportProgress(50);
                // The firmware version is left-padded to two characters with '0', so "5" becomes
                // "05" while "12" is unchanged.
                _launcher.ShowDialog(AppAttributes.Brand,
                                     GenericUtility.RM.GetString("app.LocalizerForm.title"),
                                     parent,
                                     AppAttributes.LocalizerStandardSize.Width,
                                     AppAttributes.LocalizerStandardSize.Height,
                                     supportedDevices,
                                     AppAttributes.ManagedFirmwareVersion.PadLeft(2, '0'),
                                     AppFolderManager.GetFolder(FolderType.lpzContent),
                                     AppFolderManager.GetFolder(FolderType.guiTemplateWorkingFolderLocalizer),
                                     GenericUtility.Lang,
                                     AppFolderManager.GetFolder(FolderType.logFolder));

                // Cancel, busy and no-selection are checked in this order, and each stops the flow
                // with a cancelled result before any state is changed.
                if (this._launcher.Cancel()) {
                    e.Result = new MyOperationResult(Result.cancelled);
                    return;
                }

                if (this._launcher.IsBusy()) {
                    e.Result = new MyOperationResult(Result.cancelled);
                    return;
                }

                if (!this._launcher.HasBeenSelectedLPZ()) {
                    e.Result = new MyOperationResult(Result.cancelled);
                    return;
                }

                worker.ReportProgress(60);

                // Retrieve LPZFile and Language objects
                LPZFile selectedLPZ = this._launcher.getSelectedLPZ();
                // Each launcher call is followed by CheckOperationResult, which throws if the
                // launcher reports a failure.
                CheckOperationResult(this._launcher);

                SupportedLanguage selectedLanguage = this._launcher.getSelectedLanguage();
                CheckOperationResult(this._launcher);

                // The value returned by getDefaultLanguage is not used; only whether the call
                // succeeded is checked.
                this._launcher.getDefaultLanguage(selectedLPZ);
                CheckOperationResult(this._launcher);

                // Ranges are collapsed before they are collected, so each language adds at most
                // one expression.
                this.ConvertUnicodeRanges(selectedLPZ);

                // Gathers the distinct range expressions of all languages, in first-seen order,
                // treating a null list as empty. For example, languages with [R1], [R1] and [R2]
                // give [R1, R2].
                List<string> unicodeRangeList = new List<string>();
                foreach (SupportedLanguage lang in selectedLPZ.SupportedLanguages) {
                    foreach (string range in lang.UnicodeRange ?? new List<string>()) { 
                        if (!unicodeRangeList.Contains(range))
                            unicodeRangeList.Add(range);
                    }
                }

                // The selection is stored on AppHelper.Controller for later use by the rest of the
                // application.
                AppHelper.Controller.LocalizatorRegExps = unicodeRangeList;
                AppHelper.Controller.LanguageGroup = selectedLPZ.PackageName;
                AppHelper.Controller.DeviceLang = selectedLanguage.Id;

                worker.ReportProgress(70);

                // Add the files of the selected language package to the extra files
                foreach (BTLocalizerGUI.LocalizerWCF.FileForDevice localizerDevice in selectedLPZ.FilesForDevice) {
                    // Each file of the chosen package is described from the lpzContent folder with
                    // the extra-files password, and its XML info is created in the temporary
                    // folder. Only files reported as extra are added to the extra files.
                    BTFileInfo currentExtraFile = new BTFileInfo();
                    currentExtraFile.Folder = AppFolderManager.GetFolder(FolderType.lpzContent);
                    currentExtraFile.Name = localizerDevice.Name;
                    currentExtraFile.Pwd = AppAttributes.ExtraPwd;
                    currentExtraFile.CreateExtraXMLFileInfo(AppFolderManager.GetFolder(FolderType.temporaryFolder));

                    if (currentExtraFile.IsExtra) {
                        ExtraFilesManager.AddCfgFileFromLocalizer(currentExtraFile);
                    }
                }

                worker.ReportProgress(100);
            }// end if

        }// end ManageLocalization

        /// <summary>
        /// Check the result and in case of errors throws an exception
        /// </summary>
        /// <param name="launcher">localizer launcher to check</param>
        /// <returns>the operation result</returns>
        private static BTLocalizerGUI.LocalizerWCF.OperationResult CheckOperationResult(ILocalizationGUILauncher launcher) {
            // Returns the launcher's last result when it succeeded. Otherwise it throws a
            // localizerError BTException carrying the launcher's message and stack trace.
            BTLocalizerGUI.LocalizerWCF.OperationResult retVal = launcher.GetResult();

            if (!retVal.Success)
                throw new BTException((int)ErrorCodes.localizerError, new string[] { retVal.Message, retVal.StackTrace });

            return retVal;
        }

        /// <summary>
        /// Runs the localizer behind the wait form with no arguments. Cancel becomes true only for
        /// a cancelled result; an error result leaves it false.
        /// </summary>
        internal void LaunchLocalizer(out bool Cancel) {
            Cancel = false;
            BackgroundOperationDelegate doWorkDelegate = new BackgroundOperationDelegate(LoadLocalizer);
            MyOperationResult res = StartWaitFormWork(doWorkDelegate, GenericUtility.RM.GetString("pleaseWait"), null);

            if (res.OperationResult == Result.cancelled) {
                Cancel = true;
            }
        }

        #endregion
    }// end class AppController
}// end namespace
