using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calravia.AddressBook;
using calravia.AddressBook.Managers;
using System.Configuration;
using System.IO;
using calravia.AddressBook.Resources;
using System.Threading;
using System.Globalization;
using calravia.common.utils;
using calravia.AddressBook.DB;
using calravia.BTTemplate;

namespace calravia.AddressBook
{
    /// <summary>
    /// This is the static entry point for the host: Init must succeed before any other call, and
    /// every public call except GetFirstMemberName and HasModified shows an error box and returns a
    /// failure value until then.
    /// </summary>
    public class AddressBookLauncher
    {
        /// <summary>
        /// This property is only stored and read from outside; nothing in this class sets it.
        /// </summary>
        public static InsertModeAllowed AllowedInsertType { get; set; }

        //Variabili private
        static MainForm addBookForm = null;
        /// <summary>
        /// The flag is set only at the end of Init once every step has succeeded; it is never set
        /// in the catch.
        /// </summary>
        static bool _inited = false;

        /// <summary>
        /// int.MinValue is returned as the "no value" result by the integer getters when the
        /// library is not initialised.
        /// </summary>
        static int defaultNullVal = int.MinValue;
        /// <summary>
        /// Velocizzare l'avvio dell'applicazione (Init deve essere il primo metodo ad essere chiamato)
        /// </summary>
        public static void Init(string lang, int logLevel, string appDbFolder, string appDbTplFolder, string impDBFolder,
                                string imgDBFolder, string tmpFolder)
        {
            // Any exception in folder, language or image-database setup is swallowed; the caller
            // sees the failure only as later calls refusing with the "not initialised" message.
            try
            {
                //Inizializzazione degli oggetti che mi danno informazioni sulle cartelle che uso
                AppFolderManager.SetFolder(FolderType.appDBFolder, appDbFolder);
                AppFolderManager.SetFolder(FolderType.appDBTplFolder, appDbTplFolder);
                AppFolderManager.SetFolder(FolderType.impDBFolder, impDBFolder);
                AppFolderManager.SetFolder(FolderType.imgDBFolder, imgDBFolder);
                AppFolderManager.SetFolder(FolderType.tmpFolder, tmpFolder);
                //--- Imposto la lingua dell'applicazione
                InitLanguage(lang);
                //---
                DBUtility.useLog = logLevel; //imposto il log su file
                //----
                CreateImgDB(); //verifico se esiste il database si no lo copio
                // This is reached only when every setup step above completed.
                _inited = true;
            }
            catch (Exception)
            {
                // The check shows the "not initialised" message box when an earlier Init never
                // succeeded.
                if (!IsInited())
                {
                    return;
                }
            }
        }

  


        /// <summary>
        /// Metodo privato per verificare se esiste l'immagine image.db
        /// </summary>
        private static void CreateImgDB()
        {
            // Both file names come from app.config; a missing key gives null and Path.Combine
            // throws, which Init's catch absorbs.
            string dbDest = Path.Combine(AppFolderManager.GetFolder(FolderType.imgDBFolder), ConfigurationManager.AppSettings["imgDbName"]);
            string dbSorce = Path.Combine(AppFolderManager.GetFolder(FolderType.imgDBFolder), ConfigurationManager.AppSettings["imgDbTpl"]);
            // The template is copied only when image.db is missing, so an existing database is
            // never overwritten; the true flag only matters if the file appears in between.
            if (!File.Exists(dbDest))
            {
                File.Copy(dbSorce, dbDest, true);
            }
        }


