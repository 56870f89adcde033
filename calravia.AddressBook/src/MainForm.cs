/*
 * Lets the user load contacts from an exported zip into the upper grid (gridExImp), copy checked
 * rows into the application address book in the lower grid (gridExApp), edit a few fields, delete
 * contacts with undo, and save everything back to the project SQLite database. On load it
 * reconciles the project database with an uploaded one by copying, starting from the template, or
 * merging through MergeForm, then reads it into the datasets held by the shared DBUtility
 * instance. Import, save and read run on one static BackgroundWorker: DoWork dispatches on
 * WorkerTask, ProgressChanged drives the status bar, and RunWorkerCompleted reports errors or
 * rebuilds the grids. ChangeView rebinds each grid for the static current view, and the
 * FormattingRow handlers colour and blank cells row by row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using calravia.AddressBook.DB;
using System.IO;
using calravia.BTTemplate;
using log4net;
using calravia.common.utils;
using calravia.AddressBook.Managers;
using calravia.common.Exceptions;
using System.Configuration;
using calravia.AddressBook.Resources;
using System.Threading;
using System.Data.SQLite;
using Janus.Windows.GridEX;
using calravia.AddressBook.Utility;
using DevComponents.DotNetBar;
using System.Xml.Serialization;
using calravia.AddressBook.DataSetImpDataTableAdapters;
using calravia.common;


namespace calravia.AddressBook
{
    public partial class MainForm : Office2007Form
    {
        /// <summary>
        /// Signature of EnableSave, so that EnableSave can re-invoke itself through Control.Invoke
        /// when it is called from a thread other than the one that owns the form.
        /// </summary>
        public delegate void SafeUpdateUI(Janus.Windows.UI.InheritableBoolean val);
        /// <summary>
        /// ManageChangeViewCommand maps the toggle commands onto these values: setView1 to
        /// sysAddress, setView2 to block, setView3 to alphabetic and setView4 to card. ChangeView
        /// and DefaultFormatGrid_Grid branch on them to choose filtering, grouping and which
        /// columns are visible.
        /// </summary>
        public enum View{
            undefined  = -1,
            sysAddress   =  0,
            block        =  1,
            alphabetic   =  2,
            card         =  3
        }

        /// <summary>
        /// Apartment id whose image is being edited. gridExApp_Click sets it before opening
        /// ImgForm, and ChangeImgApt uses it to find and replace that apartment's LOCAL_ASS_APT_IMG
        /// links; it stays null until the first image cell is clicked.
        /// </summary>
        private string idCurrAptImgMod = null;
        public string IdCurrAptImgMod
        {
            get { return idCurrAptImgMod; }
            set { idCurrAptImgMod = value; }
        }

        /// <summary>
        /// Created once in MainForm_Load and reused for every task. RunWorkerAsync throws while the
        /// worker is busy, so StartWait disables the command bars, the load button and both grids
        /// before each start, and StopWait re-enables them only when RunWorkerCompleted runs.
        /// </summary>
        private static BackgroundWorker backgroundWorker;

        // Current view can be changed from different windows 
        // so it must be static
        private static View _currentView = View.sysAddress;
        public static View CurrentView
        {
            get { return MainForm._currentView; }
            set { MainForm._currentView = value; }
        }

        /// <summary>
        /// View that was active before the latest switch. ChangeView reads it to decide whether to
        /// reject pending table changes (when leaving alphabetic or card) or to accept them (when
        /// leaving any other view).
        /// </summary>
        private static View _oldView = View.sysAddress;
        public static View OldView
        {
            get { return _oldView; }
            set { _oldView = value; }
        }

        /// <summary>
        /// Shifts the current view into _oldView before storing the new one. Example: going from
        /// card to sysAddress leaves _oldView as card, so the following ChangeView rejects the
        /// changes made by the card view's filtering and clears its RowFilter.
        /// </summary>
        private static void SetView(View view)
        {        
            _oldView = _currentView;
            _currentView = view;
        }

        /// <summary>
        /// The one DBUtility instance for this window: it holds dataSetApp (address book),
        /// dataSetTpl (imported data), the table adapters, the current-selection table and the
        /// bck_* undo copies. It is also handed to MergeForm and ImgForm.
        /// </summary>
        private DBUtility dbutility;
        protected DBUtility Dbutility
        {
            get { return dbutility; }
            set { dbutility = value; }
        }
        
        /// <summary>
        /// Set to doNothing in MainForm_Load just before MergeForm is shown with this form passed
        /// in; it is read after that dialog closes. If it is still doNothing, or is useAppDb, the
        /// project database is left as it is.
        /// </summary>
        private MergeOptions mergeChoice;
        public MergeOptions MergeChoice
        {
            get { return mergeChoice; }
            set { mergeChoice = value; }
        }

        /// <summary>
        /// Zip path chosen in ImportAction and read by ImportContacts on the worker thread; it is
        /// assigned before RunWorkerAsync is called.
        /// </summary>
        private string zipImpFile;
        public string ZipImpFile
        {
            get { return zipImpFile; }
            set { zipImpFile = value; }
        }
      
        //1 = plant small,   2..n = building
        private int plantType;
        /// <summary>
        /// Values of 2 or more enable the block view command in MainForm_Load and keep the block
        /// and floor columns visible in DefaultFormatGrid_Grid; ImportContacts passes the value to
        /// IsDBCompatible to reject archives that don't match it.
        /// </summary>
        public int PlantType 
        {
            get { return plantType; }
            set { plantType = value; }
        }

        private int plantSubType;
        public int PlantSubType {
            get { return plantSubType; }
            set { plantSubType = value; }
        }

        /// <summary>
        /// Set by gridExApp_MouseMove only while the pointer rests on an APT_IMAGE cell of a row
        /// that has an apartment id and is not greyed out. gridExApp_Click requires it before it
        /// opens ImgForm.
        /// </summary>
        private bool insideImgCell;
        

        /// <summary>
        /// Stores the theme parser and the database locations, then builds and localizes the
        /// controls. The paths and the address limit are written to static DBUtility fields, so
        /// they are shared by every user of DBUtility and must be set before MainForm_Load reads
        /// them.
        /// </summary>
        public MainForm(int sysAddressLimit,
                        string prjAddbookDBPath, string prjAddbookDBName,
                        string uplAddbookDBPath, string uplAddbookDBName, 
                        int plantType, int plantSubType,
                        BTThemeParser tplInstance)
        {
            GenericUtility.ThemeParser = tplInstance;

            string testWord = LangRes.msgBox_replaceBadge;
            dbutility = new DBUtility();

            this.plantType = plantType;
            PlantSubType = plantSubType;

            // A negative sysAddressLimit turns off the over-limit check in RowOverAddLimit; any
            // other value marks rows whose system address is equal to or greater than it.
            DBUtility.sysAddressLimit = sysAddressLimit;
            DBUtility.prjAddbookDBFolder = prjAddbookDBPath;
            DBUtility.prjAddbookDBName = prjAddbookDBName;
            DBUtility.uplAddbookDBFolder = uplAddbookDBPath;
            DBUtility.uplAddbookDBName = uplAddbookDBName;
            

            // InitializeComponent has to run first, because every following line touches controls
            // it creates; the localized texts then replace the "$..." placeholder texts set in
            // InitializeComponent.
            InitializeComponent();
            InitializeTags();
            // For an Arabic UI culture the filter is built from a fixed pattern instead of the
            // resource: String.Format with "zip" gives "(*.zip)|*.zip". Every other culture uses
            // LangRes.gui_openFileZip.
            if (!System.Threading.Thread.CurrentThread.
                    CurrentUICulture.TwoLetterISOLanguageName.Equals("ar"))
            {
                openFileImpZip.Filter = LangRes.gui_openFileZip;
            }
            else 
            {
                openFileImpZip.Filter = String.Format("(*.{0})|*.{0}", "zip");
            }
            
            import.Text = LangRes.gui_menuImport;
            save.Text = LangRes.gui_menuSave;
            exit.Text = LangRes.gui_menuExit;
            delete.Text = LangRes.gui_menuDelete;
            deleteAll1.Text = LangRes.gui_menuDeleteAll;
            deleteAll2.Text = LangRes.gui_menuDeleteAll;
            lblWarningReachAddr.Text = LangRes.msgBox_sysAddOverLimit;
            lblDeleteContacts.Text = LangRes.gui_lblDeletedContacts;
            lblDeleteAll.Text = LangRes.gui_lblDeletedAll;
            lnkUndoDel.Text = LangRes.gui_lblUndoDeleteContacts;
            lnkUndoDelAll.Text = LangRes.gui_lblUndoDeleteAllContacts;
            lblWarningLoadItems.Text = LangRes.gui_lblLoadItems;
            lnkUndoLoad.Text = LangRes.gui_lblUndoLoad;
            // Tooltips for the load button and the unsaved-changes icon; both ToolTip components
            // use a 200 ms initial delay and a 5000 ms pop delay, as set in InitializeComponent.
            tTipSaveSel.SetToolTip(btnLoadSel, 
                                        LangRes.gui_tooltipLoad);
            tTipSaveChanges.SetToolTip(pctToSave, 
                                        LangRes.gui_unsavedChanges);



           // Applies the current theme to the window
            if (GenericUtility.ThemeParser != null)
            {
                // The theme is applied last, so that it sees the form Tag set by InitializeTags,
                // the control tags set in InitializeComponent, and the final localized texts.
                GenericUtility.ThemeParser.ApplyTheme(this);
            }
        }

        private void InitializeTags()
        {
            //This tag is used by the theme parser to load the appropriate template
            this.Tag = "standardForm/mainOffice2007Form";
        }

        /// <summary>
        /// Sets up the worker and the UI, reconciles the project database with an uploaded one,
        /// reads the result into dataSetApp and shows it. Show is called before reconciliation, so
        /// the form is visible when the modal MergeForm opens. Only the application grid is built
        /// here, because nothing has been imported yet.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            DBUtility.log4Net.Debug("Init Gui Address Book");
            EnableSave(Janus.Windows.UI.InheritableBoolean.False);
            gridExImp.ClearStructure();
            gridExApp.ClearStructure();
            LoadCaptions();

            // WorkerReportsProgress must be true, otherwise each ReportProgress call in the task
            // methods would throw InvalidOperationException.
            backgroundWorker = new BackgroundWorker();
            backgroundWorker.ProgressChanged += new
                 ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
            backgroundWorker.RunWorkerCompleted += new 
                 RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.WorkerReportsProgress = true;
            // Prepares dbutility's datasets, table adapters and the current-selection table before
            // any database access below; btnSaveSel_Click later clears and fills that selection
            // table.
            dbutility.InitDtSets();
            dbutility.InitTableAdapters();
            dbutility.InitCurrSelTable();
            
            // 21 is half of the 42-pixel button width, so the button sits centred in panelMiddle.
            // Example: a panel 898 wide gives Left = 449 - 21 = 428. MainForm_Resize repeats this
            // calculation.
            btnLoadSel.Left =  panelMiddle.Width/2 - 21;
            // The toolbar and the View menu hold separate UICommand instances with the same key,
            // so each one has to be checked on its own.
            this.uiCommandBarViewManager.Commands["setView1"].IsChecked = true;
            this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].IsChecked = true;
            SetView(View.sysAddress);
            Show();
            // The two existence flags choose the path. Project present and no upload: nothing to
            // do. No project and an upload: copy the upload in and delete it. Neither: copy the
            // template. Both: ask MergeForm.
            bool isInstApp = File.Exists(Path.Combine(DBUtility.prjAddbookDBFolder,
                                                      DBUtility.prjAddbookDBName));
            bool uploaded = File.Exists(Path.Combine(DBUtility.uplAddbookDBFolder,DBUtility.uplAddbookDBName));

            // Reset before any MergeForm dialog, so a dialog that never changes MergeChoice leaves
            // the project database untouched.
            mergeChoice = MergeOptions.doNothing;

            // True in every case except a present project with no upload, which needs no
            // reconciliation.
            if (!(isInstApp && !uploaded))
            {
                if (isInstApp == false && uploaded == true)
                {
                    //Use upload as base
                    if (Directory.Exists(DBUtility.prjAddbookDBFolder) && DBUtility.prjAddbookDBName != "")
                    {
                        // Overwrites the project file with the upload, then deletes the upload, so
                        // the next start takes the "project only" path. This needs an existing
                        // project folder and a non-empty name; otherwise the else branch logs and
                        // closes.
                        File.Copy(Path.Combine(DBUtility.uplAddbookDBFolder,DBUtility.uplAddbookDBName),
                                  Path.Combine(DBUtility.prjAddbookDBFolder,DBUtility.prjAddbookDBName),true);
                        RemoveUploadedDB();
                    }
                    else
                    {
                        // WriteLog takes a null exception plus rows of [title, message]; here it
                        // gets one row. Close and return stop Load before any read is tried on a
                        // database that does not exist.
                        string[][] error = new string[1][];
                        error[0] = new string[2];
                        error[0][0] = "Errore";
                        error[0][1] = "Unable to save application db inside path:"
                                      + DBUtility.prjAddbookDBFolder + " and with name:" + DBUtility.prjAddbookDBName;
                        DBUtility.WriteLog(null, error);
                        this.Close();
                        return;
                    }

                }
                else if (isInstApp == false && uploaded == false)
                {
                    //Use default template as base and do not remove upload (empty)
                    if (Directory.Exists(DBUtility.prjAddbookDBFolder) && DBUtility.prjAddbookDBName != "")
                    {
                        // The template file comes from the appDBTplFolder plus the dbTplName app
                        // setting; no upload exists on this path, so there is nothing to remove.
                        File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.appDBTplFolder),
                                  ConfigurationManager.AppSettings["dbTplName"]),
                                  Path.Combine(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName), true);
                    } 
                    else
                    {
                        string[][] error = new string[1][];
                        error[0] = new string[2];
                        error[0][0] = "Errore";
                        error[0][1] = "Unable to save application db inside path:"
                                      + DBUtility.prjAddbookDBFolder + " and with name:" + DBUtility.prjAddbookDBName;
                        DBUtility.WriteLog(null, error);
                        this.Close();
                        return;
                    }
                }
                else if (isInstApp == true)
                {
                    //merge prj and upload
                    if (uploaded == true)
                    {
                        MergeForm tmpMerg = new MergeForm(dbutility, this);
                        tmpMerg.ShowDialog(this);
                        // A choice of useAppDb or doNothing leaves the project database as it is,
                        // but the upload is still removed below.
                        if (mergeChoice != MergeOptions.useAppDb && mergeChoice != MergeOptions.doNothing)
                        {
                            // useUploadDb replaces the project file with the upload. Every other
                            // choice that reaches this point is handed to DBUtility.Merge with the
                            // project and upload locations.
                            if (MergeChoice == MergeOptions.useUploadDb)
                            {
                                File.Copy(Path.Combine(DBUtility.uplAddbookDBFolder, DBUtility.uplAddbookDBName),
                                      Path.Combine(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName),
                                      true);
                            }
                            else
                            {
                                DBUtility.Merge(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName,
                                                DBUtility.uplAddbookDBFolder, DBUtility.uplAddbookDBName);
                            }
                        }
                        // RemoveUploadedDB deletes the upload and sets DBUtility.dbHasModified.
                        RemoveUploadedDB();
                    }
                }
            }
            // From here the project database is the source: the connection is switched to appDB,
            // image tables and the local-record column are added, and ReadDB loads dataSetApp.
            dbutility.SetDatasetConnectionString(DBUtility.DBType.appDB);
            dbutility.CreateImageTables();
            dbutility.AddColLocalRec();
            dbutility.ReadDB(null, null, DBUtility.DBType.appDB);
            // The app view table is filled here and not in ChangeView, whose sysAddress branch
            // calls Fill only for the import grid (index 0).
            dbutility.vieW_SYSTEM_ADDRESSTableAdapter1.Fill(dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS);
            
            // Passing true skips the import grid, which stays empty until an import succeeds.
            ChangeView(true);

            // The image database is read and imgLstApt populated after the grid is bound;
            // gridExApp_FormattingRow picks images from that list by the ImageKey it looks up in
            // LOCAL_ASS_APT_IMG.
            dbutility.SetDatasetConnectionString_img(DBUtility.DBType.imgDB);
            dbutility.ReadDB_img(null, null);
            dbutility.PopulateImgList(imgLstApt);

            // Block view is offered only for plantType 2 or more. Example: plantType 1 leaves
            // setView2 disabled in both the toolbar and the View menu.
            bool enable = false;
            if (plantType >= 2)
            {
                enable = true;           
            }

            if (enable) {
                uiCommandBarViewManager.Commands["setView2"].Enabled = 
                        Janus.Windows.UI.InheritableBoolean.True;
                this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].Enabled 
                          = Janus.Windows.UI.InheritableBoolean.True;
            }
            else 
            {
                uiCommandBarViewManager.Commands["setView2"].Enabled = 
                    Janus.Windows.UI.InheritableBoolean.False;
                this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].Enabled 
                    = Janus.Windows.UI.InheritableBoolean.False;
            }
            }

        /// <summary>
        /// Deletes the uploaded database file through BTUtil.SafeDeleteFile and sets the static
        /// DBUtility.dbHasModified flag.
        /// </summary>
        private static void RemoveUploadedDB() {

            BTUtil.SafeDeleteFile(Path.Combine(DBUtility.uplAddbookDBFolder, DBUtility.uplAddbookDBName));
            DBUtility.dbHasModified = true;
        }

        /// <summary>
        /// Runs on the UI thread after every task. The progress bar and controls are reset first,
        /// then e.Result, which each task method sets on both its success and its error path,
        /// chooses between showing the error and rebuilding both grids with ChangeView().
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender,
                                             RunWorkerCompletedEventArgs e)
        {
            UpdateProgressBar(0);
            StopWait();
            OperationResult tmpRes = e.Result as OperationResult;
            
            switch (tmpRes.OperationRes)
            {
                case OperationResult.OpResult.Error:
                    MessageBox.Show(tmpRes.Msg,LangRes.msgBox_ErrorTitle,
                                                     MessageBoxButtons.OK,MessageBoxIcon.Error);
                    break;
                case OperationResult.OpResult.Success:
                    ChangeView();
                    break;

            }
        }

        /// <summary>
        /// Raised on the UI thread for each ReportProgress call made by the task methods, and moves
        /// the "progbar" status panel.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender,
                                                                 ProgressChangedEventArgs e)
        {
            UpdateProgressBar(e.ProgressPercentage);
            // SaveDbApp and ReadDbApp report 80 after their database work. At that point the
            // unsaved-changes state and every undo label and link are cleared, since the grids
            // will show what the database holds; ImportContacts itself does not report 80.
            if (e.ProgressPercentage == 80)
            {
                EnableSave(Janus.Windows.UI.InheritableBoolean.False);
                this.lblDeleteContacts.Visible = false;
                this.lnkUndoDel.Visible = false;
                this.lblDeleteAll.Visible = false;
                this.lnkUndoDelAll.Visible = false;
                this.lblWarningLoadItems.Visible = false;
                this.lnkUndoLoad.Visible = false;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Only BckTask is read from the ParToBckWorkerProc argument.
        /// Each task method catches its own exceptions and stores an OperationResult in e.Result,
        /// which RunWorkerCompleted then reads.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkerTask currTask = ((ParToBckWorkerProc)e.Argument).BckTask;
            BackgroundWorker worker = sender as BackgroundWorker;
            
            switch (currTask)
            {
                case WorkerTask.importContacts:
                    ImportContacts(worker, e);
                    break;
                case WorkerTask.saveDbApp:
                    SaveDbApp(worker, e);
                    break;
                case WorkerTask.readDbApp:
                    ReadDbApp(worker, e);
                    break;
            }
        }

        /// <summary>
        /// The "progbar" key is the progress-bar panel added to uiStatusBar1 in
        /// InitializeComponent.
        /// </summary>
        private void UpdateProgressBar(int val)
        {
            this.uiStatusBar1.Panels["progbar"].ProgressBarValue = val;
        }

        /// <summary>
        /// Sets localized captions on both the toolbar and the menu copies of each command, looking
        /// them up by key.
        /// </summary>
        private void LoadCaptions()
        {
            this.uiCommandBarViewManager.Commands["setView1"].Text = LangRes.gui_view_1_desc;
            this.uiCommandBarViewManager.Commands["setView2"].Text = LangRes.gui_view_2_desc;
            this.uiCommandBarViewManager.Commands["setView3"].Text = LangRes.gui_view_3_desc;
            this.uiCommandBarViewManager.Commands["setView4"].Text = LangRes.gui_view_4_desc;
            this.uiCommandBarMain.Commands["new"].Text = LangRes.gui_menu_addressbook_new; 
            this.uiCommandBarMain.Commands["import"].Text = LangRes.gui_menu_addressbook_import; 
            this.uiCommandBarMainMenu.Commands["addressBook"].Text = LangRes.gui_menu_addressbook; 
            this.uiCommandBarMainMenu.Commands["addressBook"].Commands["new"].Text = LangRes.gui_menu_addressbook_new;
            this.uiCommandBarMainMenu.Commands["addressBook"].Commands["import"].Text = LangRes.gui_menu_addressbook_import;
            this.uiCommandBarMainMenu.Commands["addressBook"].Commands["exit"].Text = LangRes.gui_menu_addressbook_exit;
            this.uiCommandBarMainMenu.Commands["view"].Text =LangRes.gui_menu_view;
            this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].Text = LangRes.gui_view_1_desc;
            this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].Text = LangRes.gui_view_2_desc;
            this.uiCommandBarMainMenu.Commands["view"].Commands["setView3"].Text = LangRes.gui_view_3_desc;
            this.uiCommandBarMainMenu.Commands["view"].Commands["setView4"].Text = LangRes.gui_view_4_desc;
        }

        
        /// <summary>
        /// Rebuilds the project database from the template and writes every dataSetApp table into
        /// it through WriteDB, reporting 0, 50 and 80 percent. Errors are turned into an
        /// OperationResult of Error, not rethrown.
        /// </summary>
        private void SaveDbApp(BackgroundWorker worker, DoWorkEventArgs e)
        {
            string prjDbPath = Path.Combine(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName);
            // Backup path next to the project file; for a project named "ab.db" it is "ab.db.bck".
            // It is deleted only after WriteDB returns.
            string bckDbPath = prjDbPath + ".bck";
            bool dbReplaced = false;
            try
            {
                worker.ReportProgress(0);

                // Saving starts by overwriting the project database with the template, so every
                // table is written from scratch by WriteDB; a copy of the old file is kept first
                // and put back if the write fails.
                if (File.Exists(prjDbPath))
                {
                    File.Copy(prjDbPath, bckDbPath, true);
                }
                File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.appDBTplFolder),
                                       ConfigurationManager.AppSettings["dbTplName"]),
                          Path.Combine(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName), true);
                // From here on the project file holds the empty template, so a failure must
                // restore the backup; before this point the original file has not been touched.
                dbReplaced = true;
                
                Thread.Sleep(500);
            
                worker.ReportProgress(50);

                // The same preparation as in MainForm_Load: connection to appDB, image tables and
                // the local-record column exist before WriteDB runs against the fresh template.
                dbutility.SetDatasetConnectionString(DBUtility.DBType.appDB);
                dbutility.CreateImageTables();
                dbutility.AddColLocalRec();
                dbutility.WriteDB(worker, e, DBUtility.DBType.appDB);
                
                BTUtil.SafeDeleteFile(bckDbPath);
                worker.ReportProgress(80);
                e.Result = new OperationResult(OperationResult.OpResult.Success, "");

            }
            catch (Exception ex)
            {
                // RestoreDbCopy is called only when the template has already replaced the project
                // file.
                if (dbReplaced)
                {
                    DBUtility.RestoreDbCopy(prjDbPath);
                }
                DBUtility.WriteLog(ex, new String[0][]);
                string msg = string.Empty;
                // A BTException message is shown as it is; any other exception is wrapped with its
                // message and stack trace into the localized internal-error format.
                if (ex is BTException)
                {
                    msg = ex.Message;
                }
                else
                {
                    msg = LangRes.err_InternalErrorFormat(ex.Message + "\n" + ex.StackTrace);
                }

                e.Result = new OperationResult(OperationResult.OpResult.Error,
                                               msg);
            }
        }

        /// <summary>
        /// Reloads dataSetApp from the project database on the worker thread, reporting 0, 50 and
        /// 80 percent, with the same error handling as SaveDbApp.
        /// </summary>
        private void ReadDbApp(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                worker.ReportProgress(0);
                dbutility.SetDatasetConnectionString(DBUtility.DBType.appDB);
                worker.ReportProgress(50);                             
                dbutility.ReadDB(worker, e, DBUtility.DBType.appDB);
                worker.ReportProgress(80);
                e.Result = new OperationResult(OperationResult.OpResult.Success, "");

            }
            catch (Exception ex)
            {
                DBUtility.WriteLog(ex, new String[0][]);
                string msg = string.Empty;
                if (ex is BTException)
                {
                    msg = ex.Message;
                }
                else
                {
                    msg = LangRes.err_InternalErrorFormat(ex.Message + "\n" + ex.StackTrace);
                }

                e.Result = new OperationResult(OperationResult.OpResult.Error,
                                               msg);
            }
        }

        /// <summary>
        /// Unpacks the chosen zip, checks it, loads its XML into the import dataset and writes that
        /// to the import database, then checks that it fits the plant type. On any failure the
        /// import database is reset to the template and an Error result carries the message.
        /// </summary>
        private void ImportContacts(BackgroundWorker worker, DoWorkEventArgs e)
        {
            try
            {
                
                worker.ReportProgress(0);
                // The import database is overwritten with the template first, so data from an
                // earlier import never mixes with the new one.
                ResetImpDB();
                
                try
                {
                    // Any failure while unzipping, or while checking for the two ANA_APT files, is
                    // reported as a wrong-file-format BTException, not as the low-level error.
                    BTUtil.UnzipAll(ZipImpFile, 
                        "BT_export", 
                        AppFolderManager.GetFolder(FolderType.tmpFolder), true, true);
                    CheckPrjContent(AppFolderManager.GetFolder(FolderType.tmpFolder));
                }
                catch (Exception)
                {
                    throw new BTException(LangRes.err_wrongFileFormat);
                }

                // The checked contents of the temporary folder are copied to the import database
                // folder, which ReadXML then reads.
                BTUtil.CopyFolder(
                               AppFolderManager.GetFolder(FolderType.tmpFolder), 
                               AppFolderManager.GetFolder(FolderType.impDBFolder));

                worker.ReportProgress(30);

                // After ReadXML the data is written into the import database, then the connection
                // string is set again before the compatibility check reads that database.
                dbutility.SetDatasetConnectionString(DBUtility.DBType.importedData);
            
                dbutility.ReadXML(AppFolderManager.GetFolder(FolderType.impDBFolder),worker);
                worker.ReportProgress(50);
                dbutility.WriteDB(worker,e,DBUtility.DBType.importedData);
                dbutility.SetDatasetConnectionString(DBUtility.DBType.importedData);
            
                // plantType is compared with the imported data; a mismatch fails the import with a
                // localized message and the import database is reset in the catch block.
                if (!dbutility.IsDBCompatible(plantType))
                {
                    throw new BTException(LangRes.err_dbNotCompatible);
                }

                // The insert type allowed by the imported data is stored in the static
                // AddressBookLauncher.AllowedInsertType.
                AddressBookLauncher.AllowedInsertType = dbutility.GetInsertTypeAllowed();
                e.Result = new OperationResult(OperationResult.OpResult.Success, "");

            }
            catch (Exception ex)
            {   
                ResetImpDB();
                DBUtility.WriteLog(ex, new String[0][]);
                string msg = string.Empty;
                if (ex is BTException)
                {
                    msg = ex.Message;
                }
                else
                {
                    msg = LangRes.err_InternalErrorFormat(ex.Message + "\n" + ex.StackTrace);
                }

                e.Result = new OperationResult(OperationResult.OpResult.Error,
                                               msg);
            }
        }

        
       

        /// <summary>
        /// Overwrites the import database (impDbName setting, in impDBFolder) with the template
        /// (dbTplName setting); it is called both before an import and after a failed one.
        /// </summary>
        private static void ResetImpDB()
        {
            File.Copy(Path.Combine(AppFolderManager.GetFolder(FolderType.appDBTplFolder),
                                   ConfigurationManager.AppSettings["dbTplName"]),
                      Path.Combine(AppFolderManager.GetFolder(FolderType.impDBFolder),
                                   ConfigurationManager.AppSettings["impDbName"]), true);
        }

        
        /// <summary>
        /// Switches the unsaved-changes state: the warning icon and all three save command
        /// instances (manager, toolbar and menu) follow val. Both bars are refreshed so the new
        /// enabled state is drawn.
        /// </summary>
        private void EnableSave(Janus.Windows.UI.InheritableBoolean val)
        {
            if (InvokeRequired)
            {
                SafeUpdateUI d = new SafeUpdateUI(EnableSave);
                Invoke(d, new object[] { val });
            }
            else
            {
                // Only InheritableBoolean.True shows the icon; False and Default both hide it.
                this.pctToSave.Visible = (val == Janus.Windows.UI.InheritableBoolean.True) ? true : false;
                this.save.Enabled = val;
                this.save1.Enabled = val;
                this.save2.Enabled = val;
                this.uiCommandBarMain.Refresh();
                this.uiCommandBarMainMenu.Refresh();
            }
        }


        /// <summary>
        /// The export must contain ANA_APT.XSD and ANA_APT.XML; a plain Exception is thrown so that
        /// ImportContacts turns it into a wrong-file-format error.
        /// </summary>
        private void CheckPrjContent(string importPath)
        {
            if (!File.Exists(Path.Combine(importPath, "ANA_APT.XSD"))) throw new Exception();
            if (!File.Exists(Path.Combine(importPath, "ANA_APT.XML"))) throw new Exception();
        }

        /// <summary>
        /// Rebuilds both grids; used after a finished worker task and after loading a selection.
        /// </summary>
        void ChangeView()
        {       
           ChangeView(false);
        }

        /// <summary>
        /// Rebinds and formats both grids for _currentView. Index 0 is the import grid on
        /// dataSetTpl and index 1 is the app grid on dataSetApp; both share one view adapter and
        /// one badge adapter, whose connection is switched before use. Only the import table is
        /// refilled from its database; the app table is used as it is in memory.
        /// </summary>
        void ChangeView(bool onlyLoaded)
        {           
            lblWarningReachAddr.Visible = false;

            // prevView has to be read before _oldView is overwritten. Example: after
            // SetView(sysAddress) from card, prevView is card; a later ChangeView() without a view
            // switch sees sysAddress.
            View prevView = OldView;
            _oldView = _currentView;

            for (int app_imp = 0; app_imp < 2; app_imp++)
            {
                // With onlyLoaded true only index 1, the app grid, is rebuilt.
                if (!onlyLoaded || app_imp != 0 )
                {
                    // The app grid is built only when DbAppExists reports a database; the import
                    // grid has its own check below.
                    if (app_imp != 1 || dbutility.DbAppExists())
                    {
                        Janus.Windows.GridEX.GridEX tmpGrid = null;
                        DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable tmpTable = null;
                        DataSetImpDataTableAdapters.VIEW_SYSTEM_ADDRESSTableAdapter tmpAdapter =
                                                                                null;
                        SQLiteDataAdapter tmpBadgAdapter = null;

                        if (app_imp == 0)
                        {
                            // The import grid stays untouched until ImportAction has set
                            // AlreadyImported.
                            if (!dbutility.AlreadyImported)
                            {
                                continue; /*esci*/
                            }
                            dbutility.SetDatasetConnectionString(DBUtility.DBType.importedData);
                            tmpGrid = gridExImp;
                            tmpTable = dbutility.dataSetTpl.VIEW_SYSTEM_ADDRESS;
                            tmpAdapter = dbutility.vieW_SYSTEM_ADDRESSTableAdapter1;
                            tmpBadgAdapter = dbutility.adapterBadgFun;
                        }
                        else
                        {
                            dbutility.SetDatasetConnectionString(DBUtility.DBType.appDB);
                            tmpGrid = gridExApp;
                            tmpTable = dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS;
                            tmpAdapter = dbutility.vieW_SYSTEM_ADDRESSTableAdapter1;
                            tmpBadgAdapter = dbutility.adapterBadgFun;
                            // A missing project file also skips the app grid, after the connection
                            // has already been switched.
                            if (!File.Exists(Path.Combine(DBUtility.prjAddbookDBFolder, DBUtility.prjAddbookDBName)))
                            {
                                continue; /*esci */
                            }
                        }

                        // Alphabetic and card views set a RowFilter and call GroupViewOnMember, so
                        // leaving them rejects the table's pending changes and clears the filter.
                        // Leaving any other view accepts pending changes as the new baseline.
                        if (prevView == View.alphabetic ||  prevView == View.card)
                        {
                            tmpTable.RejectChanges();
                            tmpTable.DefaultView.RowFilter = "";
                        }
                        else
                        {   
                            tmpTable.AcceptChanges();
                        }

                        // The surname-letter column and any groups from the previous view are
                        // removed before rebinding, so they do not carry over into a view that
                        // does not use them.
                        if (tmpGrid.RootTable != null 
                            && tmpGrid.RootTable.Columns.Contains(DBUtility.surFirstLetterCol))
                        {
                            tmpGrid.RootTable.Columns.Remove(DBUtility.surFirstLetterCol);
                        }
                        if (tmpGrid.RootTable != null)
                        {
                            tmpGrid.RootTable.Groups.Clear();
                        }
                        tmpGrid.GroupByBoxVisible = true;


                        // Each case fills the import table when needed, adds the extra columns
                        // (image, check and badge), binds, retrieves the structure, applies the
                        // default format and then its own layout.
                        switch (_currentView) {
                            case View.sysAddress:
                                if (app_imp == 0)
                                {
                                    // Only the import table is refilled from its database; the app
                                    // table keeps its in-memory edits and deletions.
                                    tmpAdapter.Fill(tmpTable);
                                } 
                                dbutility.AddColAptImage(tmpTable, _currentView);
                                if (app_imp == 1)
                                {
                                    dbutility.AddColCheck(tmpTable, _currentView);
                                }
                                dbutility.AddColBadge(tmpTable, tmpBadgAdapter, 
                                         app_imp == 0 ? DBUtility.DBType.importedData : DBUtility.DBType.appDB);
                                tmpGrid.SetDataBinding(tmpTable, "");
                                tmpGrid.RetrieveStructure(false);
                                // The image column must be typed as an image after
                                // RetrieveStructure, otherwise the ImageKey set in
                                // FormattingRowGrid would not be drawn.
                                tmpGrid.RootTable.Columns["APT_IMAGE"].ColumnType = ColumnType.Image;

                                DefaultFormatGrid_Grid(tmpGrid);
                                tmpGrid.GroupByBoxVisible = false;
                                
                                // Widths are 100 for name, surname and title, 40 for the image and
                                // auto-sized for everything else; name, surname and title also get
                                // a coloured background and a bold header below.
                                foreach (GridEXColumn tmpCol in tmpGrid.RootTable.Columns)
                                {
                                    if (tmpCol.Key == "ANA_MEMBER_Name" ||
                                        tmpCol.Key == "ANA_MEMBER_Surname" ||
                                        tmpCol.Key == "ANA_MEMBER_Title")
                                    {
                                        tmpCol.Width = 100;
                                    }
                                    else if (tmpCol.Key == "APT_IMAGE")
                                    {
                                        tmpCol.Width = 40;
                                    }
                                    else
                                    {
                                        tmpCol.AutoSize();
                                    }
                                }
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;

                                break;
                            case View.block:
                                if (app_imp == 0)
                                {
                                    tmpAdapter.Fill(tmpTable);
                                }
                                dbutility.AddColAptImage(tmpTable, _currentView);
                                if (app_imp == 1)
                                {
                                    dbutility.AddColCheck(tmpTable, _currentView);
                                }
                                dbutility.AddColBadge(tmpTable, tmpBadgAdapter,
                                       app_imp == 0 ? DBUtility.DBType.importedData : DBUtility.DBType.appDB);
                                tmpGrid.SetDataBinding(tmpTable, "");
                                tmpGrid.RetrieveStructure(false);
                                DefaultFormatGrid_Grid(tmpGrid);
                                tmpGrid.RootTable.Groups.Clear();
                                // Rows are grouped by block in ascending order and the block
                                // column is hidden, so the block value shows only in the group
                                // rows.
                                GridEXColumn tmpBlockCol = tmpGrid.RootTable.Columns["ANA_APT_Block_"];
                                GridEXGroup tmpBlockGroup = new GridEXGroup(tmpBlockCol, Janus.Windows.GridEX.SortOrder.Ascending);
                                tmpGrid.RootTable.Groups.Add(tmpBlockGroup);
                                tmpGrid.RootTable.Columns["ANA_APT_Block_"].Visible = false;

                                foreach (GridEXColumn tmpCol in tmpGrid.RootTable.Columns)
                                {
                                    if (tmpCol.Key == "ANA_MEMBER_Name" ||
                                        tmpCol.Key == "ANA_MEMBER_Surname" ||
                                        tmpCol.Key == "ANA_MEMBER_Title")
                                    {
                                        tmpCol.Width = 100;
                                    }
                                    else if (tmpCol.Key == "APT_IMAGE")
                                    {
                                        tmpCol.Width = 40;
                                    }
                                    else
                                    {
                                        tmpCol.AutoSize();
                                    }

                                }
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].CellStyle.BackColor = Color.LemonChiffon;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;
                                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.True;

                                break;
                            // Apartment images are not added in this view; later the visible
                            // columns are limited to name, surname, title and the selector.
                            case View.alphabetic:
                                if (app_imp == 0)
                                {
                                    tmpAdapter.Fill(tmpTable);
                                }
                                if (app_imp == 1)
                                {
                                    dbutility.AddColCheck(tmpTable, _currentView);
                                }
                                dbutility.AddColBadge(tmpTable, tmpBadgAdapter,
                                        app_imp == 0 ? DBUtility.DBType.importedData : DBUtility.DBType.appDB);

                                // Any non-null string matches '%', so rows whose member id is null
                                // are filtered out.
                                tmpTable.DefaultView.RowFilter = "ANA_MEMBER_ID_MEMBER like  '%' ";


                                dbutility.GroupViewOnMember(tmpTable.DefaultView);
                                tmpGrid.SetDataBinding(tmpTable, "");
                                tmpGrid.RetrieveStructure(false);
                                DefaultFormatGrid_Grid(tmpGrid);
                                tmpGrid.RootTable.Groups.Clear();
                               
                                // Groups by the surname first-letter column with a Text interval
                                // and an empty prefix, so each group header shows just the letter.
                                GridEXColumn tmpColSurFirstLetter = tmpGrid.RootTable.Columns[DBUtility.surFirstLetterCol];
                                tmpColSurFirstLetter.Caption = LangRes.db_SurnameFirstLetterCol;
                                GridEXGroup tmpColSSurnameGroup = new GridEXGroup(tmpColSurFirstLetter,
                                                              Janus.Windows.GridEX.SortOrder.Ascending);
                                tmpColSSurnameGroup.GroupInterval = Janus.Windows.GridEX.GroupInterval.Text;
                                tmpColSSurnameGroup.GroupPrefix = "";
                                tmpGrid.RootTable.Groups.Add(tmpColSSurnameGroup);

                                // Keeps the first column fixed while scrolling; on the import grid
                                // that is the ItemSelector column inserted at position 0 by
                                // DefaultFormatGrid_Grid.
                                tmpGrid.FrozenColumns = 1;
                               
                                // Every column outside the four listed is hidden, including
                                // CONT_CHECK and the letter column used for grouping.
                                foreach (GridEXColumn tmpCol in tmpGrid.RootTable.Columns)
                                {
                                    if (tmpCol.Key == "ANA_MEMBER_Name" ||
                                        tmpCol.Key == "ANA_MEMBER_Surname" ||
                                        tmpCol.Key == "ANA_MEMBER_Title" || 
                                        tmpCol.Key == "ItemSelector")
                                    {
                                       tmpCol.Visible = true;
                                    }
                                    else
                                    {
                                        tmpCol.Visible = false;
                                    }
                                }

                                break;
                            // The card layout shows one card per row with the same four visible
                            // columns as the alphabetic view, and no grouping.
                            case View.card:
                                if (app_imp == 0)
                                {
                                    tmpAdapter.Fill(tmpTable);
                                }
                                if (app_imp == 1)
                                {
                                    dbutility.AddColCheck(tmpTable, _currentView);
                                }
                                dbutility.AddColBadge(tmpTable, tmpBadgAdapter,
                                        app_imp == 0 ? DBUtility.DBType.importedData : DBUtility.DBType.appDB);

                                // Drops rows whose member id is empty or null. Example: an
                                // apartment row without a member, whose id is "", is not shown as
                                // a card.
                                tmpTable.DefaultView.RowFilter = "ANA_MEMBER_ID_MEMBER not  like  '' ";


                                dbutility.GroupViewOnMember(tmpTable.DefaultView);
                                tmpGrid.SetDataBinding(tmpTable, "");
                                tmpGrid.RetrieveStructure(false);
                                DefaultFormatGrid_Grid(tmpGrid);

                                // The view is set after DefaultFormatGrid_Grid, which always
                                // resets to TableView.
                                tmpGrid.View = Janus.Windows.GridEX.View.CardView;
                                tmpGrid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
                                tmpGrid.GridLines = Janus.Windows.GridEX.GridLines.Horizontal;
      
                                foreach (GridEXColumn tmpCol in tmpGrid.RootTable.Columns)
                                {
                                    if (tmpCol.Key == "ANA_MEMBER_Name" ||
                                        tmpCol.Key == "ANA_MEMBER_Surname" ||
                                        tmpCol.Key == "ANA_MEMBER_Title" || 
                                        tmpCol.Key == "ItemSelector")
                                    {
                                       tmpCol.Visible = true;
                                    }
                                    else
                                    {
                                        tmpCol.Visible = false;
                                    }
                                }

                                break;
                        }
                        
                    } 
                }
            }
        }



        void DefaultFormatGrid_GridApp()
        {
            DefaultFormatGrid_Grid(gridExApp);
        }

        void DefaultFormatGrid_GridImp()
        {
            DefaultFormatGrid_Grid(gridExImp);
        }


        /// <summary>
        /// Applies the shared layout after RetrieveStructure: it resets every column, sets
        /// captions, order and edit types, and shows or hides columns based on the grid, the view
        /// and plantType. The view-specific code in ChangeView runs after it and may override these
        /// settings.
        /// </summary>
        void DefaultFormatGrid_Grid(Janus.Windows.GridEX.GridEX tmpGrid)
        {
            if (tmpGrid.RootTable == null)
                return;

            foreach (Janus.Windows.GridEX.GridEXColumn tmpGridCol in tmpGrid.RootTable.Columns)
            {
                tmpGridCol.HeaderStyle.FontBold = Janus.Windows.GridEX.TriState.False;
                tmpGridCol.Visible = true;
            }
            
            tmpGrid.View = Janus.Windows.GridEX.View.TableView;  
            tmpGrid.RootTable.RowHeight = 24;
            tmpGrid.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.None;
            tmpGrid.GridLines = Janus.Windows.GridEX.GridLines.None;
            tmpGrid.RootTable.AllowGroup = false;

            
                // Only the import grid gets a selector column with a header check-all box, at
                // position 0; the app grid uses CONT_CHECK as its selector.
                if (tmpGrid.Name.ToUpper() == "GRIDEXIMP")
                {
                    GridEXColumn SelColumn = new GridEXColumn();
                    SelColumn.Caption = "";
                    SelColumn.ActAsSelector = true;
                    SelColumn.Key = "ItemSelector";
                    SelColumn.UseHeaderSelector = true;
                    tmpGrid.RootTable.Columns.Insert(0, SelColumn);
                    tmpGrid.RootTable.Columns[0].AutoSize();
                    
                }

                tmpGrid.ColumnAutoResize = true;
                tmpGrid.AutomaticSort = true;
                tmpGrid.AlternatingColors = false;
                tmpGrid.GroupByBoxVisible = true;
                tmpGrid.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                

                tmpGrid.RootTable.Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_Caption;

                tmpGrid.RootTable.Columns["ANA_APT_Apt"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_Apt;
                tmpGrid.RootTable.Columns["ANA_APT_Block_"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_Block;
                tmpGrid.RootTable.Columns["ANA_APT_Descri"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_Descri;
                tmpGrid.RootTable.Columns["ANA_APT_Descri"].Visible = true;
                tmpGrid.RootTable.Columns["ANA_APT_Floor"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_Floor;
                tmpGrid.RootTable.Columns["ANA_APT_SysAddr"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_SysAddr;
                tmpGrid.RootTable.Columns["ANA_APT_TYPE_Descri"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_TYPE_Descri;
                tmpGrid.RootTable.Columns["ANA_APT_LocalMsgText"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_APT_LocalMsgText;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_MEMBER_name;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_MEMBER_Surname;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_MEMBER_Title;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Public"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_MEMBER_Public;
                tmpGrid.RootTable.Columns["ANA_DESCRI_BLOCK_Descri"].Caption = LangRes.db_VIEW_SYSTEM_ADDRESS_colName_ANA_DESCRI_BLOCK_Descri;
                // The block description is placed right after the block column and the apartment
                // description right before the system address; the system address is then forced
                // to position 3 at the end.
                tmpGrid.RootTable.Columns["ANA_DESCRI_BLOCK_Descri"].Position = tmpGrid.RootTable.Columns["ANA_APT_Block_"].Position+1;
                tmpGrid.RootTable.Columns["ANA_APT_Descri"].Position = tmpGrid.RootTable.Columns["ANA_APT_SysAddr"].Position-1;
                

                tmpGrid.RootTable.Columns["BADGES"].Caption = LangRes.db_colBadge;
                tmpGrid.RootTable.Columns["ANA_APT_SysAddr"].GroupEmptyString = LangRes.db_groupEmptyString;

                tmpGrid.RootTable.Columns[DBUtility.surFirstLetterCol].Visible = false;


                tmpGrid.RootTable.Columns["ANA_DESCRI_BLOCK_Descri"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_Apt"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_Block_"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_Descri"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_Floor"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_SysAddr"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_APT_TYPE_Descri"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Name"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Surname"].EditType = EditType.NoEdit;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Title"].EditType = EditType.NoEdit;
                // Public is shown as a checkbox whose checked and unchecked values are 1 and 0 as
                // long; rows without a member get -1 in FormattingRowGrid, which matches neither
                // value.
                tmpGrid.RootTable.Columns["ANA_MEMBER_Public"].ColumnType = 
                                                                Janus.Windows.GridEX.ColumnType.CheckBox;
                tmpGrid.RootTable.Columns["ANA_MEMBER_Public"].CheckBoxTrueValue = long.Parse("1");
                tmpGrid.RootTable.Columns["ANA_MEMBER_Public"].CheckBoxFalseValue = long.Parse("0");


                // Only the app grid allows editing, of the local message text and the Public flag;
                // tmpGridEdit may still cancel those edits row by row.
                if (tmpGrid.Name.ToUpper() == "GRIDEXIMP")
                {
                   tmpGrid.RootTable.Columns["ANA_APT_LocalMsgText"].Visible = false;
                }
                else
                {
                    tmpGrid.RootTable.Columns["ANA_APT_LocalMsgText"].Visible = true;
                    tmpGrid.RootTable.Columns["ANA_APT_LocalMsgText"].EditType = EditType.TextBox;
                    tmpGrid.RootTable.Columns["ANA_MEMBER_Public"].EditType = EditType.CheckBox;
                }

                if (tmpGrid.RootTable.Columns.Contains("APT_IMAGE"))
                {
                    tmpGrid.RootTable.Columns["APT_IMAGE"].ColumnType =
                                                            Janus.Windows.GridEX.ColumnType.Image;

                    tmpGrid.RootTable.Columns["APT_IMAGE"].EditType = EditType.NoEdit;

                    // The apartment image is shown only in the app grid and only in the sysAddress
                    // and block views.
                    if (_currentView == View.alphabetic ||
                        _currentView == View.card || tmpGrid.Name.ToUpper() == "GRIDEXIMP")
                    {
                        tmpGrid.RootTable.Columns["APT_IMAGE"].Visible = false;
                    }
                    else
                    {
                        tmpGrid.RootTable.Columns["APT_IMAGE"].Visible = true;
                    }

                    tmpGrid.RootTable.Columns["APT_IMAGE"].Caption =
                            LangRes.db_VIEW_SYSTEM_ADDRESS_colName_Images;
                }

                // CONT_CHECK acts as the row selector of the app grid; its check state is what
                // CheckDeleteRow and gridExApp_RowCheckStateChanged read.
                if (tmpGrid.RootTable.Columns.Contains("CONT_CHECK"))
                {
                    tmpGrid.RootTable.Columns["CONT_CHECK"].ActAsSelector = true;
                    tmpGrid.RootTable.Columns["CONT_CHECK"].Caption = "";
                }

                tmpGrid.RootTable.Columns["ANA_MEMBER_TYPE_Descri"].EditType = EditType.NoEdit;
                // BADGES is edited through a combo whose value list is filled per member in
                // tmpGridEdit when editing begins.
                tmpGrid.RootTable.Columns["BADGES"].EditType = EditType.Combo;
                tmpGrid.RootTable.Columns["BADGES"].HasValueList = true;

                tmpGrid.RootTable.Columns["ANA_MEMBER_ID_MEMBER"].Visible = false;
                tmpGrid.RootTable.Columns["ANA_APT_ID_APT"].Visible = false;

                // Visible only in the alphabetic view; that view's own column loop in ChangeView
                // hides it again afterwards.
                if (_currentView == View.alphabetic)
                {
                    tmpGrid.RootTable.Columns[DBUtility.surFirstLetterCol].Visible = true;
                }
                else
                {
                    tmpGrid.RootTable.Columns[DBUtility.surFirstLetterCol].Visible = false;
                }


                // For plantType below 2 the block, floor and block-description columns are hidden;
                // otherwise block and floor are shown.
                if (plantType < 2)
                {
                    tmpGrid.RootTable.Columns["ANA_APT_Block_"].Visible = false;
                    tmpGrid.RootTable.Columns["ANA_APT_Floor"].Visible = false;
                    tmpGrid.RootTable.Columns["ANA_DESCRI_BLOCK_Descri"].Visible = false;
                    
                }
                else
                {
                    tmpGrid.RootTable.Columns["ANA_APT_Block_"].Visible = true;
                    tmpGrid.RootTable.Columns["ANA_APT_Floor"].Visible = true;
                    
                }

                tmpGrid.RootTable.Columns["ANA_APT_TYPE_Descri"].Visible = false;
                tmpGrid.RootTable.Columns["ANA_MEMBER_TYPE_Descri"].Visible = false;
                tmpGrid.RootTable.Columns["ANA_APT_SysAddr"].Position = 3;


        }

        #region AnalyzeActions
        //Manage ui commands


        private void NewAction()
        {

        }

        private void ImportAction(bool checkAlreadyLaunches)
        {
            
                
            
            if (!dbutility.AlreadyImported)
            {
                ImportAction();
            }
            
        }

        /// <summary>
        /// Asks for a zip and, if the file exists, starts the import on the worker thread;
        /// cancelling the dialog changes nothing.
        /// </summary>
        private void ImportAction()
        {


            if (openFileImpZip.ShowDialog(this) == DialogResult.OK)
            {
                if (File.Exists(openFileImpZip.FileName))
                {
                    ZipImpFile = openFileImpZip.FileName;
                    // AlreadyImported is set before the worker starts; from then on view switches
                    // rebuild the import grid too, because ManageUICommands passes onlyLoaded
                    // false.
                    dbutility.AlreadyImported = true;
                    StartWait();
                    ParToBckWorkerProc tmpPar = new ParToBckWorkerProc();
                    tmpPar.DbType = DBUtility.DBType.importedData;
                    tmpPar.BckTask = WorkerTask.importContacts;
                    backgroundWorker.RunWorkerAsync(tmpPar);
                    


                }
            }
        }

        /// <summary>
        /// Starts SaveDbApp on the worker with the controls disabled; the result is handled in
        /// RunWorkerCompleted.
        /// </summary>
        private void SaveDb()
        {

            StartWait();
            ParToBckWorkerProc tmpPar = new ParToBckWorkerProc();
            tmpPar.DbType = DBUtility.DBType.appDB;
            tmpPar.BckTask = WorkerTask.saveDbApp;
            backgroundWorker.RunWorkerAsync(tmpPar);

        }

        private void ReadDb()
        {
            StartWait();
            ParToBckWorkerProc tmpPar = new ParToBckWorkerProc();
            tmpPar.DbType = DBUtility.DBType.appDB;
            tmpPar.BckTask = WorkerTask.readDbApp;
            backgroundWorker.RunWorkerAsync(tmpPar);

        }

        /// <summary>
        /// Called before every RunWorkerAsync; StopWait, called from RunWorkerCompleted, undoes
        /// each of these settings.
        /// </summary>
        private void StartWait()
        {
            this.Cursor = Cursors.WaitCursor;
            this.uiCommandBarMain.Enabled = false;
            this.uiCommandBarViewManager.Enabled = false;
            this.uiCommandBarMainMenu.Enabled = false;
            this.btnLoadSel.Enabled = false;
            this.gridExApp.Enabled = false;
            this.gridExImp.Enabled = false;
            
        }

        private void StopWait()
        {
            this.Cursor = Cursors.Default;

            this.uiCommandBarMain.Enabled = true;
            this.uiCommandBarViewManager.Enabled = true;
            this.uiCommandBarMainMenu.Enabled = true;
            this.btnLoadSel.Enabled = true;
            this.gridExApp.Enabled = true;
            this.gridExImp.Enabled = true;
           
        }

        private void SaveAction()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void InfoAction()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        private void ExitAction()
        {
            this.Close();
        }


        /// <summary>
        /// Deletes every contact checked in the app grid. The four affected tables are copied into
        /// the bck_* fields first, and lnkUndo_LinkClicked restores them from there. If anything
        /// was deleted, the delete-undo link is the only undo offer left visible and the app grid
        /// is rebuilt.
        /// </summary>
        private void DeleteAction() {
            dbutility.bck_ANA_MEMBER = (DataSetImpData.ANA_MEMBERDataTable)dbutility.dataSetApp.ANA_MEMBER.Copy();
            dbutility.bck_ASS_MEMBER_APT = (DataSetImpData.ASS_MEMBER_APTDataTable)dbutility.dataSetApp.ASS_MEMBER_APT.Copy();
            dbutility.bck_ASS_MEMBER_BADGE = (DataSetImpData.ASS_MEMBER_BADGEDataTable)dbutility.dataSetApp.ASS_MEMBER_BADGE.Copy();
            dbutility.bck_VIEW_SYSTEM_ADDRESS = (DataSetImpData.VIEW_SYSTEM_ADDRESSDataTable)dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.Copy();

            bool delCont = false;
            foreach (GridEXRow tmpExRow  in gridExApp.GetRows())
            {
                // The expression acts like a logical OR that still calls CheckDeleteRow for every
                // row, so every checked row is deleted and one false result does not reset
                // delCont.
                delCont = CheckDeleteRow(tmpExRow) ? true : delCont;
            }
            if (delCont)
            {
                EnableSave(Janus.Windows.UI.InheritableBoolean.True);
                this.lblDeleteContacts.Visible = true;
                this.lnkUndoDel.Visible = true;
                this.lblDeleteAll.Visible = false;
                this.lnkUndoDelAll.Visible = false;
                this.lblWarningLoadItems.Visible = false;
                this.lnkUndoLoad.Visible = false;
                ChangeView(true);
            }
        }

        /// <summary>
        /// Clears all of dataSetApp after saving a full copy of it in bck_dataSetApp. That same
        /// field holds the backup used to undo a load, so a delete-all replaces that backup, and
        /// the load undo link is hidden here.
        /// </summary>
        private void DeleteAllAction()
        {
            
            bool delCont = false;
            if (gridExApp.GetRows().Length > 0)
            {
                delCont = true;   
            }
            if (delCont)
            {
                // The previous backup is cleared before it is replaced by a new copy.
                if (dbutility.bck_dataSetApp != null)
                {
                    dbutility.bck_dataSetApp.Clear();
                }
                dbutility.bck_dataSetApp = (DataSetImpData)dbutility.dataSetApp.Copy();
                dbutility.dataSetApp.Clear();
                EnableSave(Janus.Windows.UI.InheritableBoolean.True);
                this.lblDeleteContacts.Visible = false;
                this.lnkUndoDel.Visible = false;
                this.lblDeleteAll.Visible = true;
                this.lnkUndoDelAll.Visible = true;
                this.lblWarningLoadItems.Visible = false;
                this.lnkUndoLoad.Visible = false;
                ChangeView(true);
            }
        }

        /// <summary>
        /// Walks the grid tree: group rows recurse into their children, and leaf rows that are
        /// checked delete the contact with their member id. The result is true if any deletion
        /// happened below this row.
        /// </summary>
        private bool CheckDeleteRow(GridEXRow currAnalyzedRow)
        {
            bool delCont = false;
            Janus.Windows.GridEX.GridEXRow[] childrenRows = currAnalyzedRow.GetChildRows();

            if (childrenRows == null || childrenRows.Length == 0)
            {

                if (currAnalyzedRow.CheckState == Janus.Windows.GridEX.RowCheckState.Checked)
                {
                    string currMemId = currAnalyzedRow.Cells["ANA_MEMBER_ID_MEMBER"].Text;
                    delCont = DeleteContact(currMemId);
                }
            }
            else
            {
                foreach (GridEXRow childRowAnalyzed in childrenRows)
                {
                    delCont = CheckDeleteRow(childRowAnalyzed) ? true : delCont;
                }
            }

            return delCont;
        }

        /// <summary>
        /// Removes one member from ANA_MEMBER, ASS_MEMBER_APT and ASS_MEMBER_BADGE, and fixes
        /// VIEW_SYSTEM_ADDRESS so that apartments remain listed. Returns true if any row was
        /// removed or blanked.
        /// </summary>
        private bool DeleteContact(string currMemId)
        {
            bool retValue = false;
            


            // Delete followed by AcceptChanges takes the row out of Rows at once, so i-- revisits
            // the index. Example: rows [A, B, C] with B matching; B goes, the table becomes [A,
            // C], and i steps back so C is checked next.
            for (int i = 0; i < dbutility.dataSetApp.ANA_MEMBER.Rows.Count; i++)
            {

                DataRow tmpDr = dbutility.dataSetApp.ANA_MEMBER.Rows[i];
                if (tmpDr["ID_MEMBER"].ToString() == currMemId)
                {
                    tmpDr.Delete();
                    retValue = true;
                    dbutility.dataSetApp.ANA_MEMBER.AcceptChanges();
                    i--;
                }
            }
            dbutility.dataSetApp.ANA_MEMBER.AcceptChanges();

            for (int i = 0; i < dbutility.dataSetApp.ASS_MEMBER_APT.Rows.Count; i++)
            {

                DataRow tmpDr = dbutility.dataSetApp.ASS_MEMBER_APT.Rows[i];
                if (tmpDr["ID_MEMBER"].ToString() == currMemId)
                {
                    tmpDr.Delete();
                    retValue = true;
                    dbutility.dataSetApp.ASS_MEMBER_APT.AcceptChanges();
                    i--;
                }
            }

            for (int i = 0; i < dbutility.dataSetApp.ASS_MEMBER_BADGE.Rows.Count; i++)
            {
                DataRow tmpDr = dbutility.dataSetApp.ASS_MEMBER_BADGE.Rows[i];
                if (tmpDr["ID_MEMBER"].ToString() == currMemId)
                {
                    tmpDr.Delete();
                    retValue = true;
                    dbutility.dataSetApp.ASS_MEMBER_BADGE.AcceptChanges();
                    i--;
                }
            }

            // In the view table a member row without an apartment is deleted. A row with an
            // apartment is deleted only when other rows still list that apartment; otherwise it is
            // kept with its member fields blanked.
            for (int i = 0; i < dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.Rows.Count; i++)
            {
                DataRow tmpDr = dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.Rows[i];
                // An empty member id never matches here, so rows that already have no member are
                // left alone.
                if (tmpDr["ANA_MEMBER_ID_MEMBER"].ToString() == currMemId && currMemId != string.Empty)
                {
                    if (tmpDr["ANA_APT_ID_APT"].ToString() == string.Empty)
                    {
                        tmpDr.Delete();
                        i--;
                        dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.AcceptChanges();
                    }
                    else
                    {
                        //Prima di cancellare la riga devo verificare che questo 
                        //contatto sia l'unico riferito stà appartamento
                        int numRowByApt = NumRowApt(tmpDr["ANA_APT_ID_APT"].ToString());
                        // Example: an apartment shared by two members loses the row of the first
                        // one deleted; deleting the second then blanks the last row instead of
                        // removing the apartment.
                        if (numRowByApt == 1)
                        {
                            tmpDr["ANA_MEMBER_ID_MEMBER"] = string.Empty;
                            tmpDr["ANA_MEMBER_Name"] = string.Empty;
                            tmpDr["ANA_MEMBER_Surname"] = string.Empty;
                            tmpDr["ANA_MEMBER_Title"] = string.Empty;
                            tmpDr["ANA_MEMBER_TYPE_Descri"] = string.Empty;
                            tmpDr["BADGES"] = string.Empty;
                            dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.AcceptChanges();
                        }
                        else
                        {
                            tmpDr.Delete();
                            dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.AcceptChanges();
                            i--;
                        }
                    }
                }
            }


            return retValue;
        }

        /// <summary>
        /// Counts the view rows that reference the apartment, including the row being examined, so
        /// a result of 1 means it is the only one.
        /// </summary>
        private int NumRowApt(string currAptGuid)
        {
            int numRowByApt = 0;
            foreach (DataRow tmpDr in dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS)
            {
                if (tmpDr["ANA_APT_ID_APT"].ToString() == currAptGuid)
                {
                    numRowByApt += 1;
                }
            }
            return numRowByApt;
        }

        #endregion
        #region UICommandManagerEventHandlers

        /// <summary>
        /// The menu, the view bar and the toolbar all route clicks to ManageUICommands by key,
        /// since their command copies share keys.
        /// </summary>
        private void uiCommandBarMainMenu_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ManageUICommands(e.Command.Key);
        }

        private void uiCommandBarViewManager_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        {
            ManageUICommands(e.Command.Key);
        }

        private void uiCommandBarMain_CommandClick(object sender, Janus.Windows.UI.CommandBars.CommandEventArgs e)
        { 
            ManageUICommands(e.Command.Key);
        }

        
        #endregion


        #region ManageSpecificUICommands

        /// <summary>
        /// Dispatches on the command key. Keys not listed, such as "new", "info" or "changeview",
        /// only show a plain "not implemented" message.
        /// </summary>
        private void ManageUICommands(string key)
        {
            switch (key)
            {
                case "setView1":
                case "setView2":
                case "setView3":
                case "setView4":
                    // Before any import the view change rebuilds only the app grid; afterwards
                    // both grids are rebuilt.
                    if (!dbutility.AlreadyImported)
                    {
                        ManageChangeViewCommand(key, true);
                    }
                    else
                    {
                        ManageChangeViewCommand(key, false);
                    }
                    break;
                case "import":
                    ImportAction();
                    break;
                case "save":
                    SaveDb();
                    break;
                case "exit":
                    ExitAction();
                    break;
                case "delete":
                    DeleteAction();
                    break;
                case "deleteAll":
                    DeleteAllAction();
                    break;
                default:
                    MessageBox.Show("Action not implemented: " + key);
                    break;
            }
        }

        /// <summary>
        /// Checks exactly one view toggle in both the view bar and the menu, records the new view
        /// and rebuilds the grids; both bars are refreshed so the check marks are drawn.
        /// </summary>
        private void ManageChangeViewCommand(string key, bool onlyLoaded)
        {
            switch (key)
            {
                case "setView1":
                    this.uiCommandBarViewManager.Commands["setView1"].IsChecked = true;
                    this.uiCommandBarViewManager.Commands["setView2"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView3"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView4"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].IsChecked = true;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView3"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView4"].IsChecked = false;
                    SetView(View.sysAddress);
                    ChangeView(onlyLoaded);
                    break;
                case "setView2":
                    this.uiCommandBarViewManager.Commands["setView1"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView2"].IsChecked = true;
                    this.uiCommandBarViewManager.Commands["setView3"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView4"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].IsChecked = true;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView3"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView4"].IsChecked = false;
                    SetView(View.block);
                    ChangeView(onlyLoaded);
                    break;
                case "setView3":
                    this.uiCommandBarViewManager.Commands["setView1"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView2"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView3"].IsChecked = true;
                    this.uiCommandBarViewManager.Commands["setView4"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView3"].IsChecked = true;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView4"].IsChecked = false;
                    SetView(View.alphabetic);
                    ChangeView(onlyLoaded);
                    break;
                case "setView4":
                    this.uiCommandBarViewManager.Commands["setView1"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView2"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView3"].IsChecked = false;
                    this.uiCommandBarViewManager.Commands["setView4"].IsChecked = true;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView1"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView2"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView3"].IsChecked = false;
                    this.uiCommandBarMainMenu.Commands["view"].Commands["setView4"].IsChecked = true;
                    SetView(View.card);
                    ChangeView(onlyLoaded);
                    break;
            }
            this.uiCommandBarViewManager.Refresh();
            this.uiCommandBarMainMenu.Refresh();
        }
        #endregion


        private void gridEXImp_EditingCell(object sender, EditingCellEventArgs e)
        {
            tmpGridEdit(sender, e, gridExImp);
        }

        private void gridExApp_EditingCell(object sender, EditingCellEventArgs e)
        {
            tmpGridEdit(sender, e, gridExApp);
        }

        /// <summary>
        /// Shared EditingCell logic for both grids. Editing BADGES first loads the member's badge
        /// functions from the matching database into the combo, using DESCR_BADGE as both value and
        /// text. Local message and Public edits are cancelled on rows that lack the needed id.
        /// </summary>
        void tmpGridEdit(object sender, EditingCellEventArgs e, Janus.Windows.GridEX.GridEX tmpGrid) {
            if (e.Column.Key == "BADGES")
            {
                string idMember = tmpGrid.CurrentRow.Cells["ANA_MEMBER_ID_MEMBER"].Text;
                DataTable dtValueList = null;
                if (tmpGrid.Name.ToUpper() == "GRIDEXIMP")
                {
                    dtValueList = dbutility.RetrieveBadgeFunctions(idMember, DBUtility.DBType.importedData);
                }
                else
                {
                    dtValueList = dbutility.RetrieveBadgeFunctions(idMember, DBUtility.DBType.appDB);
                }

                e.Column.ValueList.PopulateValueList(dtValueList.DefaultView, "DESCR_BADGE", "DESCR_BADGE");
            }
            if (e.Column.Key == "ANA_APT_LocalMsgText")
            {
                // FormattingRowGrid paints duplicate apartment cells LightGray, so a grey cell or
                // a row without an apartment id cannot take a local message.
                if ((tmpGrid.CurrentRow.Cells["ANA_APT_LocalMsgText"].FormatStyle != null &&
                     tmpGrid.CurrentRow.Cells["ANA_APT_LocalMsgText"].FormatStyle.BackColor == Color.LightGray)
                     || tmpGrid.CurrentRow.Cells["ANA_APT_ID_APT"].Text == "")
                {
                    e.Cancel = true;
                }
            }
            // A row without a member has no Public flag to change.
            if (e.Column.Key == "ANA_MEMBER_Public" && tmpGrid.CurrentRow.Cells["ANA_MEMBER_ID_MEMBER"].Text == "")
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Loads the import rows checked by the user into the application dataset. dataSetApp is
        /// first saved to bck_dataSetApp for lnkUndoLoad, then replaced by a full copy of the
        /// imported dataset. The checked pairs are gathered into dtTableCurrSel before
        /// FilterDtSetApp runs with the current view.
        /// </summary>
        private void btnSaveSel_Click(object sender, EventArgs e)
        {
            lnkUndoDel.Visible = false;
            lblDeleteContacts.Visible = false;
            lnkUndoDelAll.Visible = false;
            lblDeleteAll.Visible = false;

            //--Undo--
            if (dbutility.bck_dataSetApp != null)
            {
                dbutility.bck_dataSetApp.Clear();
            }
            // A copy, not a reference, so that later changes to dataSetApp leave the backup as it
            // was at the moment of loading.
            dbutility.bck_dataSetApp = (DataSetImpData)dbutility.dataSetApp.Copy();
          
            //----

            dbutility.dataSetApp = (DataSetImpData)dbutility.dataSetTpl.Copy();
            // The selection table is emptied so only rows checked in this click take part.
            dbutility.dtTableCurrSel.Clear();

            int num = gridExImp.GetRows().Length;

            foreach (GridEXRow tmpExRow in gridExImp.GetRows())
            {
                CheckRowToImport(tmpExRow);
            }

            // FilterDtSetApp runs only after dtTableCurrSel has been filled by the recursive walk
            // above.
            dbutility.FilterDtSetApp(CurrentView);

            ChangeView();

            // Save and the load undo link are offered only if the rebuilt app grid has rows; an
            // empty result leaves save disabled.
            if (gridExApp.RowCount > 0)
            {
                EnableSave(Janus.Windows.UI.InheritableBoolean.True);
                this.lblWarningLoadItems.Visible = true;
                this.lnkUndoLoad.Visible = true;
            }  
            else
            {
                EnableSave(Janus.Windows.UI.InheritableBoolean.False);
            }
        }

        /// <summary>
        /// Adds the (apartment, member) pairs of checked leaf rows to dtTableCurrSel, recursing
        /// through group rows.
        /// </summary>
        private void CheckRowToImport(GridEXRow tmpExRow)
        {

            Janus.Windows.GridEX.GridEXRow[] childrenRows = tmpExRow.GetChildRows();

            if (childrenRows == null || childrenRows.Length == 0)
            {

                if (tmpExRow.CheckState == Janus.Windows.GridEX.RowCheckState.Checked)
                {
                    // In alphabetic and card views the row's apartment column is not used; every
                    // row of the imported view table with the same member id contributes its own
                    // apartment, unless that pair is already selected. Example: a member in three
                    // apartments adds three pairs.
                    if (CurrentView == View.alphabetic || CurrentView == View.card)
                     {
                         
                         if (CurrentView == View.alphabetic || CurrentView == View.card)
                         {
                             dbutility.dataSetTpl.VIEW_SYSTEM_ADDRESS.DefaultView.RowFilter = "";
                             dbutility.dataSetTpl.VIEW_SYSTEM_ADDRESS.RejectChanges();
                         }

                         foreach (DataRow tmpDr in dbutility.dataSetTpl.VIEW_SYSTEM_ADDRESS.
                                                   Rows)
                         {
                             if (tmpDr["ANA_MEMBER_ID_MEMBER"].ToString() ==
                                     tmpExRow.Cells["ANA_MEMBER_ID_MEMBER"].Value.ToString()
                                     && !DBUtility.RowAlreadySelected(dbutility.dtTableCurrSel,tmpDr["ANA_APT_ID_APT"].ToString(),
                                                    tmpExRow.Cells["ANA_MEMBER_ID_MEMBER"].Value.ToString()))
                             {
                                     DataRow newDr = dbutility.dtTableCurrSel.NewRow();
                                     newDr["ID_APT"] = tmpDr["ANA_APT_ID_APT"].ToString();
                                     newDr["ID_MEMBER"] = tmpExRow.Cells["ANA_MEMBER_ID_MEMBER"].Value;
                                     dbutility.dtTableCurrSel.Rows.Add(newDr);
                             }
                         }
                     }
                    else
                    {
                        // In sysAddress and block views each leaf row is already one (apartment,
                        // member) pair and is added without a duplicate check.
                        DataRow tmpDr = dbutility.dtTableCurrSel.NewRow();
                        tmpDr["ID_APT"] = tmpExRow.Cells["ANA_APT_ID_APT"].Value;
                        tmpDr["ID_MEMBER"] = tmpExRow.Cells["ANA_MEMBER_ID_MEMBER"].Value;
                        dbutility.dtTableCurrSel.Rows.Add(tmpDr);
                    }
                }
            }
            else
            {
                foreach (GridEXRow childRowAnalyzed in childrenRows)
                {
                    CheckRowToImport(childRowAnalyzed);
                }
            }
        }

        /// <summary>
        /// Both grids share FormattingRowGrid; the dataset name tells it which grid's data it is
        /// formatting.
        /// </summary>
        private void gridExImp_FormattingRow(object sender, RowLoadEventArgs e)
        {
            FormattingRowGrid(e, dbutility.dataSetTpl.DataSetName);
        }

        private void gridExApp_FormattingRow(object sender, RowLoadEventArgs e)
        {
            FormattingRowGrid(e, dbutility.dataSetApp.DataSetName);
        }

        private void gridExImp_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key == "BADGES")
            {
                BadgeCellValueChanged(gridExImp);
            }
        }

        /// <summary>
        /// Runs for every row as it is drawn. It sets the apartment image and the badge styles,
        /// blanks duplicate apartment cells within a group, and marks addresses over the limit.
        /// Styles are set per cell, so later checks in this handler can overwrite earlier ones.
        /// </summary>
        private void FormattingRowGrid(RowLoadEventArgs e, string dsName)
        {
            DataRow[] tmpDrs = null;
            // Image links are looked up only for the app dataset, so import rows never receive an
            // ImageKey.
            if (dsName == dbutility.dataSetApp.DataSetName)
            {
                tmpDrs = dbutility.dataSetApp.LOCAL_ASS_APT_IMG.Select("ID_APT = '" + e.Row.Cells["ANA_APT_ID_APT"].Text + "'");
            }
            
            if (e.Row.Table.Columns.Contains("APT_IMAGE"))
            {
                if (tmpDrs != null && tmpDrs.Length > 0)
                {
                    e.Row.Cells["APT_IMAGE"].ImageKey = tmpDrs[0]["ID_IMG"].ToString();
                }
            }

            // Rows without a member get Public set to -1 inside BeginEdit and CancelEdit; -1
            // matches neither checkbox value.
            if (e.Row.Cells["ANA_MEMBER_ID_MEMBER"] != null && e.Row.Cells["ANA_MEMBER_ID_MEMBER"].Value != null)
            {
                if (e.Row.Cells["ANA_MEMBER_ID_MEMBER"].Value.ToString() == string.Empty)
                {
                    e.Row.BeginEdit();
                    e.Row.Cells["ANA_MEMBER_Public"].Value = -1;
                    e.Row.CancelEdit();
                }
            }
            GridEXFormatStyle tmpCellFS = new GridEXFormatStyle();
            tmpCellFS.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
            if (e.Row.Table.Columns.Contains("APT_IMAGE"))
            {
                e.Row.Cells["APT_IMAGE"].ToolTipText = LangRes.gui_tooltipImgCell;
                e.Row.Cells["APT_IMAGE"].FormatStyle = tmpCellFS;
            }

            GridEXFormatStyle blankCellFS = new GridEXFormatStyle();
            blankCellFS.BackColor = Color.LightGray;
            blankCellFS.ForeColor = Color.LightGray;
            GridEXFormatStyle adminBadgeCellFS = new GridEXFormatStyle();
            adminBadgeCellFS.ForeColor = Color.Red;
            adminBadgeCellFS.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
            string currIdMember = e.Row.Cells["ANA_MEMBER_ID_MEMBER"].Text;
            DataTable dtGrouped = null;

            if (e.Row.Table.GridEX.Name.ToUpper() == "GRIDEXIMP")
            {
                dtGrouped = dbutility.RetrieveBadgeFunctions(currIdMember, DBUtility.DBType.importedData);
            }
            else
            {
               dtGrouped = dbutility.RetrieveBadgeFunctions(currIdMember, DBUtility.DBType.appDB);
            }
                
            // Members with more than one badge get a "(+)  " prefix. The check looks for "(+) ",
            // which is also a substring of the two-space prefix, so redrawing the same row does
            // not add it twice. Example: "Admin" becomes "(+)  Admin" once.
            if ((dtGrouped.Rows.Count > 1) && (e.Row.Cells["BADGES"].Text.IndexOf("(+) ") < 0))
            {
                //more than one badge for a member, so it will have many child rows
                e.Row.Cells["BADGES"].Text = "(+)  " + e.Row.Cells["BADGES"].Text;
            }


            // The first badge whose function equals the adminFuncCode setting turns the badge cell
            // red.
            foreach (DataRow dr in dtGrouped.Rows)
            {
                if (dr["ID_FUNCTION"].ToString() ==
                     ConfigurationManager.AppSettings["adminFuncCode"])
                {
                    e.Row.Cells["BADGES"].FormatStyle = adminBadgeCellFS;
                    break;
                }
            }

            // Siblings are scanned in order. Siblings without a member get greyed member cells.
            // unMemberApartment turns true once a sibling with the same apartment but another
            // member has been seen. When the scan reaches the row itself, the row's apartment
            // cells are blanked if that flag is set or the row has no apartment. Example: for
            // [apt7/A, apt7/B] only B is blanked.
            Janus.Windows.GridEX.GridEXRow[] childrenRows;
            GridEXRow parentRow;
            int childRowPos;
            bool unMemberApartment;
            childRowPos = e.Row.RowIndex;
            parentRow = e.Row.Parent;
            if (parentRow != null)
            {
                childrenRows = parentRow.GetChildRows();
                unMemberApartment = false;
                foreach (GridEXRow tmpSelRow in childrenRows)
                {
                    
                    if (tmpSelRow.Cells["ANA_MEMBER_ID_MEMBER"].Text == "")
                    {
                        tmpSelRow.Cells["ANA_MEMBER_Surname"].FormatStyle = blankCellFS;
                        tmpSelRow.Cells["ANA_MEMBER_Title"].FormatStyle = blankCellFS;
                        tmpSelRow.Cells["ANA_MEMBER_Name"].FormatStyle = blankCellFS;
                        tmpSelRow.Cells["ANA_MEMBER_TYPE_Descri"].FormatStyle = blankCellFS;
                        tmpSelRow.Cells["ANA_MEMBER_Public"].FormatStyle = blankCellFS;
                        tmpSelRow.Cells["BADGES"].FormatStyle = blankCellFS;
                    }
                    if (tmpSelRow.Cells["ANA_APT_ID_APT"].Text == e.Row.Cells["ANA_APT_ID_APT"].Text
                        && tmpSelRow.Cells["ANA_MEMBER_ID_MEMBER"].Text == e.Row.Cells["ANA_MEMBER_ID_MEMBER"].Text)
                    {
                        //It is two double Contact that points to the same address
                        //and only the other doesn't have a member grater than 0
                        //manage image and checkBox
                        //and block Double Addresses
                        if (unMemberApartment || e.Row.Cells["ANA_APT_ID_APT"].Text == "")
                        {
                            if (e.Row.Table.Columns.Contains("APT_IMAGE"))
                            {
                                tmpSelRow.Cells["APT_IMAGE"].ImageKey = "";
                                tmpSelRow.Cells["APT_IMAGE"].FormatStyle = blankCellFS;
                                tmpSelRow.Cells["APT_IMAGE"].ToolTipText = "";
                            }
                            if (e.Row.Table.Columns.Contains("CONT_CHECK"))
                            {
                                tmpSelRow.Cells["CONT_CHECK"].FormatStyle = blankCellFS;
                            }
                            tmpSelRow.Cells["ANA_APT_SysAddr"].Text = "";
                            tmpSelRow.Cells["ANA_APT_SysAddr"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_Block_"].Text = "";
                            tmpSelRow.Cells["ANA_APT_Block_"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_Floor"].Text = "";
                            tmpSelRow.Cells["ANA_APT_Floor"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_Apt"].Text = "";
                            tmpSelRow.Cells["ANA_APT_Apt"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_Descri"].Text = "";
                            tmpSelRow.Cells["ANA_APT_Descri"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_TYPE_Descri"].Text = "";
                            tmpSelRow.Cells["ANA_APT_TYPE_Descri"].FormatStyle = blankCellFS;
                            tmpSelRow.Cells["ANA_APT_LocalMsgText"].Text = "";
                            tmpSelRow.Cells["ANA_APT_LocalMsgText"].FormatStyle = blankCellFS;
                        }
                        break;
                        
                    }
                    else if (tmpSelRow.Cells["ANA_APT_ID_APT"].Text == e.Row.Cells["ANA_APT_ID_APT"].Text
                        && tmpSelRow.Cells["ANA_MEMBER_ID_MEMBER"].Text != e.Row.Cells["ANA_MEMBER_ID_MEMBER"].Text)
                    {
                        unMemberApartment = true;
                    }
                }
            }
            // Rows at or over the system address limit get red apartment cells; this replaces the
            // grey style set above on the same cells.
            if (RowOverAddLimit(e.Row.Cells["ANA_APT_SysAddr"].Text))
            {
            GridEXFormatStyle overLimitFS = new GridEXFormatStyle();
            overLimitFS.ForeColor = Color.Red;
            e.Row.Cells["ANA_APT_SysAddr"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_Block_"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_Floor"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_Apt"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_Descri"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_TYPE_Descri"].FormatStyle = overLimitFS;
            e.Row.Cells["ANA_APT_LocalMsgText"].FormatStyle = overLimitFS;
        }
        }

        /// <summary>
        /// Returns true when the address parses to a number equal to or greater than a non-negative
        /// limit. Example with limit 200: "200" is true, "199" is false, and "" or "abc" become -1
        /// (the parse error is logged) and are false.
        /// </summary>
        private bool RowOverAddLimit(string currAddr)
        {
            int iCurrAddr = -1;
            if ((currAddr != "") && (currAddr != null))
            {
                try
                {
                    iCurrAddr = int.Parse(currAddr);
                }
                catch (Exception ex)
                {
                    DBUtility.WriteLog(ex, new String[0][]);
                    iCurrAddr = -1;
                }
            }
            if ((DBUtility.sysAddressLimit > -1) && (iCurrAddr >= DBUtility.sysAddressLimit))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies app grid edits into the underlying tables. A Public change goes to every view row
        /// and ANA_MEMBER row of that member, and a local message change to every row of that
        /// apartment. The bck_* copies are updated too, so an undo restores rows that already hold
        /// the new value.
        /// </summary>
        private void gridExApp_CellValueChanged(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key == "ANA_MEMBER_Public")
            {
                string currIdMemberKeys = gridExApp.CurrentRow.Cells["ANA_MEMBER_ID_MEMBER"].Text;
                object currValue = gridExApp.GetValue("ANA_MEMBER_Public");
                //----
                EnableSave(Janus.Windows.UI.InheritableBoolean.True);
                foreach (DataRow tmpDr in dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.
                                                   Rows)
                {
                    if (tmpDr["ANA_MEMBER_ID_MEMBER"].ToString() ==
                                currIdMemberKeys)
                    {
                        // The checkbox values are long 1 or 0, so the string "1" or "0" is parsed
                        // into the int stored in the table.
                        tmpDr["ANA_MEMBER_Public"] = int.Parse(currValue.ToString());
                    }
                }
                // The backups exist only after a delete; before that they may be null and are
                // skipped.
                if (dbutility.bck_VIEW_SYSTEM_ADDRESS != null)
                {
                    foreach (DataRow tmpDr in dbutility.bck_VIEW_SYSTEM_ADDRESS)
                    {
                        if (tmpDr["ANA_MEMBER_ID_MEMBER"].ToString() ==
                                    currIdMemberKeys)
                        {
                            tmpDr["ANA_MEMBER_Public"] = int.Parse(currValue.ToString());
                        }
                    }
                }
                //ANAGRAFICA-------------------------
                foreach (DataRow tmpDr in dbutility.dataSetApp.ANA_MEMBER.Rows)
                {
                    if (tmpDr["ID_MEMBER"].ToString() ==
                                currIdMemberKeys)
                    {
                        tmpDr["Public"] = int.Parse(currValue.ToString());
                    }
                }
                if (dbutility.bck_ANA_MEMBER != null)
                {
                    foreach (DataRow tmpDr in dbutility.bck_ANA_MEMBER)
                    {
                        if (tmpDr["ID_MEMBER"].ToString() ==
                                    currIdMemberKeys)
                        {
                            tmpDr["Public"] = int.Parse(currValue.ToString());
                        }
                    }
                }
                // Every leaf row of the same member in the grid is set to the new value, because a
                // member can appear once for each apartment.
                foreach (GridEXRow tmpGridRow in gridExApp.GetRows())
                {
                    SetPublicCheckRow(tmpGridRow, currIdMemberKeys, currValue.ToString());
                }
            }

            if (e.Column.Key == "BADGES")
            {
                BadgeCellValueChanged(gridExApp);
            }

            // Marks unsaved changes as soon as the message is edited; the text is copied to the
            // view rows and ANA_APT rows of that apartment, and to their backups when those exist.
            if (e.Column.Key == "ANA_APT_LocalMsgText")
            {
                EnableSave(Janus.Windows.UI.InheritableBoolean.True);
                string currIdApt = gridExApp.CurrentRow.Cells["ANA_APT_ID_APT"].Text;
                string currValue = gridExApp.GetValue("ANA_APT_LocalMsgText").ToString();
                //----

                foreach (DataRow tmpDr in dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.
                                                   Rows)
                {
                    if (tmpDr["ANA_APT_ID_APT"].ToString() ==
                                currIdApt)
                    {
                        tmpDr["ANA_APT_LocalMsgText"] = currValue;
                        
                    }
                }
                //ANAGRAFICA-------------------------
                
                foreach (DataRow tmpDr in dbutility.dataSetApp.ANA_APT.Rows)
                {
                    if (tmpDr["ID_APT"].ToString() ==
                                currIdApt)
                    {
                        tmpDr["LocalMsgText"] = currValue;
                        
                    }
                }

                if (dbutility.bck_VIEW_SYSTEM_ADDRESS != null)
                {
                    foreach (DataRow tmpDr in dbutility.bck_VIEW_SYSTEM_ADDRESS)
                    {
                        if (tmpDr["ANA_APT_ID_APT"].ToString() ==
                                    currIdApt)
                        {
                            tmpDr["ANA_APT_LocalMsgText"] = currValue;
                        }
                    }
                }

                if (dbutility.bck_ANA_APT != null)
                {
                    foreach (DataRow tmpDr in dbutility.bck_ANA_APT)
                    {
                        if (tmpDr["ID_APT"].ToString() ==
                                    currIdApt)
                        {
                            tmpDr["LocalMsgText"] = currValue;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns the badge cell red when its text contains the localized admin badge name, compared
        /// in upper case. It never resets the colour to normal.
        /// </summary>
        private void BadgeCellValueChanged(GridEX tmpGridEx)
        {
            GridEXFormatStyle adminBadgeCellFS = new GridEXFormatStyle();
            adminBadgeCellFS.ForeColor = Color.Red;
            if (tmpGridEx.CurrentRow.Cells["BADGES"].Text.ToUpper().
                        Contains(LangRes.gui_adminBadge.ToUpper()))
            {
                tmpGridEx.CurrentRow.Cells["BADGES"].FormatStyle = adminBadgeCellFS;
            }
        }

        /// <summary>
        /// Recurses through group rows and writes the Public value into every leaf row of the
        /// member; BeginEdit and EndEdit commit the value into the bound row.
        /// </summary>
        private void SetPublicCheckRow(GridEXRow currAnalyzedRow, 
                string currIdMember, string publicChecked)
        {
            Janus.Windows.GridEX.GridEXRow[] childrenRows = 
                                          currAnalyzedRow.GetChildRows();

            if (childrenRows == null || childrenRows.Length == 0)
            {
                if (currAnalyzedRow.Cells["ANA_MEMBER_ID_MEMBER"].Text  == currIdMember)
                {
                    currAnalyzedRow.BeginEdit();
                    currAnalyzedRow.Cells["ANA_MEMBER_Public"].Value = long.Parse(publicChecked);
                    currAnalyzedRow.EndEdit();    
                }
            } 
            else
            {
                foreach (GridEXRow childRowAnalyzed in childrenRows)
                {
                    SetPublicCheckRow(childRowAnalyzed, currIdMember, publicChecked);
                }
            }
        }

        /// <summary>
        /// Recurses like SetPublicCheckRow, setting the row check state of every leaf row of the
        /// member.
        /// </summary>
        private void SetSelectedRow(GridEXRow currAnalyzedRow, string currIdMember, bool rowChecked)
        {
            Janus.Windows.GridEX.GridEXRow[] childrenRows =
                                          currAnalyzedRow.GetChildRows();

            if (childrenRows == null || childrenRows.Length == 0)
            {
                if (currAnalyzedRow.Cells["ANA_MEMBER_ID_MEMBER"].Text == currIdMember)
                {
                    if (rowChecked)
                    {
                        currAnalyzedRow.CheckState = Janus.Windows.GridEX.RowCheckState.Checked;
                    }
                    else
                    {
                        currAnalyzedRow.CheckState = Janus.Windows.GridEX.RowCheckState.Unchecked;
                    }
                }
            }
            else
            {
                foreach (GridEXRow childRowAnalyzed in childrenRows)
                {
                    SetSelectedRow(childRowAnalyzed, currIdMember, rowChecked);
                }
            }
        }

        /// <summary>
        /// Reacts only while the grid has focus. The over-limit warning appears in sysAddress and
        /// block views only, and is hidden whenever the current row is not over the limit.
        /// </summary>
        private void gridExImp_SelectionChanged(object sender, EventArgs e)
        {
            if (this.gridExImp.Focused)
            {
                if (gridExImp.CurrentRow != null && RowOverAddLimit(gridExImp.CurrentRow.Cells["ANA_APT_SysAddr"].Text))
                {
                    if (_currentView != View.alphabetic && _currentView != View.card)
                    {
                        lblWarningReachAddr.Visible = true;
                    }
                }
                else
                {
                    lblWarningReachAddr.Visible = false;
                }
            }
        }

        private void gridExApp_SelectionChanged(object sender, EventArgs e)
        {
            if (this.gridExApp.Focused)
            {
                
                    if (gridExApp.CurrentRow != null && RowOverAddLimit(gridExApp.CurrentRow.Cells["ANA_APT_SysAddr"].Text))
                    {
                        if (_currentView != View.alphabetic && _currentView != View.card)
                        {
                            lblWarningReachAddr.Visible = true;
                        }
                    }
                    else
                    {
                        lblWarningReachAddr.Visible = false;
                    }
            }
        }

        /// <summary>
        /// Opens ImgForm only when the click falls on an enabled image cell, as tracked by
        /// insideImgCell, and the row is selected. FormattingRowGrid gives every image cell a
        /// FormatStyle, and grey marks a blanked duplicate. The apartment id is stored first so
        /// ChangeImgApt knows which links to replace.
        /// </summary>
        private void gridExApp_Click(object sender, EventArgs e)
        {
            if (gridExApp.CurrentRow != null && gridExApp.CurrentRow.Selected && insideImgCell
                && gridExApp.CurrentColumn != null && gridExApp.CurrentColumn.Key == "APT_IMAGE"
                && gridExApp.GetRow().Cells["APT_IMAGE"].FormatStyle.BackColor != Color.LightGray)
            {
                ImgForm tmpImgForm = new ImgForm(dbutility);
                this.IdCurrAptImgMod = gridExApp.GetRow().Cells["ANA_APT_ID_APT"].Text;
                DataRow[] tmpDrs = dbutility.dataSetApp.LOCAL_ASS_APT_IMG.Select("ID_APT = '" + gridExApp.GetRow().Cells["ANA_APT_ID_APT"].Text + "'");
                if (tmpDrs != null && tmpDrs.Length > 0)
                {
                    tmpImgForm.GuidCurrImg = tmpDrs[0]["ID_IMG"].ToString();
                }
                tmpImgForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Returns true when any apartment in dataSetApp still links to the image id.
        /// </summary>
        public bool ImgIsUsed(string imgToDelGuid)
        {

            bool imgFound = false;
            foreach (DataRow tmpDr in dbutility.dataSetApp.LOCAL_ASS_APT_IMG.Rows)
            {
                if (tmpDr["ID_IMG"].ToString() == imgToDelGuid)
                {
                    imgFound = true; //l'immagine è usata con un appartamento
                    break;
                }
            }

            return imgFound;
        }

        /// <summary>
        /// Replaces the current apartment's image link. Existing links are removed, the image is
        /// added to ANA_IMG if missing, and a new link is added when nomeFile is not null. When
        /// nomeFile is null and the image exists, its ANA_IMG rows are removed instead and no link
        /// is added.
        /// </summary>
        public void ChangeImgApt (string ImgGuid, string nomeFile){

            DataRow[] tmpDrs = dbutility.dataSetApp.LOCAL_ASS_APT_IMG.Select("ID_APT = '" + idCurrAptImgMod + "'");
            if (tmpDrs != null && tmpDrs.Length > 0)
            {
                foreach (DataRow tmpDr in tmpDrs)
                {
                    tmpDr.Delete();
                }
            }
                    

                    DataRow tmpImgDr = null;
                    tmpDrs = dbutility.dataSetApp.ANA_IMG.Select("ID_IMG = '" + ImgGuid + "'");
                    // An image that is not yet in ANA_IMG is added with nomeFile as its
                    // description.
                    if (tmpDrs == null || tmpDrs.Length == 0)
                    {
                        tmpImgDr = dbutility.dataSetApp.ANA_IMG.NewRow();
                        tmpImgDr["ID_IMG"] = ImgGuid;
                        tmpImgDr["DESCRI"] = nomeFile;
                        dbutility.dataSetApp.ANA_IMG.Rows.Add(tmpImgDr);
                    }
                    else if (nomeFile == null)
                    {
                        foreach (DataRow tmpDr in tmpDrs)
                        {
                            dbutility.dataSetApp.ANA_IMG.Rows.Remove(tmpDr);
                        }
                    }
                    dbutility.dataSetApp.ANA_IMG.AcceptChanges();

                    // With a file name the apartment is linked to ImgGuid; AcceptChanges then
                    // commits both the removed and the added links.
                    if (nomeFile != null)
                    {
                        tmpImgDr = dbutility.dataSetApp.LOCAL_ASS_APT_IMG.NewRow();
                        tmpImgDr["ID_APT"] = idCurrAptImgMod;
                        tmpImgDr["ID_IMG"] = ImgGuid;
                        dbutility.dataSetApp.LOCAL_ASS_APT_IMG.Rows.Add(tmpImgDr);
                    }

                    dbutility.dataSetApp.LOCAL_ASS_APT_IMG.AcceptChanges();

                    // Rebuilds the app grid so FormattingRowGrid picks up the new ImageKey, then
                    // marks the change as unsaved.
                    this.ChangeView(true);
                    EnableSave(Janus.Windows.UI.InheritableBoolean.True);
        }
               
        /// <summary>
        /// Grouping is set only in code per view, so users cannot drag columns into the group box
        /// of either grid.
        /// </summary>
        private void gridExApp_DraggingGroup(object sender, GroupActionCancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void gridExImp_DraggingGroup(object sender, GroupActionCancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// Returns the image list filled from the image database in MainForm_Load.
        /// </summary>
        public ImageList GetCurrImgList()
        {
            return imgLstApt;
        }





        /// <summary>
        /// Applies the new check state to every leaf row of the current row's member. Checking one
        /// apartment row of a member therefore checks all of that member's rows. The member id is
        /// read from CurrentRow and the state from e.Row.IsChecked.
        /// </summary>
        private void gridExApp_RowCheckStateChanged(object sender, RowCheckStateChangeEventArgs e)
        {
            foreach (GridEXRow tmpAppRow in gridExApp.GetRows())
            {
                if (e.Row != null)
                {
                    string idMemberToSelect = gridExApp.CurrentRow.Cells["ANA_MEMBER_ID_MEMBER"].Text;
                    SetSelectedRow(tmpAppRow, idMemberToSelect, e.Row.IsChecked);
                }
            }

        }


        /// <summary>
        /// Puts back the dataset saved by DeleteAllAction and clears the backup. Save stays enabled
        /// and the app grid is rebuilt.
        /// </summary>
        private void lnkUndoDelAll_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (dbutility.bck_dataSetApp != null)
            {
                dbutility.dataSetApp = (DataSetImpData)dbutility.bck_dataSetApp.Copy();
                dbutility.bck_dataSetApp.Clear();
            }
            ChangeView(true);
            this.lblDeleteAll.Visible = false;
            this.lblWarningReachAddr.Visible = false;
            this.lnkUndoDelAll.Visible = false;
        }

        /// <summary>
        /// Restores the four tables saved by DeleteAction into dataSetApp through CopyTwoTables,
        /// clears each backup and rebuilds the app grid.
        /// </summary>
        private void lnkUndo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Copia i dati dalle tabelle copia alle tabelle principali
            dbutility.dataSetApp.ANA_MEMBER.Clear();
            dbutility.CopyTwoTables(dbutility.bck_ANA_MEMBER, dbutility.dataSetApp.ANA_MEMBER);
            dbutility.bck_ANA_MEMBER.Clear();

            dbutility.dataSetApp.ASS_MEMBER_APT.Clear();
            dbutility.CopyTwoTables(dbutility.bck_ASS_MEMBER_APT, dbutility.dataSetApp.ASS_MEMBER_APT);
            dbutility.bck_ASS_MEMBER_APT.Clear();

            dbutility.dataSetApp.ASS_MEMBER_BADGE.Clear();
            dbutility.CopyTwoTables(dbutility.bck_ASS_MEMBER_BADGE, dbutility.dataSetApp.ASS_MEMBER_BADGE);
            dbutility.bck_ASS_MEMBER_BADGE.Clear();

            dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS.Clear();
            dbutility.CopyTwoTables(dbutility.bck_VIEW_SYSTEM_ADDRESS, dbutility.dataSetApp.VIEW_SYSTEM_ADDRESS);
            dbutility.bck_VIEW_SYSTEM_ADDRESS.Clear();

            ChangeView(true);
            this.lblDeleteContacts.Visible = false;
            this.lblWarningReachAddr.Visible = false;
            this.lnkUndoDel.Visible = false;
        }

        /// <summary>
        /// Restores dataSetApp from the backup taken in btnSaveSel_Click and rebuilds the app grid;
        /// the save state is left as it is.
        /// </summary>
        private void lnkUndoLoad_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Copia i dati dalle tabelle copia alle tabelle principali
            dbutility.dataSetApp.Clear();
            dbutility.dataSetApp = (DataSetImpData)dbutility.bck_dataSetApp.Copy();

            ChangeView(true);
            this.lblWarningLoadItems.Visible = false;
            this.lblWarningReachAddr.Visible = false;
            this.lnkUndoLoad.Visible = false;
        }

        /// <summary>
        /// Only while no mouse button is pressed: the pointer becomes a hand over an image cell
        /// that belongs to an apartment and is not greyed, and insideImgCell records whether a
        /// click would open ImgForm.
        /// </summary>
        private void gridExApp_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.None)
            {
                
                Cursor tmpCursor = Cursors.Default;
                if (gridExApp.HitTest(e.X, e.Y) == GridArea.Cell)
                {
                    GridEXColumn col = gridExApp.ColumnFromPoint(e.X, e.Y);
                    int row = gridExApp.RowPositionFromPoint(e.X, e.Y);
                    GridEXRow r = gridExApp.GetRow(row);
                    
                    if (r != null && r.Cells != null && r.Cells["ANA_APT_ID_APT"] != null
                        && r.Cells["ANA_APT_ID_APT"].Text != string.Empty
                        && col != null && col.Key == "APT_IMAGE"
                        && (r.Cells["APT_IMAGE"].FormatStyle == null || r.Cells["APT_IMAGE"].FormatStyle.BackColor != Color.LightGray))
                    {
                            tmpCursor = Cursors.Hand;
                            insideImgCell = true;
                    } 
                    else
                    {
                        insideImgCell = false; 
                    }
                }
                else
                {
                    insideImgCell = false;
                }
                gridExApp.Cursor = tmpCursor;
            }
        }
        /// <summary>
        /// Re-centres the 42-pixel load button whenever the form size changes, as in MainForm_Load.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            btnLoadSel.Left = panelMiddle.Width / 2 - 21;
        }
    }
}
