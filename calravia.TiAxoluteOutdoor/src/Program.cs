using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using calravia.AddressBook;
using calravia.BTTemplate;
using calravia.common.Logging;
using calravia.common.ResManager;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    static class Program
    {
        /// <summary>
        /// Sets up the program in the order its parts need, shows the start window and runs the
        /// message loop until AppController.Exit ends it (the start window is disposed when a
        /// project opens, so the loop is not tied to it).
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            StartMenu startMenu = Start(new OpenFileDialog(), new SaveFileDialog());
            startMenu.Show();
            Application.Run();
            AddressBookLauncher.UnInit();
        }

        /// <summary>
        /// Everything before the start window is shown: logger, texts, theme, the AppAttributes
        /// values, folders, project content lists, the project manager (with the project file
        /// dialogs handed in), the default project and the controller.
        /// </summary>
        internal static StartMenu Start(OpenFileDialog openDialog, SaveFileDialog saveDialog)
        {
            AppHelper.MyLogger = new Logger(AppFolderManager.GetFolder(FolderType.logFolder), AppAttributes.SoftwareNameWithVersion, 2);
            GenericUtility.RM = new TxtResourceManager("calravia.TiAxoluteOutdoor.Strings", typeof(Program).Assembly);
            GenericUtility.ThemeParser = new BTThemeParser();

            ProjectFileManager.GetAppAttributes();
            ReadAppParams(Path.Combine(Application.StartupPath, AppAttributes.AppParamsXmlName));
            ProjectFileManager.RemoveAppAttributesFile();

            // Homepage editor font sizes (LayoutTemplate), smallest first.
            HpUtility.FontSizeArray = new float[] { 8F, 10F, 12F, 14F, 16F };
            AppFolderManager.InitAppFolders();
            AppAttributes.InitProjectFileAndConfZipContent();
            ExtraFilesManager.InitFileManagementLists();

            StartMenu startMenu = new StartMenu();
            openDialog.Filter = saveDialog.Filter = GenericUtility.RM.GetString("projectFiles", AppAttributes.ProjectFileExtension);
            saveDialog.DefaultExt = AppAttributes.ProjectFileExtension;
            ProjectFileManager prjManager = new ProjectFileManager(openDialog, saveDialog, startMenu, new XMLManager());
            AppHelper.PrjManager = prjManager;
            // The default project and the address-book templates, before the address book starts.
            prjManager.GetAppResources();
            AppHelper.Controller = AppController.CreateInstance(startMenu, null, prjManager, null);
            // The device language until a language package sets it.
            AppHelper.Controller.DeviceLang = GenericUtility.Lang;
            return startMenu;
        }

        /// <summary>Sets each AppAttributes property named by an element of appParams.xml to the element's text.</summary>
        private static void ReadAppParams(string path)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(path);
            foreach (XmlElement e in doc.DocumentElement.SelectNodes("*"))
                typeof(AppAttributes).GetProperty(e.Name).SetValue(null, e.InnerText, null);
        }
    }
}
