/*
 * Packs, unpacks and registers the extra archives exchanged with a device: an address-book
 * database archive and a picture archive, each told apart by the Dir value of its ExtraXmlInfo
 * descriptor. InitFileManagementLists must run first, because it fills the two shared descriptors,
 * replaces AppController.MultiDeviceInfo with a single entry and sets up restore files and receive
 * rules on that entry. After a receive, ManageUploadedExtraFiles unpacks matching archives into
 * the database and homepage folders. Before a send, SetupExtraFilesToDownload asks the user how to
 * treat the local address book and rebuilds both archives, then lets archives stored by
 * AddCfgFileFromLocalizer replace or extend them by Dir, and queues the result on entry 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using calravia.common.utils;
using calravia.AddressBook;
using calravia.AddressBook.DB;
using calravia.BTUtils;
using calravia.common.Exceptions;
using calravia.BtESUWizard;
using calravia.BtESUWizard.parameters;
using calravia.TiAxoluteOutdoor.Utility;
using System.Resources;

namespace calravia.TiAxoluteOutdoor.Managers
{
    /// <summary>
    /// All members are static, so the descriptors, the localizer list and the cancel flag are
    /// shared by every caller; most methods address MultiDeviceInfo[0] and expect
    /// InitFileManagementLists to have added that entry.
    /// </summary>
    public class ExtraFilesManager
    {
        /*
         * this is the personalized Imgs folder in the app dir to be used
         */
        public const string UserImagesSubDir = "User";

        /// <summary>
        /// Raised with null sender and arguments around each archive build in
        /// SetupExtraFilesToDownload; StopWait sits in a finally block so it follows StartWait even
        /// when building throws, and both are checked for subscribers before raising.
        /// </summary>
        public static event WaitEventHandler StartWait;
        public static event WaitEventHandler StopWait;

        /// <summary>
        /// Filled by DefineManagedExtras; their Dir values are the keys used to match received,
        /// restore, outgoing and localizer files, so they must be set before any other method here
        /// runs.
        /// </summary>
        public static ExtraXmlInfo DBExtraXmlInfo;
        public static ExtraXmlInfo ImgExtraXmlInfo;

        /// <summary>
        /// Written through the out argument of RunProtocolOperation in UploadAddressbook and read
        /// right after it; true makes the upload report failure.
        /// </summary>
        private static bool CancelledOperation = false;
        /// <summary>
        /// Archives handed over by AddCfgFileFromLocalizer, at most one per Dir;
        /// SetupExtraFilesToDownload lets them override its own archives. No method in this class
        /// clears it, so entries stay for the life of the process.
        /// </summary>
        private static List<BTFileInfo> _extraFilesFromLocalizer = new List<BTFileInfo>();

        /// <summary>
        /// Creates both descriptors anew on each call; they differ only in Dir and Type, and the
        /// software name and version are read from AppAttributes at call time.
        /// </summary>
        private static void DefineManagedExtras()
        {
            DBExtraXmlInfo = new ExtraXmlInfo();
            DBExtraXmlInfo.Id = "1";
            DBExtraXmlInfo.Dir = "2";
            DBExtraXmlInfo.Name = "Default";
            DBExtraXmlInfo.Type = "db";
            DBExtraXmlInfo.Ver = "1.0.0";
            DBExtraXmlInfo.SwName = AppAttributes.SoftwareFriendlyName;
            DBExtraXmlInfo.SwVer = AppAttributes.SoftwareVersion;

            ImgExtraXmlInfo = new ExtraXmlInfo();
            ImgExtraXmlInfo.Id = "1";
            ImgExtraXmlInfo.Dir = "4";
            ImgExtraXmlInfo.Name = "Default";
            ImgExtraXmlInfo.Type = "pics";
            ImgExtraXmlInfo.Ver = "1.0.0";
            ImgExtraXmlInfo.SwName = AppAttributes.SoftwareFriendlyName;
            ImgExtraXmlInfo.SwVer = AppAttributes.SoftwareVersion;
        }

        /// <summary>
        /// Order matters: the descriptors come first because both reset methods read their Dir
        /// values, and the single device entry must exist before either reset addresses index 0.
        /// </summary>
        public static void InitFileManagementLists()
        {
            int i = 0;
            DefineManagedExtras();
            // Any previously registered devices are dropped, so every later MultiDeviceInfo[0]
            // access refers to the entry added here.
            AppController.MultiDeviceInfo.Clear();
            AppController.MultiDeviceInfo.Add(new MultiDeviceInfo(i));
            ResetTxFileList();
            ResetRxFileList();
        }
        
        /// <summary>
        /// Clears the receive side of entry 0, loads the restore configuration, then registers both
        /// archives to be accepted without asking, each rule keyed by its descriptor's Dir.
        /// </summary>
        private static void ResetRxFileList()
        {
            AppController.MultiDeviceInfo[0].ResetRxFileList();
            
            // The restore conf need to be fetched before doing anything else
            AppController.MultiDeviceInfo[0].SetCfgFileRxConf();

            BTFileInfo fi = new BTFileInfo();
            fi.ExtraXmlInfo = DBExtraXmlInfo;
            AppController.MultiDeviceInfo[0].SetCfgFileRx(fi, ExtraFileRule.RxActionVal.Receive_Accept_Always, DBExtraXmlInfo.Dir);
            fi = new BTFileInfo();
            fi.ExtraXmlInfo = ImgExtraXmlInfo;
            AppController.MultiDeviceInfo[0].SetCfgFileRx(fi, ExtraFileRule.RxActionVal.Receive_Accept_Always, ImgExtraXmlInfo.Dir);
        }

        /// <summary>
        /// Loads the restore files from the cfgRestore folder with the extra and configuration
        /// passwords; if none has the picture Dir, an archive is built from an emptied temporary
        /// folder into cfgRestore and the folder is loaded again. SetupExtraFilesToDownload relies
        /// on this, since it unpacks the restore picture archive directly.
        /// </summary>
        private static void ResetTxFileList()
        {
            AppController.MultiDeviceInfo[0].SetCfgRestoreFiles(AppFolderManager.GetFolder(FolderType.cfgRestore), AppAttributes.ExtraPwd, AppAttributes.ConfPwd, true);
            // Upload brings the device's restore files; until then the picture archive starts from an empty one.
            if (AppController.MultiDeviceInfo[0].GetCfgRestoreFile(ImgExtraXmlInfo.Dir) == null)
            {
                string empty = AppFolderManager.GetFolder(FolderType.extraTemporaryFolder);
                // Clearing files and subfolders leaves an empty source, so the built archive
                // starts with no pictures.
                BTUtil.ClearFolder(empty, BTUtil.DeleteOptions.DeleteFilesAndSubfolders);
                ExtraFileManager.BuildExtraFile(empty, AppFolderManager.GetFolder(FolderType.systemFolder), AppFolderManager.GetFolder(FolderType.cfgRestore), AppAttributes.ExtraPwd, ImgExtraXmlInfo);
                // Reloading picks up the archive just written, so a later GetCfgRestoreFile lookup
                // for the picture Dir finds it.
                AppController.MultiDeviceInfo[0].SetCfgRestoreFiles(AppFolderManager.GetFolder(FolderType.cfgRestore), AppAttributes.ExtraPwd, AppAttributes.ConfPwd, true);
            }
        }

        /// <summary>
        /// Walks every received file of every device and acts only on extra archives present on
        /// disk, dispatching by Dir. It ends by resetting the receive side of entry 0, so the next
        /// receive starts again from the default accept rules.
        /// </summary>
        public static void ManageUploadedExtraFiles()
        {
            foreach (MultiDeviceInfo md in AppController.MultiDeviceInfo)
            {
                foreach (BTFileInfo innerFi in md.FileListRx)
                {
                    if (innerFi.IsExtra)
                    {
                        string grdFilePath = Path.Combine(innerFi.Folder, innerFi.Name);
                        if (File.Exists(grdFilePath))
                        {
                            // Archives whose Dir matches neither descriptor are left untouched.
                            if (innerFi.ExtraXmlInfo.Dir == DBExtraXmlInfo.Dir)
                            {
                                // With a local database present the upload goes to uplDB so the
                                // local copy is not overwritten; with none, the upload becomes the
                                // application database directly.
                                string DestFolder = AppFolderManager.GetFolder(FolderType.uplDB);
                                if (!AppController.IsAppDBPresent())
                                {
                                    DestFolder = AppFolderManager.GetFolder(FolderType.appDB);
                                }
                                BTUtil.UnzipSingleFile(grdFilePath, innerFi.Pwd, DestFolder, "pemono.db", false, true);
                            }
                            else if (innerFi.ExtraXmlInfo.Dir == ImgExtraXmlInfo.Dir)
                            {
                                string tmpFolder = AppFolderManager.GetFolder(FolderType.extraTemporaryFolder);
                                string gcfFolder = tmpFolder;
                                try
                                {
                                    /*===============================
                                     * Fist clear the temporary folder
                                    =================================== */
                                    BTUtil.ClearFolder(gcfFolder, BTUtil.DeleteOptions.DeleteFiles);

                                    /*===============================
                                     * Fist unzip all the contents, 
                                     * needed for home.png pic later 
                                    =================================== */
                                    BTUtil.UnzipAll(grdFilePath, innerFi.Pwd, gcfFolder);

                                    /*=====================================
                                     * Manage personalized pictures of aptartments, if any
                                    ======================================= */
                                    string gcfImgFolder = Path.Combine(Path.Combine(gcfFolder, innerFi.ExtraXmlInfo.Dir), UserImagesSubDir);
                                    // The unpacked tree has the archive's Dir as its top folder,
                                    // with apartment pictures under its User subfolder; with Dir 4
                                    // they are read from extraTemporaryFolder\4\User. They are
                                    // written into the uploaded database only when both that
                                    // database and the folder exist.
                                    if (AppController.IsUplDBPresent() && Directory.Exists(gcfImgFolder))
                                    {
                                        AddressBookLauncher.UpdateImages(gcfImgFolder, AppFolderManager.GetFolder(FolderType.uplDB), "pemono.db");
                                    }

                                    // Same layout as above, so with Dir 4 the source is
                                    // extraTemporaryFolder\4\home.png; the copy replaces any
                                    // existing homepage image and is skipped when the archive
                                    // holds none.
                                    string BtnInHomepageSource = Path.Combine(AppFolderManager.GetFolder(FolderType.extraTemporaryFolder) + "\\" + innerFi.ExtraXmlInfo.Dir, "home.png");
                                    string BtnInHomepageDest = Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png");

                                    if (File.Exists(BtnInHomepageSource))
                                    {
                                        File.Copy(BtnInHomepageSource, BtnInHomepageDest, true);
                                    }
                                }
                                catch (Exception)
                                {
                                    throw;
                                }
                                finally
                                {
                                    // Runs on success and on failure, so unpacked files do not
                                    // remain in the shared temporary folder for the next archive.
                                    BTUtil.ClearFolder(gcfFolder, BTUtil.DeleteOptions.DeleteFiles);
                                }
                            }
                        }
                    }
                }
            }
            // Called once after all devices are processed, so the default receive rules are
            // restored for the next operation.
            ResetRxFileList();
        }

        /// <summary>
        /// Receives only the database archive through a separate single-device list rather than
        /// AppController.MultiDeviceInfo, unpacks it as pemono.db into extraTemporaryFolder and
        /// deletes the received archive. Returns false on cancellation with both out values empty;
        /// exceptions reach the caller.
        /// </summary>
        private static bool UploadAddressbook(out string uplDBFolder, out string uplDBName)
        {
            BTFileInfo fi = new BTFileInfo();
            try
            {
                fi.ExtraXmlInfo = DBExtraXmlInfo;
                // Assigned before any call that can throw or return early, as C# requires out
                // parameters to be set on every normal return path.
                uplDBFolder = string.Empty;
                uplDBName = string.Empty;

                // Prepare upload with default device
                // New instance with a proper constructor - more fast
                MultiDeviceInfo mdi = new MultiDeviceInfo(0);
                List<MultiDeviceInfo> lstMdi = new List<MultiDeviceInfo>();
                lstMdi.Add(mdi);
                mdi.FileListRx.Add(fi);
                // converted in int first of all
                mdi.AddRuleRx(Int32.Parse(DBExtraXmlInfo.Dir), ExtraFileRule.RxActionVal.Receive_Accept_Always);
                AppController.RunProtocolOperation(OperationType.Receive, GenericUtility.RM.GetString("addbook.addBookUpload"), string.Empty, out CancelledOperation, lstMdi);

                if (CancelledOperation)
                {
                    return false;
                }

                // Found upload
                uplDBFolder = AppFolderManager.GetFolder(FolderType.extraTemporaryFolder);
                uplDBName = "pemono.db";
                // Unzip file
                BTUtil.UnzipSingleFile(Path.Combine(mdi.FileListRx[0].Folder, mdi.FileListRx[0].Name), mdi.FileListRx[0].Pwd, uplDBFolder, uplDBName, false, true);
                //Delete grd file
                BTUtil.SafeDeleteFile(Path.Combine(mdi.FileListRx[0].Folder, mdi.FileListRx[0].Name));
            }
            catch (Exception)
            {
                throw;
            }

            return true;
        }

        /// <summary>
        /// Sets Cancel whenever the user stops at a prompt, leaving nothing queued. With a local
        /// database the user first picks a mode: Cancel stops, No fetches the device address book
        /// and merges it into the local one, Yes keeps the local one and, when it has no admin
        /// badges, may copy them from the device; the local database is then packed. The picture
        /// archive is rebuilt on every run that gets past the prompts.
        /// </summary>
        public static void SetupExtraFilesToDownload(out bool Cancel)
        {
			// Reloads the restore files first so the restore picture archive exists when it is
			// unpacked further down.
			ResetTxFileList();
			
			Cancel = false;
            
            List<BTFileInfo> extFi = new List<BTFileInfo>();
            BTFileInfo fi = null;

            if (AppController.IsAppDBPresent())
            {
                DialogResult qret = MessageBox.Show(GenericUtility.RM.GetString("addbook.chooseUpdateMode"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (qret)
                {

					/*
					 * Update from device is the first step.
					 * After downloading the device addressbook we can:
					 * - Overwrite local copy merging apartments - MERGE
					 * - Overwrite local copy preserving admin badges and personal pictures only - ERASE
					 */

                    case DialogResult.Cancel:
                        Cancel = true;
                        return;
                    case DialogResult.No:
                        // Download remote addressbook - upload from device
                        string uplDBFolder, uplDBName;
                        // A failed or cancelled fetch asks whether to go on: Yes skips the merge
                        // and still sends the local database, No cancels the whole setup.
                        if (!UploadAddressbook(out uplDBFolder, out uplDBName))
                        {
                            DialogResult invRet = MessageBox.Show(AppController.MainFormRef, GenericUtility.RM.GetString("addbook.unableToGetDeviceAddressbookForUpdate"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            switch (invRet)
                            {
                                case DialogResult.Yes:
                                    break;
                                case DialogResult.No:
                                    Cancel = true;
                                    return;
                            }
                            break;
                        }
                        // Merge
                        if (!AddressBookLauncher.Merge( AppFolderManager.GetFolder(FolderType.appDB),
                                                        "pemono.db", 
                                                        uplDBFolder, 
                                                        uplDBName
                                                        ))
                        {
                            // A failed merge offers the same choice; Yes goes on to send the local
                            // database as the merge left it.
                            DialogResult invRet = MessageBox.Show(AppController.MainFormRef, GenericUtility.RM.GetString("addbook.unableToMergeAddressbook"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                            switch (invRet)
                            {
                                case DialogResult.Yes:
                                    break;
                                case DialogResult.No:
                                    Cancel = true;
                                    return;
                            }
                        }
                        break;
                    case DialogResult.Yes:
                        // Get current device admin badges - if any
                        // Download remote addressbook - upload from device
                        bool check = false;
                        // The out flag is not checked here; a null or empty list counts as no
                        // local admin badges, and when badges exist nothing is fetched and the
                        // switch ends.
                        List<StrMember> lstBadges = AddressBookLauncher.GetAdminMember(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", out check);
                        if (lstBadges == null || lstBadges.Count == 0)
                        {
                            DialogResult invRet = MessageBox.Show(GenericUtility.RM.GetString("addbook.keepAdminBadges"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                            switch (invRet)
                            {
                                case DialogResult.Cancel:
                                    Cancel = true;
                                    return;
                                case DialogResult.No:
                                    break;
                                case DialogResult.Yes:
                                    // The device address book is fetched only for its admin
                                    // badges; each failure below (fetch, unreadable database, no
                                    // badges) asks the user, where Yes goes on without changing
                                    // badges and No cancels.
                                    if (!UploadAddressbook(out uplDBFolder, out uplDBName))
                                    {
                                        DialogResult invRet1 = MessageBox.Show(AppController.MainFormRef, GenericUtility.RM.GetString("addbook.unableToGetDeviceAddressbook"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                        switch (invRet1)
                                        {
                                            case DialogResult.Yes:
                                                break;
                                            case DialogResult.No:
                                                Cancel = true;
                                                return;
                                        }
                                        break;
                                    }
                                    List<StrMember> lstBadges1 = AddressBookLauncher.GetAdminMember(uplDBFolder, uplDBName, out check);
                                    if (! check)
                                    {
                                        DialogResult invRet1 = MessageBox.Show(AppController.MainFormRef, GenericUtility.RM.GetString("addbook.unableToGetDeviceAddressbook"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                        switch (invRet1)
                                        {
                                            case DialogResult.Yes:
                                                break;
                                            case DialogResult.No:
                                                Cancel = true;
                                                return;
                                        }
                                        break;
                                    }
                                    if (lstBadges1 == null || lstBadges1.Count == 0)
                                    {
                                        DialogResult invRet1 = MessageBox.Show(AppController.MainFormRef, GenericUtility.RM.GetString("addbook.unableToGetDeviceAdminBadges"), GenericUtility.RM.GetString("warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                        switch (invRet1)
                                        {
                                            case DialogResult.Yes:
                                                break;
                                            case DialogResult.No:
                                                Cancel = true;
                                                return;
                                        }
                                        break;
                                    }
                                    // Overwrite current admin badges with remote ones
                                    AddressBookLauncher.UpdateAdminBadges(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", uplDBFolder, uplDBName);
                                    AddressBookLauncher.GetAdminMember(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", out check);
                                    BTUtil.SafeDeleteFile(Path.Combine(uplDBFolder, uplDBName));
                                    break;
                            }
                        }

                        break;
                }

                string filePath = null;
                try
                {
                    if (StartWait != null)
                    {
                        StartWait(null, null);
                    }
                    // Packs the whole appDB folder with the extra password and the database
                    // descriptor into temporaryFolder and returns the archive path used to build
                    // the outgoing entry.
                    filePath = ExtraFileManager.BuildExtraFile(AppFolderManager.GetFolder(FolderType.appDB), AppFolderManager.GetFolder(FolderType.systemFolder),
                                                    AppFolderManager.GetFolder(FolderType.temporaryFolder), AppAttributes.ExtraPwd, DBExtraXmlInfo);
                }
                finally
                {
                    if (StopWait != null)
                    {
                        StopWait(null, null);
                    }
                }

                fi = new BTFileInfo(Path.GetDirectoryName(filePath), Path.GetFileName(filePath), AppAttributes.ExtraPwd, true);
                fi.CreateExtraXMLFileInfo(AppFolderManager.GetFolder(FolderType.temporaryFolder));

                extFi.Add(fi);
            }

            /*
			* Setup personalized images
            */
        
            try
            {
                if (StartWait != null)
                {
                    StartWait(null, null);
                }
                string tmpFolder = AppFolderManager.GetFolder(FolderType.extraTemporaryFolder);
                string gcfFolder = tmpFolder;
                /*
                * Fist clear them all
                */
                BTUtil.ClearFolder(gcfFolder, BTUtil.DeleteOptions.DeleteFilesAndSubfolders);

                // Here the User folder is taken directly under the temporary folder, whereas
                // ManageUploadedExtraFiles looks for it under a Dir folder.
                BTFileInfo innerStarFi = AppController.MultiDeviceInfo[0].GetCfgRestoreFile(ImgExtraXmlInfo.Dir);
                BTUtil.UnzipAll(Path.Combine(innerStarFi.Folder, innerStarFi.Name), AppAttributes.ExtraPwd, gcfFolder, false);

                /*
                * Then manage personalized pictures of aptartments, if any
                */
                string gcfImgFolder = Path.Combine(gcfFolder, UserImagesSubDir);
                // Created before saving so each Save has an existing target folder even when the
                // unpacked archive had none.
                BTUtil.CreateFolder(gcfImgFolder);
                if (AppController.IsAppDBPresent())
                {
                    bool check = false;
                    // Each stored apartment picture is written under its stored name; if reading
                    // fails (check false) nothing is written and the folder keeps what was
                    // unpacked.
                    List<AptImg> lstAptImgs = AddressBookLauncher.GetAllImages(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", out check);
                    if (check)
                    {
                        foreach (AptImg apt in lstAptImgs)
                        {
                            System.Drawing.Image img = BTUtil.ByteArrayToImg(apt.ImgContent);
                            img.Save(Path.Combine(gcfImgFolder, apt.ImgName));
                        }
                    }
                }
				
				/*
				* Manage homepage's background
				*/
                string BIH1024FilePath = Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png");

                // The current homepage image, when present, replaces any home.png at the top of
                // the temporary folder and is packed with the pictures.
                if (File.Exists(BIH1024FilePath))
                {
                    File.Copy(BIH1024FilePath, Path.Combine(tmpFolder, "home.png"), true);
                }

                // Built even when there is no local database, so a picture archive is always
                // offered.
                string gcfFilePath = ExtraFileManager.BuildExtraFile(gcfFolder, AppFolderManager.GetFolder(FolderType.systemFolder),
                                                AppFolderManager.GetFolder(FolderType.temporaryFolder), AppAttributes.ExtraPwd, ImgExtraXmlInfo);

                fi = new BTFileInfo(Path.GetDirectoryName(gcfFilePath), Path.GetFileName(gcfFilePath), AppAttributes.ExtraPwd, true);
                fi.CreateExtraXMLFileInfo(AppFolderManager.GetFolder(FolderType.temporaryFolder));
                extFi.Add(fi);
            }
            finally
            {
                if (StopWait != null)
                {
                    StopWait(null, null);
                }
            }

			// Localizer archives take precedence: one sharing a Dir with a built archive takes its
			// position in the list, others are appended in order. With built entries for Dir 2 and
			// 4, a localizer entry for Dir 4 replaces the second and one for a third Dir is added
			// last.
			foreach ( BTFileInfo f in _extraFilesFromLocalizer)
			{
				if ( f.IsExtra )
				{
					BTFileInfo eff = extFi.Find( delegate(BTFileInfo current) { return current.ExtraXmlInfo.Dir == f.ExtraXmlInfo.Dir; });
					if ( eff != null )
					{
						// Already in the list, replaced with the one from "Prepare Localizer"...
						extFi[extFi.IndexOf(eff)] = f;
						continue;
					}
					else
					{
						extFi.Add(f);
					}
				}
			}
			
			// Every outgoing archive is registered on entry 0 with the Always_Check action, keyed
			// by its Dir.
			foreach (BTFileInfo f in extFi)
			{
				AppController.MultiDeviceInfo[0].SetCfgFileTx(f, ExtraFileRule.TxActionVal.Always_Check, true, f.ExtraXmlInfo.Dir);
			}
        }

		/// <summary>
		/// Ignores null and non-extra files and keeps only the first file stored for each Dir; a
		/// later file with the same Dir is dropped rather than replacing the stored one.
		/// </summary>
		internal static void AddCfgFileFromLocalizer(BTFileInfo finfo)
		{
			if ( finfo == null || ! finfo.IsExtra)
				return;
			
			if ( _extraFilesFromLocalizer.Find( delegate(BTFileInfo f) { return f.ExtraXmlInfo.Dir == finfo.ExtraXmlInfo.Dir; }) != null )
				return;
			
			_extraFilesFromLocalizer.Add(finfo);
		}

        /// <summary>
        /// Zips the configured content into temporaryFolder\conf.zip with the default password and
        /// queues it only if conf.xml is inside; otherwise it throws BTException with confZipError
        /// and nothing is queued.
        /// </summary>
        public static void AddConfToDownloadListFile()
        {
            string filePath = Path.Combine(AppFolderManager.GetFolder(FolderType.temporaryFolder), "conf.zip");
            BTUtil.Zip(filePath, AppAttributes.DefaultPwd, AppAttributes.ConfZipContent);
            BTFileInfo fiConf = new BTFileInfo(AppFolderManager.GetFolder(FolderType.temporaryFolder), "conf.zip", AppAttributes.DefaultPwd, false);
            if (!BTUtil.ZipContainsFile(filePath, AppAttributes.DefaultPwd, "conf.xml"))
            {
                throw new BTException((int)ErrorCodes.confZipError);
            }
            AppController.MultiDeviceInfo[0].SetCfgFileTx(fiConf, ExtraFileRule.TxActionVal.Always_Check);
        }
    }
}
