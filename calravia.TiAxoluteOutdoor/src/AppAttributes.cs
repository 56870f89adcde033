/*
 * Holds the settings shared by the whole back office for the outdoor unit: file names, device
 * languages, version strings, device identifiers, default passwords and FTP credentials, USB
 * serial timings, reboot delays and standard sizes. Most values live in private static fields
 * behind public get/set properties, so any caller can replace a default for the whole process. The
 * static constructor derives the version strings from the application's product version before the
 * class is first used. InitProjectFileAndConfZipContent fills two shared lists that describe which
 * files go into a project archive and which go into the configuration zip.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.BtESUWizard.parameters;


namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Classe in cui si inizializzano tutti parametri fondamentali per il funzionamento del backoffice
    /// relativamente alla periferica.
    /// Esempio: Nome della periferica; Password per il file di configurazione zipFrw; password di default ecc
    /// </summary>
    public class AppAttributes
    {
        /// <summary>
        /// Working modes (com_mode): 0 SCS bus, 1 Ethernet.
        /// </summary>
        public enum ComMode { eUSB = 0, eWIFI = 1 }
        /// <summary>
        /// These are compile-time constants, so their values are copied into every assembly that
        /// references them. A change takes effect there only after those assemblies are rebuilt.
        /// </summary>
        public const string iniFileName = "app.ini";
        public const string intHPFontFileName = "HPFont.ini";
        public const string XmlName = "conf.xml";
        public const string HomepageImgName = "home.png";
        public const string ProjectFileExtension = "wwz";
        public const string FirmwareFileExtension = "fwz";
        public const string AppDBName = "pemono.db";
        /// <summary>
        /// Same file name as AppDBName, so both constants name a file called pemono.db wherever
        /// they are combined with a folder.
        /// </summary>
        public const string UplDBName = "pemono.db";
        public const int MaxContacts = 6000;
        public const string ZipConfFileName = "conf.zip";
        /// <summary>
        /// Each code's position in this array is the index written in its inline comment, so
        /// inserting or removing a code shifts the index of every code after it. The array is
        /// public and mutable, so its elements can be replaced at run time.
        /// </summary>
        public static string[] SupportedDeviceLanguages = {
            /*0*/"it", //Italiano
            /*1*/"fr", //Francese
            /*2*/"en", //Inglese
            /*3*/"de", //Tedesco
            /*4*/"es", //Spagnolo
            /*5*/"nl", //Olandese
            /*6*/"pt", //Portoghese
            /*7*/"zh_CN", //Cinese (semplificato)
            /*8*/"zh_TW", //Cinese (tradizionale)
            /*9*/"ar"}; //Arabo

        /// <summary>
        /// WatershedVer, BTESU2Ver and RequestUploadVer start as fixed defaults and are plain
        /// settable strings. Nothing in this class checks their format.
        /// </summary>
        private static string _watershedver = "2.0.0";
        /// <summary>
        /// Versione del Watershed
        /// </summary>
        public static string WatershedVer
        {
            get { return _watershedver; }
            set { _watershedver = value; }
        }

        private static string _BTESU2Ver = "0.0.0";
        /// <summary>
        /// Versione del BtESU2.dll
        /// </summary>
        public static string BTESU2Ver
        {
            get { return _BTESU2Ver; }
            set { _BTESU2Ver = value; }
        }

        private static string _requestUploadVer = "2.0.0";
        /// <summary>
        /// Versione del RequestUpload
        /// </summary>
        public static string RequestUploadVer
        {
            get { return _requestUploadVer; }
            set { _requestUploadVer = value; }
        }

        private static string _brand = "CalraVia";
        /// <summary>
        /// Brand del backoffice, il nome dice tutto
        /// </summary>
        public static string Brand
        {
            get { return _brand; }
            set { _brand = value; }
        }

        private static bool _useLocalizator = true;
        /// <summary>
        /// Flag utilizzato al fine di verificare se utilizzare o meno il localizzatore
        /// (non e' detto per ogni backoffice)
        /// </summary>
        public static bool UseLocalizator
        {
            get { return _useLocalizator; }
            set { _useLocalizator = value; }
        }

        /// <summary>
        /// The static constructor reads this default to build SoftwareNameWithVersion.
        /// </summary>
        private static string _softwareFriendlyName = "TiAxoluteOutdoor";

        public static string SoftwareFriendlyName
        {
            get { return _softwareFriendlyName; }
            set { _softwareFriendlyName = value; }
        }

        /// <summary>
        /// Has no initializer, so it stays null until a caller sets it.
        /// </summary>
        private static string _availableLanguages;
        public static string AvailableLanguages
        {
            get { return _availableLanguages; }
            set { _availableLanguages = value; }
        }

        /// <summary>
        /// Both lists are static and shared across the process. They start empty and are filled
        /// here only by InitProjectFileAndConfZipContent.
        /// </summary>
        public static List<BTUtil.MyZipEntry> ProjectFileContent=new List<BTUtil.MyZipEntry>();

        public static List<BTUtil.MyZipEntry> ConfZipContent = new List<BTUtil.MyZipEntry>();

        /// <summary>
        /// Appends four entries to ProjectFileContent in a fixed order: configuration XML, homepage
        /// image, device database, image database. Only the first two also go to ConfZipContent.
        /// Nothing is cleared first, so a second call leaves every entry duplicated. Each path
        /// combines a folder from AppFolderManager with a file name.
        /// </summary>
        public static void InitProjectFileAndConfZipContent()
        {
            BTUtil.MyZipEntry entry;

            // Aggiungo il file di configurazione della device contenente: 
            //   -info del progetto (autore,nome,descr,data,ver)
            //   -VideoLibrary
            //   -Videocitofono
            //   -Setup
            //   -Impianto vocale
            //   -Rubrica
            //   -TimeZone (ZoneLang) 
            entry = new BTUtil.MyZipEntry(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.systemFolder), XmlName), "");
            ProjectFileContent.Add(entry);
            // The same entry object is added to both lists, so a change made to it shows up in
            // both.
            ConfZipContent.Add(entry);

            // Aggiungo l'immagine di sfondo della homepage
            entry = new BTUtil.MyZipEntry(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.homepageImgFolder), HomepageImgName), "extra/4");
            ProjectFileContent.Add(entry);
            ConfZipContent.Add(entry);

            // Aggiungo il database della periferica contenente la definizione dalla periferica stessa
            entry = new BTUtil.MyZipEntry(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.appDB), AppAttributes.AppDBName), "");
            ProjectFileContent.Add(entry);
            // non lo aggiungiamo a ConfZipContent perche' in quello ci finiscono solo i files di configurazione

            // Aggiungo il database della periferica contenente tutte le immagini delle rubriche e damantelli
            entry = new BTUtil.MyZipEntry(System.IO.Path.Combine(AppFolderManager.GetFolder(FolderType.addBookDB_imgdbTpl), System.Configuration.ConfigurationManager.AppSettings["imgDbName"]), "");
            ProjectFileContent.Add(entry);
        }


        /// <summary>
        /// Getter-only, like AppParamsXmlName and AppResourcesDllName, so unlike most settings here
        /// callers cannot change these names.
        /// </summary>
        private static string _appParamsDllName="appParams.dll";
        /// <summary>
        /// Nome della dll delle configurazioni del backoffice (oggetti di configurazione di default)
        /// </summary>
        public static string AppParamsDllName
        {
            get { return _appParamsDllName; }
        }

        private static string _appParamsXmlName="appParams.xml";
        public static string AppParamsXmlName
        {
            get { return _appParamsXmlName; }
        }

        /// <summary>
        /// Declared readonly with an empty value. The static constructor overwrites it once, and
        /// after that it cannot change.
        /// </summary>
        public static readonly string SoftwareNameWithVersion = "";

        public static List<string> DependentModulesLocation = new List<string>();

        public static string SoftwareVersion;

        /// <summary>
        /// Runs once before the class is first used, after the static field initializers, so
        /// _softwareFriendlyName already holds its default here. Setting SoftwareFriendlyName later
        /// does not update SoftwareNameWithVersion. If System.Version cannot parse ProductVersion,
        /// the constructor throws, and every later access to the class fails with
        /// TypeInitializationException.
        /// </summary>
        static AppAttributes()
        {
            System.Version v = new System.Version(System.Windows.Forms.Application.ProductVersion);
            SoftwareVersion = string.Format("{0}.{1}.{2}", new string[] { v.Major.ToString(), v.Minor.ToString(), v.Build.ToString() });
            SoftwareNameWithVersion = string.Format("{0}_{1}{2}", new string[] { _softwareFriendlyName, v.Major.ToString().PadLeft(2, '0'), v.Minor.ToString().PadLeft(2, '0') });
            // The list receives this single entry here; anything else must be added by callers.
            DependentModulesLocation.Add("Software\\Calravia\\BTLocalizerGUI_0100");
        }

        private static string _appResourcesDllName = "appResources.dll";
        /// <summary>
        /// Nome della dll delle risorse del backoffice (immagini di default)
        /// </summary>
        public static string AppResourcesDllName
        {
            get { return _appResourcesDllName; }
        }

        private static string _deviceName = "External unit";
        public static string DeviceName
        {
            get { return _deviceName; }
            set { _deviceName = value; }
        }

        private static string _defaultPwd = "<DEFAULT_PASSWORD>";
        /// <summary>
        /// Password di default della periferica
        /// </summary>
        public static string DefaultPwd
        {
            get { return _defaultPwd; }
            set { _defaultPwd = value; }
        }

        /// <summary>
        /// Eleven steps of 10 from 0 to 100. MicRange holds the same values in a separate array, so
        /// changing an element of one leaves the other unchanged.
        /// </summary>
        public static int[] SpeakerRange = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };
        public static int[] MicRange = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90, 100 };

        private static string _managedFirmwareVersion = "2";
        public static string ManagedFirmwareVersion
        {
            get { return _managedFirmwareVersion; }
            set { _managedFirmwareVersion = value; }
        }

        public static int MaxImageWidth = 240;
        public static int MaxImageHeigth = 270;

        /// <summary>
        /// Bitwise OR of two flags, so both protocols are allowed at the same time.
        /// </summary>
        public static SupportedProtocol AllowedProtocols = SupportedProtocol.SIP | SupportedProtocol.OPEN;

        private static string _confPwd = "<CONF_PASSWORD>";
        public static string ConfPwd
        {
            get { return _confPwd; }
            set { _confPwd = value; }
        }

        private static string _zipFrwPassword = "<ZIP_FIRMWARE_PASSWORD>";
        public static string ZipFrwPassword
        {
            get { return _zipFrwPassword; }
            set { _zipFrwPassword = value; }
        }
        
        /// <summary>
        /// This field and DeviceCodeUSB start with the same value but are separate fields, so
        /// setting one does not affect the other.
        /// </summary>
        private static string _deviceCodeEthOpen = "28";
        public static string DeviceCodeEthOpen
        {
            get { return _deviceCodeEthOpen; }
            set { _deviceCodeEthOpen = value; }
        }

        private static string _deviceCodeUSB = "28";
        /// <summary>
        /// Device code nel caso in cui l'lrc a due tick risulti errato.
        /// </summary>
        public static string DeviceCodeUSB
        {
            get { return _deviceCodeUSB; }
            set { _deviceCodeUSB = value; }
        }

        /// <summary>
        /// Same default as DeviceID_Localizer, but stored separately, so each can be overridden on
        /// its own.
        /// </summary>
        private static string _deviceID_UPNP = "349140/349141";
        public static string DeviceID_UPNP
        {
            get { return _deviceID_UPNP; }
            set { _deviceID_UPNP = value; }
        }

        private static string _deviceID_LOCALIZER = "349140/349141";
        public static string DeviceID_Localizer
        {
            get { return _deviceID_LOCALIZER; }
            set { _deviceID_LOCALIZER = value; }
        }

        /// <summary>
        /// Empty by default, so a loop over it does nothing until a caller assigns a new array.
        /// </summary>
        public static int[] CustomChecks = { };

        private static string _extraPwd = "<EXTRA_PASSWORD>";
        public static string ExtraPwd
        {
            get { return _extraPwd; }
            set { _extraPwd = value; }
        }

        /// <summary>
        /// Upload, download and configuration recovery share one default user name, while firmware
        /// update and update recovery share another. Each user and password is a separate field and
        /// can be overridden independently.
        /// </summary>
        private static string _ftp_user_uploadCfg = "openconf";
        public static string Ftp_user_uploadCfg
        {
            get { return _ftp_user_uploadCfg; }
            set { _ftp_user_uploadCfg = value; }
        }

        private static string _ftp_pwd_uploadCfg = "<FTP_CONF_PASSWORD>";
        public static string Ftp_pwd_uploadCfg
        {
            get { return _ftp_pwd_uploadCfg; }
            set { _ftp_pwd_uploadCfg = value; }
        }

        private static string _ftp_user_downloadCfg = "openconf";
        public static string Ftp_user_downloadCfg
        {
            get { return _ftp_user_downloadCfg; }
            set { _ftp_user_downloadCfg = value; }
        }

        private static string _ftp_pwd_downloadCfg = "<FTP_CONF_PASSWORD>";
        public static string Ftp_pwd_downloadCfg
        {
            get { return _ftp_pwd_downloadCfg; }
            set { _ftp_pwd_downloadCfg = value; }
        }

        private static string _ftp_user_updateFw = "openupdate";
        public static string Ftp_user_updateFw
        {
            get { return _ftp_user_updateFw; }
            set { _ftp_user_updateFw = value; }
        }

        private static string _ftp_pwd_updateFw = "<FTP_UPDATE_PASSWORD>";
        public static string Ftp_pwd_updateFw
        {
            get { return _ftp_pwd_updateFw; }
            set { _ftp_pwd_updateFw = value; }
        }

        private static string _ftp_user_ConfRecovery = "openconf";
        public static string Ftp_user_ConfRecovery
        {
            get { return _ftp_user_ConfRecovery; }
            set { _ftp_user_ConfRecovery = value; }
        }

        private static string _ftp_pwd_ConfRecovery = "<FTP_CONF_RECOVERY_PASSWORD>";
        public static string Ftp_pwd_ConfRecovery
        {
            get { return _ftp_pwd_ConfRecovery; }
            set { _ftp_pwd_ConfRecovery = value; }
        }

        private static string _ftp_user_UpdateRecovery = "openupdate";
        public static string Ftp_user_UpdateRecovery
        {
            get { return _ftp_user_UpdateRecovery; }
            set { _ftp_user_UpdateRecovery = value; }
        }

        private static string _ftp_pwd_UpdateRecovery = "<FTP_UPDATE_RECOVERY_PASSWORD>";
        public static string Ftp_pwd_UpdateRecovery
        {
            get { return _ftp_pwd_UpdateRecovery; }
            set { _ftp_pwd_UpdateRecovery = value; }
        }

        private static int _usbSerialTransferResultTimeoutFactor = 40;
        public static int UsbSerialTransferResultTimeoutFactor
        {
            get { return _usbSerialTransferResultTimeoutFactor; }
            set { _usbSerialTransferResultTimeoutFactor = value; }
        }

        private static int _usbSerialDefaultReadTimeout = 5000;
        public static int UsbSerialDefaultReadTimeout
        {
            get { return _usbSerialDefaultReadTimeout; }
            set { _usbSerialDefaultReadTimeout = value; }
        }

        private static int _usbSerialTxDelay = 0;
        public static int UsbSerialTxDelay
        {
            get { return _usbSerialTxDelay; }
            set { _usbSerialTxDelay = value; }
        }

        /// <summary>
        /// Each entry holds two values separated by a semicolon. The array starts with one entry
        /// and can be replaced as a whole through the setter.
        /// </summary>
        private static string[] _usbVidsPids = { "1DA4;0002" };
        public static string[] UsbVidsPids
        {
            get { return _usbVidsPids; }
            set { _usbVidsPids = value; }
        }


        /// <summary>
        /// Delay tra due tentativi di connessione al termine di un reboot
        /// </summary>
        private static int _retryDelayOnReboot = 30000; // 30 secondi
        public static int RetryDelayOnReboot
        {
            get { return _retryDelayOnReboot; }
            set { _retryDelayOnReboot = value; }
        }

        /// <summary>
        /// Tempo minimo tra inizio reboot e controllo riconessione
        /// </summary>
        private static int _rebootMinDelay = 120000; // 2 minuti
        public static int RebootMinDelay
        {
            get { return _rebootMinDelay; }
            set { _rebootMinDelay = value; }
        }


        /// <summary>
        /// definisco un dialogo di dimensioni standard per non avere incoerenze
        /// con i vari parametri di posizione e dimensioni nei dialog
        /// </summary>
        public static readonly System.Drawing.Size DialogStandardSize = new System.Drawing.Size(500, 260);

        /// <summary>
        /// Fixed size for the localizer window. Because the field is readonly and Size is a value
        /// type, neither the field nor its width and height can be changed through it.
        /// </summary>
        public static readonly System.Drawing.Size LocalizerStandardSize = new System.Drawing.Size(604, 515);
    }
}
