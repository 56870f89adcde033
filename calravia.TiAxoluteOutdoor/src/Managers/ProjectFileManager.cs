/*
 * Drives the lifecycle of a project file around one live XMLManager. New loads the default
 * configuration from a resources assembly and fills it in. Save writes conf.xml into the system
 * folder and zips the project content, with the default password, into the chosen file. Opening
 * has two phases: TryOpen unzips and parses into a separate XMLManager and checks the contact
 * count, then CommitOpen copies that XML into the live manager, applies fixes and moves database
 * files, while RollbackOpen drops the parsed copy. A FileStatus bit set records the file's state
 * and is announced through ProjectFileStatusChanged; any change to the live XML marks the project
 * modified unless notifications are locked.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Drawing;
using calravia.TiAxoluteOutdoor.Utility;
using calravia.common.utils;
using calravia.common.Exceptions;
using System.Configuration;
using calravia.AddressBook;
using System.Xml;

namespace calravia.TiAxoluteOutdoor.Managers
{
    public class ProjectFileManager
    {
        #region per gui
        // events
        public event ProjectFileStatusChangeEventHandler ProjectFileStatusChanged;
        #endregion

        #region variabili di stato
        /// <summary>
        /// Powers of two so the values combine as flags: saved plus modified is 6, and notSaved
        /// plus modified is 5.
        /// </summary>
        public enum FileStatus { notSaved = 1, saved = 2, modified = 4 }
        public enum Operation {
            undefined = 0, openProject = 1, upload = 2};

        FileStatus _currentStatus = FileStatus.notSaved;
        /// <summary>
        /// Replaced in the constructor by the localized not-saved text, so until a Save or an open
        /// it holds a display string rather than a path.
        /// </summary>
        string _fileName = string.Empty;
        // the file being opened: it becomes the project file only on commit
        string _openingFileName;
        #endregion
        #region variabili
        private OpenFileDialog _openFileDialog;
        private SaveFileDialog _saveFileDialog;
        private Form _parentForm;
        private XMLManager _xmlManager;
        /// <summary>
        /// Holds the XML parsed by TryOpen until CommitOpen copies it or RollbackOpen discards it.
        /// </summary>
        private XMLManager _xmlManagerTmp;
        #endregion
        #region variabili di stato
        /// <summary>
        /// While true, XMLChanged events from the live manager do not set the modified bit.
        /// </summary>
        bool _lockNotification;
        /// <summary>
        /// Written by TryOpen and read by CommitOpen to decide whether database files are moved.
        /// </summary>
        Operation _op;
        #endregion

        // ctor
        public ProjectFileManager(OpenFileDialog openFileDialog, SaveFileDialog saveFileDialog, Form parentForm, XMLManager xmlManager)
        {
            _openFileDialog = openFileDialog;
            _saveFileDialog = saveFileDialog;
            _parentForm = parentForm;
            _xmlManager = xmlManager;
            _xmlManager.XMLChanged += new XMLChangedEventHandler(_xmlManager_XMLChanged);

            ResetFileName();
        }
        // properties
        public SaveFileDialog SetSaveFileDialog
        {
            set
            {
                _saveFileDialog = value;
            }
        }
        public Form SetParentForm
        {
            set
            {
                _parentForm = value;
            }
        }
        // hooks
        void _xmlManager_XMLChanged()
        {
            if (_lockNotification)
            {
                return;
            }

            SetPrjModified();
        }
        // metodi
        public static void GetAppAttributes()
        {
            try
            {
                string appParamsAssemblyFullPath = Path.Combine(Application.StartupPath, AppAttributes.AppParamsDllName);

                Assembly embeddedAssembly = Assembly.LoadFile(appParamsAssemblyFullPath);

                Stream st = embeddedAssembly.GetManifestResourceStream(AppAttributes.AppParamsXmlName);

                string tmp = Path.Combine(Application.StartupPath, AppAttributes.AppParamsXmlName);
                BTUtil.Copy(st, tmp);
            }
            catch (Exception)
            {
                throw;
            }

        }
        internal static void RemoveAppAttributesFile()
        {
            string s = Path.Combine(Application.StartupPath, AppAttributes.AppParamsXmlName);
            if (File.Exists(s))

            {
                BTUtil.SafeDeleteFile(s);
            }

        }
        /// <summary>
        /// The order matters: InitAppFolders first empties and recreates the folders, then
        /// GetAppResources replaces the live XML with the template, and only then are the project
        /// values set on it.
        /// </summary>
        internal void New(string projectName, string projectMode, string contactNumber, string workingMode) 
        {
            Console.WriteLine("[ProjectFileManager][New]");

            AppFolderManager.InitAppFolders();
            GetAppResources();
            
            try
            {
                // Locked so that the many setter calls below do not each mark the project
                // modified; the finally block unlocks even when a setter or int.Parse throws.
                _lockNotification = true;

                _xmlManager.SetName(projectName);
                _xmlManager.SetMode(projectMode);
                // Mode "2" sets direct call to "1"; any other value sets "0".
                if (projectMode == "2")
                    _xmlManager.SetDirectCall("1");
                else
                    _xmlManager.SetDirectCall("0");
                _xmlManager.SetLanguage(AppHelper.Controller.DeviceLang);
                _xmlManager.SetComMode(workingMode);
                _xmlManager.SetMaxContacts(contactNumber);
                _xmlManager.SetSwName(AppAttributes.SoftwareFriendlyName);
                _xmlManager.SetVer(AppAttributes.SoftwareVersion);
                _xmlManager.SetLanguage(GenericUtility.Lang);
                if(AppHelper.Controller.LanguageGroup == "gl31")
                    _xmlManager.SetOrderBy("1");

                // int.Parse throws FormatException for a non-numeric workingMode, which propagates
                // unwrapped; modes other than WIFI and USB keep the template's speaker and
                // microphone values.
                switch (int.Parse(workingMode))
                {
                    case (int)AppAttributes.ComMode.eWIFI:
                        _xmlManager.SetSpeaker("40");
                        _xmlManager.SetMicrophone("40");
                        break;
                    case (int)AppAttributes.ComMode.eUSB:
                        _xmlManager.SetSpeaker("50");
                        _xmlManager.SetMicrophone("50");
                        break;
                    default:
                        break;
                }

                _xmlManager.UpdateHomepageParamsNode();
            }
            finally
            {    
                _lockNotification = false;
            }
            // Clears only the modified bit, so a saved or notSaved bit set before New stays as it
            // was.
            ResetPrjModified();
        }
        /// <summary>
        /// Cancel is true when the user cancels the confirmation or the file dialog; DiscardChanges
        /// is true when the user answers No, in which case nothing is written and the status is
        /// unchanged.
        /// </summary>
        public void Save(bool askConfirm, out bool Cancel, out bool DiscardChanges, bool saveAs)
        {
            DiscardChanges = false;
            Cancel = false;

            Console.WriteLine("[ProjectFileManager][Save]");

            #region controlli di interfaccia
            if (askConfirm)
            {
                DialogResult dr
                    = MessageBox.Show(GenericUtility.RM.GetString("saveChanges", _fileName),
                    GenericUtility.RM.GetString("warning"),
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning);

                switch (dr)
                {
                    case DialogResult.Cancel:
                        Cancel = true;
                        return;
                    case DialogResult.No:
                        DiscardChanges = true;
                        break;
                    case DialogResult.Yes:
                        break;
                    default:
                        break;
                }
            }

            if (DiscardChanges)
            {
                return;
            }

            // The file dialog appears when the notSaved bit is set or saveAs is requested; for a
            // status of saved plus modified, 6 AND 1 is 0, so the existing _fileName is
            // overwritten without asking.
            if ((_currentStatus & FileStatus.notSaved) == FileStatus.notSaved || saveAs)
            {
                DialogResult dr = _saveFileDialog.ShowDialog(_parentForm);
                if (dr == DialogResult.OK)
                {
                    _fileName = _saveFileDialog.FileName;
                }
                else
                {
                    Cancel = true;
                    return;
                }
            }
            #endregion
            
            try
            {
				#region "Casi speciali"

                // Refreshed so that the saved file carries the name and version of the running
                // software.
                _xmlManager.SetSwName(AppAttributes.SoftwareFriendlyName);
                _xmlManager.SetVer(AppAttributes.SoftwareVersion);
				
				#endregion
				
				#region "Zip Project File"
				
                // The encoding used here pairs with SetXML, which reads conf.xml back with code
                // page 28591.
                BTUtil.WriteXMLToFile(_xmlManager.XmlDoc, System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "conf.xml"),
                    BTUtil.XMLSupportedEncoding.copyright_iso8859);

				BTUtil.Zip(_fileName, AppAttributes.DefaultPwd, AppAttributes.ProjectFileContent);
				
				#endregion
				
            }
            catch (Exception ex)
            {
                // A BTException passes through unchanged, while any other failure becomes
                // projectSaveError with empty text; the status is set to saved only when writing
                // succeeded.
                if (ex is BTException)
                    throw;
                else
                {
                    throw new BTException((int)ErrorCodes.projectSaveError,string.Empty);
                }
            }
            // Replaces the whole status with saved, which also drops the modified bit.
            SetPrjSaved();
        }
        /// <summary>
        /// Returns null when the user closes the dialog without choosing a file.
        /// </summary>
        public string OpenFile()
        {
            DialogResult dr = _openFileDialog.ShowDialog(_parentForm);
            if (dr == DialogResult.OK)
            {
                return _openFileDialog.FileName;
            }
            return null;
        }
        /// <summary>
        /// The live XMLManager is not touched here; conf.xml must be in workingFolder after
        /// unzipping, because SetXML reads it from there. The method returns true or throws, with
        /// any failure that is not a BTException turned into projectOpenError carrying the original
        /// message.
        /// </summary>
        public bool TryOpen(Operation op, string workingFolder, string fileName)
        {
            _op = op;
            
            Console.WriteLine("[ProjectFileManager][TryOpen]");

            try
            {
                _openingFileName = fileName;

                BTUtil.UnzipAll(fileName, AppAttributes.DefaultPwd, workingFolder);

                _xmlManagerTmp = new XMLManager();
                SetXML(_xmlManagerTmp, workingFolder, true);
                // When AppController.IsAppDBPresent is true, the count from pemono.db in the appDB
                // folder must not exceed AppAttributes.MaxContacts, and an unreadable count is
                // reported as its own error.
                if (AppController.IsAppDBPresent())
                {
                    bool isOk = false;

                    int contacts = calravia.AddressBook.AddressBookLauncher.GetContactNumber(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db", out isOk);
                    if(!isOk)
                        throw new BTException(GenericUtility.RM.GetString("unableToGetDBContacts"));
                    if (contacts > AppAttributes.MaxContacts)
                    {
                        throw new BTException(GenericUtility.RM.GetString("maximumNumberOfContactsExceeded", AppAttributes.MaxContacts));
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex is BTException)
                    throw;
                else
                {
                    throw new BTException((int)ErrorCodes.projectOpenError, ex.Message);
                }
            }
            return true;
        }
        /// <summary>
        /// Requires a successful TryOpen first: _xmlManagerTmp must be set, and _op and
        /// _openingFileName come from that call.
        /// </summary>
        public void CommitOpen(out bool modified)
        {
            _fileName = _openingFileName;
            _xmlManager.Load(_xmlManagerTmp.XmlDoc.InnerXml, true, out modified);

            #region special case handling
            // gl31
            if (AppHelper.Controller.LanguageGroup == "gl31")
            {
                if (_xmlManager.GetOrderBy() != "1")
                {
                    _xmlManager.SetOrderBy("1");
                    modified = true;
                }
                if (_xmlManager.GetInsertType() != "0")
                {
                    _xmlManager.SetInsertType("0");
                    modified = true;
                }
            }
            // With template "1", an existing home.png larger than AppAttributes.MaxImageWidth or
            // MaxImageHeigth is replaced by the default copy that GetAppResources saved in the
            // defaultResources folder.
            if (_xmlManager.GetTemplate() == "1")
            {
                string homePagePrjResource = Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png");
                if (File.Exists(homePagePrjResource))
                {
                    Image image = BTUtil.SafeLoadImage(AppAttributes.SoftwareFriendlyName, homePagePrjResource);
                    try
                    {
                        if (image.Width > AppAttributes.MaxImageWidth || image.Height > AppAttributes.MaxImageHeigth)
                        {
                            // The image is released through SafeDisposeImage before the file is
                            // deleted and overwritten; the finally block releases it again on
                            // every path.
                            BTUtil.SafeDisposeImage(AppAttributes.SoftwareFriendlyName, homePagePrjResource);
                            BTUtil.SafeDeleteFile(homePagePrjResource);

                            File.Copy(
                                Path.Combine(AppFolderManager.GetFolder(FolderType.defaultResources), "home.png"),
                                homePagePrjResource, true);

                            modified = true;
                        }
                    }
                    finally
                    {
                        BTUtil.SafeDisposeImage(AppAttributes.SoftwareFriendlyName, homePagePrjResource);
                    }
                }
            }
            #endregion
            
            _xmlManager.SetLanguage(AppHelper.Controller.DeviceLang);
            modified = true;
            switch (_op)
            {
                case Operation.upload:
                    modified = true;
                    break;

                // For openProject, pemono.db moves from the system folder into the appDB folder
                // and replaces any old copy. The image database named by the imgDbName setting
                // moves into the addBookDB_imgdbTpl folder, and its old copy there is deleted only
                // when a new one exists. An upload leaves both files in place.
                case Operation.openProject:
                    string srcPemono = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), "pemono.db");
                    string destPemono = Path.Combine(AppFolderManager.GetFolder(FolderType.appDB), "pemono.db");
                    if (File.Exists(destPemono))
                    {
                        BTUtil.SafeDeleteFile(destPemono);
                    }
                    if (File.Exists(srcPemono))
                    {
                        File.Move(srcPemono, destPemono);
                    }

                    string srcImgDb = Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), ConfigurationManager.AppSettings["imgDbName"]);
                    string destImgDb = Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_imgdbTpl), ConfigurationManager.AppSettings["imgDbName"]);
                    if (File.Exists(srcImgDb))
                    {
                        BTUtil.SafeDeleteFile(destImgDb);
                    }
                    if (File.Exists(srcImgDb))
                    {
                        File.Move(srcImgDb, destImgDb);
                    }
                    break;

                default:
                    break;
            }
        }
        /// <summary>
        /// Only the parsed copy is dropped; files already unzipped into the working folder stay
        /// where they are.
        /// </summary>
        internal void RollbackOpen()
        {
            _xmlManagerTmp = null;
        }
        internal XMLManager GetXMLManager()
        {
            return _xmlManager;
        }
        /// <summary>
        /// Reuses the existing XmlDocument when there is one and replaces its content with conf.xml
        /// from workingFolder, read with code page 28591 (ISO-8859-1).
        /// </summary>
        internal void SetXML(XMLManager xmlManager, string workingFolder, bool doChecks)
        {
            if (xmlManager.XmlDoc == null)
            {
                xmlManager.XmlDoc = new XmlDocument();
            }

            using (StreamReader sr = new StreamReader(Path.Combine(workingFolder, "conf.xml"), Encoding.GetEncoding(28591)))
            {
                xmlManager.XmlDoc.LoadXml(sr.ReadToEnd());
            }
            if(doChecks)
                DoXMLChecks();
        }
        private void DoXMLChecks()
        {
        }
        #region methods for status bar
        internal bool IsModified()
        {
            return ((_currentStatus & FileStatus.modified) == FileStatus.modified);
        }
        internal bool IsSaved()
        {
            return ((_currentStatus & FileStatus.saved) == FileStatus.saved);
        }
        internal FileStatus GetCurrentstatus()
        {
            return _currentStatus;
        }
        /// <summary>
        /// Resets the display name and replaces the status with notSaved, dropping any modified
        /// bit, then sends the localized not-saved text.
        /// </summary>
        internal void SetPrjNotSaved()
        {
            ResetFileName();
            _currentStatus = FileStatus.notSaved;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, GenericUtility.RM.GetString("projectNotSaved"));
        }
        internal void SetPrjSaved()
        {
            _currentStatus = FileStatus.saved;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, _fileName);
        }
        /// <summary>
        /// Adds the modified bit and keeps the others, so notSaved becomes 5 and saved becomes 6;
        /// the null text tells StatusbarManager.UpdateStatusBar to keep the shown file name.
        /// </summary>
        internal void SetPrjModified()
        {
            Console.WriteLine("[ProjectFileManager][SetPrjModified]");

            _currentStatus |= FileStatus.modified;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, null);
        }
        /// <summary>
        /// Clears only the modified bit and also passes null as text, so the file name panel is
        /// left unchanged.
        /// </summary>
        internal void ResetPrjModified()
        {
            Console.WriteLine("[ProjectFileManager][ResetPrjModified]");

            _currentStatus &= ~FileStatus.modified;
            if (ProjectFileStatusChanged != null)
                ProjectFileStatusChanged(this, _currentStatus, null);
        }
        private void ResetFileName()
        {
            _fileName = GenericUtility.RM.GetString("projectNotSaved");
        }
        #endregion
        /// <summary>
        /// First removes files from the system folder with the soloFiles option, then loads
        /// conf.xml from the resources assembly into the live XmlDoc, which must already exist.
        /// Next it copies three database templates, named by application settings, into their
        /// address book folders. Any failure reaches callers as a BTException with
        /// resourcesLoadError.
        /// </summary>
        public void GetAppResources()
        {
            try
            {
                AppFolderManager.ClearFolder(FolderType.systemFolder, BTUtil.DeleteOptions.soloFiles);
                #region nuovo metodo - come da dll
                string appResourcesAssemblyFullPath = Path.Combine(Application.StartupPath, AppAttributes.AppResourcesDllName);

                if (!File.Exists(appResourcesAssemblyFullPath)) {
                	throw new BTException((int)ErrorCodes.resourcesNotFound);
				}

                Assembly embeddedAssembly = Assembly.LoadFile(appResourcesAssemblyFullPath);

                {
                    string confFileName = "conf.xml";
                    using (StreamReader sr = new StreamReader(embeddedAssembly.GetManifestResourceStream(confFileName)))
                    {
                        // carico 
                        _xmlManager.XmlDoc.LoadXml(sr.ReadToEnd());
                    }
                }                
                {
                    Stream st = embeddedAssembly.GetManifestResourceStream(
                        ConfigurationManager.AppSettings["imgDbTpl"]);
                     
                    string tmp = Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_imgdbTpl),
                                                ConfigurationManager.AppSettings["imgDbTpl"]);
                    BTUtil.Copy(st, tmp);

                    st = embeddedAssembly.GetManifestResourceStream(
                        ConfigurationManager.AppSettings["dbTplName"]);
                     
                    tmp = Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_appdbTpl),
                                                ConfigurationManager.AppSettings["dbTplName"]);
                    BTUtil.Copy(st, tmp);

                    st = embeddedAssembly.GetManifestResourceStream(
                        ConfigurationManager.AppSettings["impDbName"]);

                    tmp = Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_impdb),
                                                ConfigurationManager.AppSettings["impDbName"]);
                    BTUtil.Copy(st, tmp);

                        {
                            // The homepage image is saved twice: once as the working copy and once
                            // in defaultResources, the fallback that CommitOpen uses for oversized
                            // images.
                            string homepageImgFullPath = Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), "home.png");
                            ImgResourceManager.homepageImg.Save(homepageImgFullPath);

                            ImgResourceManager.homepageImg.Save(Path.Combine(AppFolderManager.GetFolder(FolderType.defaultResources), "home.png"));
                        }
                    }
                #endregion

            }
            catch (Exception)
            {
                throw new BTException((int)ErrorCodes.resourcesLoadError);
            }
        }
    }
}