        /// <summary>
        /// Procedura per la messa in esecuzione modalità embedded
        /// </summary>
        public static void RunEmbedded(Form parentForm, int sysAddressLimit, string prjAddbookDBPath, string prjAddbookDBName,
                                       string uplAddbookDBPath, string uplAddbookDBName, int plantType, int subType,
                                       BTThemeParser tplInstance)
        {
            if (!IsInited())
            {
                return;
            }

            // The modified flag is reset before the editor opens, so HasModified reports changes
            // from this session only.
            DBUtility.dbHasModified = false; //resetto la var di stato
            addBookForm = new MainForm(sysAddressLimit, prjAddbookDBPath, prjAddbookDBName, uplAddbookDBPath, uplAddbookDBName, 
                                       plantType, subType, tplInstance);
            // ShowDialog blocks until the editor is closed; the form is then disposed explicitly
            // because a modal form is not disposed on close.
            addBookForm.ShowDialog(parentForm);
            addBookForm.Dispose();
        }

        /// <summary>
        /// Metodo per inizializzare la lingua del 
        /// programma appena viene chiamato da fuori
        /// </summary>
        /// <param name="lang">stringa del paese </param>
        /// In formato calravia (es.: ita)
        public static void InitLanguage(string lang)
        {
            //non uso il default (italiano) dato che potrei dover ricevere lingue a caso.
            // The three-letter code is turned into a five-letter culture name; a name CultureInfo
            // does not recognise throws here.
            string fullLangCode = BTUtil.ShortToFullLangCode(lang); //converto il nome della cultura di 3 lettere in 5 lettere
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(fullLangCode);
        }




        /// <summary>
        /// Procedura per recuperare dal passato attraverso i parametri
        /// e dalla classe statica di gestione i vari gestori di folder.
        /// </summary>
        /// <param name="prjAddbookDBPath">percorso database</param>
        /// <param name="prjAddbookDBName">nome database</param>
        /// <returns></returns>
        public static List<StrMember> GetAdminMember(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
        {
            if (!IsInited())
            {
                result = false;
                return null;
            }
            // result is set by DBUtility; callers should check it, because the list may be null
            // when the call fails.
            return DBUtility.GetAdminMember(prjAddbookDBPath, prjAddbookDBName, out result);
        }

        /// <summary>
        /// Funzione che ritorna tutte le immagini di un certo progetto del db passato come parametro.
        /// </summary>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <param name="result">Ritorna true se è andato tutto bene false altrimenti</param>
        /// <returns>la lista di immagini</returns>
        public static List<AptImg> GetAllImages(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
        {
            if (!IsInited())
            {
                result = false;
                return null;
            }
            return DBUtility.GetAllImages(prjAddbookDBPath, prjAddbookDBName, out result);
        }

        /// <summary>
        /// Prendo dal DB tutte le righe della tabella msg_txt
        /// </summary>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static List<string> GetAllLocalMsg(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
        {
            if (!IsInited())
            {
                result = false;
                return null;
            } 
            return DBUtility.GetAllLocalMsg(prjAddbookDBPath, prjAddbookDBName, out result);
        }
        

        /// <summary>
        /// Aggiorna le tessere dei membri amministratori:
        /// - inserisce quelli nuovi
        /// - aggiorna quelli già presenti
        /// - inserisce e aggiorna le assiociazioni tra i membri amministratori e le tessere
        /// </summary>
        /// <returns>true se aggiorna false altrimenti</returns>
        public static bool UpdateAdminBadges(string prjAddbookDBPath, string prjAddbookDBName, string uplAddbookDBPath,
                                             string uplAddbookDBName)
        {
            if (!IsInited())
            {
                return false;
            }
            return DBUtility.UpdateAdminBadges(prjAddbookDBPath, prjAddbookDBName, uplAddbookDBPath, uplAddbookDBName);
        }

        /// <summary>
        /// Esegue il merge dei due database di addressbook
        /// indicati dal path
        /// </summary>
        /// <param name="prjAddbookDBPath">Il path del database
        /// che conterrà i dati aggiornati</param>
        /// <param name="uplAddbookDBPath">Il path del database
        /// che conterrà i dati di update</param>
        /// <returns>True se tutto ok altrimenti False</returns>
        public static bool Merge(string prjAddbookDBPath, string prjAddbookDBName, string uplAddbookDBPath,
                                 string uplAddbookDBName)
        {
            if (!IsInited())
            {
                return false;
            }
            return DBUtility.Merge(prjAddbookDBPath, prjAddbookDBName, uplAddbookDBPath, uplAddbookDBName);
        }

        /// <summary>
        /// Aggiorna la lista delle immagini usate nel db (se l'immagine è già presente
        /// viene sovrascritta)
        /// </summary>
        /// <param name="imagesDir">La directory in cui si trovano immagini</param>
        /// <param name="prjUpDBPath">Il path del database .db contenente le anagrafiche (sarà aggiornato)</param>
        /// <returns>True se è andato tutto a buon fine, False altrimenti</returns>
        public static bool UpdateImages(string imagesDir, string prjUpDBPath, string prjUpDBName)
        {
            if (!IsInited())
            {
                return false;
            }
            return DBUtility.UpdateImages(imagesDir, prjUpDBPath, prjUpDBName);
        }


        /// <summary>
        /// Prendo dal DB il tempo di local recall time
        /// </summary>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static int GetLocalRecallTime(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
        {
            if (!IsInited())
            {
                result = false;
                // The caller must check result, because int.MinValue can only be told apart from a
                // real value through that flag.
                return defaultNullVal;
            }
            return DBUtility.GetLocalRecallTime(prjAddbookDBPath, prjAddbookDBName, out result);
        }

        /// <summary>
        /// Imposto nel DB il tempo di local recall time
        /// </summary>
        /// <param name="newLocal"></param>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <returns></returns>
        public static bool SetLocalRecallTime(int newLocal, string prjAddbookDBPath, string prjAddbookDBName)
        {
            if (!IsInited())
            {
                return false;
            }
            return DBUtility.SetLocalRecallTime(newLocal, prjAddbookDBPath, prjAddbookDBName);
        }

        /// <summary>
        /// Prendo dal DB il numero di contatti
        /// </summary>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static int GetContactNumber(string prjAddbookDBPath, string prjAddbookDBName, out bool result)
        {
            if (!IsInited())
            {
                result = false;
                return defaultNullVal;
            }
            return DBUtility.GetContactsNumber(prjAddbookDBPath, prjAddbookDBName, out result);
        }


        /// <summary>
        /// This shows a modal error box on the UI each time it fails, so calling it from a
        /// background thread is unsuitable.
        /// </summary>
        private static bool IsInited()
        {
            if(!_inited)
            {
                MessageBox.Show(null, LangRes.err_AppNotInited, LangRes.msgBox_ErrorTitle, MessageBoxButtons.OK,
                MessageBoxIcon.Stop);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Ritorna il cognome e il nome del primo membro inserito se
        /// presente nel DB
        /// </summary>
        /// <param name="prjAddbookDBPath"></param>
        /// <param name="prjAddbookDBName"></param>
        /// <returns></returns>
        public static string GetFirstMemberName(string prjAddbookDBPath, string prjAddbookDBName)
        {
            // This tests the flag directly, so it returns an empty string silently with no message
            // box when the library is not initialised.
            if (!_inited)
            {
                return string.Empty;
            }
            return DBUtility.GetFirstMemberName(prjAddbookDBPath, prjAddbookDBName);
        }

        /// <summary>
        /// Procedura che serve per avvertire il programma che non vi 
        /// è più bisogno di memorizzare il questo istanza
        /// </summary>
        public static void UnInit()
        {
            // Only the flag is cleared; the folders and culture set by Init stay as they are, and
            // Init must be called again before further use.
            _inited = false;
        }
        /// <summary>
        /// Metodo di utilità per ricordare se sono state effettuate delle modifiche
        /// al database durante il lavoro effettuato. Ritorna true se ci sono state delle
        /// modifiche nell'ultima istanza in cui è stato eseguito l'addressbook, false altrimenti
        /// </summary>
        /// <returns></returns>
        public static bool HasModified()
        {
            // The flag is not guarded by Init, so it holds whatever the last session left.
            return DBUtility.dbHasModified;
        }
    }
}
