using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using calravia.common.utils;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.GUI.PropertyGrids;
using calravia.TiAxoluteOutdoor.Managers;
using calravia.TiAxoluteOutdoor.Utility;
using PropertyGrid = VisualHint.SmartPropertyGrid.PropertyGrid;
using Xunit;

namespace calravia.Tests.Part010
{
    /// <summary>
    /// The program started once, on one UI thread of its own, for every UI test of part 010:
    /// Program.Start with the file dialogs handed in, then AppController. Modal dialogs are
    /// answered by Answer/Accept. The tests run alone, after the other tests: other tests' windows
    /// would be open, and their helpers answer any dialog.
    /// </summary>
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class ProgramUi
    {
        public const string Name = "010 program";
        internal static OpenFileDialog OpenDialog;
        internal static SaveFileDialog SaveDialog;
        static Form _ui;
        static readonly object Lock = new object();
        static readonly FieldInfo InvokeControl = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// Runs f on the UI thread, created on first use with the program started on it. The program
        /// loads appParams.dll and appResources.dll from Application.StartupPath, which here is the
        /// test host's folder: they are put there for the run.
        /// </summary>
        internal static T Ui<T>(Func<T> f)
        {
            lock (Lock)
            {
                if (_ui == null)
                {
                    Exception error = null;
                    var ready = new ManualResetEvent(false);
                    var t = new Thread(() => {
                        try
                        {
                            _ui = new Form();
                            IntPtr h = _ui.Handle;
                            OpenDialog = new OpenFileDialog();
                            SaveDialog = new SaveFileDialog();
                            foreach (string dll in new[] { "appParams.dll", "appResources.dll" })
                            {
                                string target = Path.Combine(Application.StartupPath, dll);
                                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), target, true);
                                AppDomain.CurrentDomain.DomainUnload += (s, e) => File.Delete(target);
                            }
                            // Open runs the language-package step unless told not to: only LocalizerOpenTests run it, with their service.
                            AppAttributes.UseLocalizator = false;
                            Program.Start(OpenDialog, SaveDialog);
                        }
                        catch (Exception e)
                        {
                            error = e;
                        }
                        ready.Set();
                        if (error == null)
                            Application.Run();
                    });
                    t.SetApartmentState(ApartmentState.STA);
                    t.IsBackground = true;
                    t.Start();
                    ready.WaitOne();
                    if (error != null)
                    {
                        _ui = null;
                        throw error;
                    }
                }
                // Mono posts every WindowsFormsSynchronizationContext call (the wait window's background
                // work reports there) through one control, made on the thread of the first control in the
                // process, which may be another test's: this thread has it while its test runs.
                object previous = InvokeControl.GetValue(null);
                InvokeControl.SetValue(null, _ui);
                try
                {
                    IAsyncResult r = _ui.BeginInvoke(f);
                    if (!r.AsyncWaitHandle.WaitOne(120000))
                        throw new TimeoutException("UI blocked by: " + string.Join(", ", Application.OpenForms.Cast<Form>().Select(x => x.Text)));
                    return (T)_ui.EndInvoke(r);
                }
                finally
                {
                    InvokeControl.SetValue(null, previous);
                }
            }
        }

        internal static void Ui(Action a)
        {
            Ui(() => { a(); return 0; });
        }

        /// <summary>Runs answer on the next modal dialog of this thread of type T that passes the test,
        /// once it has been open a while (Mono's file dialog must finish its first listing).</summary>
        internal static void Answer<T>(Action<T> answer, Func<T, bool> test = null) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            int seen = 0;
            timer.Tick += (s, e) => {
                T dlg = Application.OpenForms.OfType<T>().FirstOrDefault(f => !f.InvokeRequired && f.Modal && (test == null || test(f)));
                if (dlg == null || ++seen < 4)
                    return;
                timer.Dispose();
                answer(dlg);
            };
            timer.Start();
        }

        /// <summary>A path for a new file in a folder of its own, so that a file dialog lists that one file.</summary>
        internal static string NewFile(string extension)
        {
            return Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, "project" + extension);
        }

        /// <summary>The folder where the zip (password pwd) is unpacked.</summary>
        internal static string Unzip(string zip, string pwd)
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            BTUtil.UnzipAll(zip, pwd, dir);
            return dir;
        }

        /// <summary>Answers the coming message boxes in turn with these buttons; their texts go to said.</summary>
        internal static void Reply(List<string> said, params DialogResult[] answers)
        {
            if (answers.Length == 0)
                return;
            Answer<Form>(f => {
                const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.IgnoreCase;
                said.Add((string)f.GetType().GetField("msgbox_text", flags).GetValue(f));
                Reply(said, answers.Skip(1).ToArray());
                f.GetType().GetMethod(answers[0] + "Click", flags).Invoke(f, new object[] { null, EventArgs.Empty });
            }, f => f.Visible && f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"));
        }

        /// <summary>Runs the SQL on the database file; the first column of the rows it returns.</summary>
        internal static List<string> Sql(string db, string sql)
        {
            var rows = new List<string>();
            using (var c = new SQLiteConnection("data source=" + db))
            {
                c.Open();
                using (var cmd = new SQLiteCommand(sql, c))
                using (var r = cmd.ExecuteReader())
                    while (r.Read())
                        rows.Add(r.GetValue(0).ToString());
            }
            return rows;
        }

        /// <summary>Presses the accept button of the next modal dialog that has one (file dialogs).</summary>
        internal static void Accept()
        {
            Answer<Form>(f => f.AcceptButton.PerformClick(), f => f.AcceptButton != null);
        }

        internal static MainForm NewProject(string name, int workingMode, int projectMode = 0)
        {
            AppHelper.Controller.NewProject(new Form(), AppController.MainFormRef, name, projectMode, 1, workingMode);
            return (MainForm)AppController.MainFormRef;
        }

        /// <summary>Selects the node in the main window's tree, which shows its page.</summary>
        internal static TiPropertyGrid Page(string node)
        {
            TreeView tree = ((MainForm)AppController.MainFormRef).treeView;
            tree.SelectedNode = tree.Nodes.Find(node, true).Single();
            return AppHelper.TreeManager.GetClassFromNodeName(node).PropertyGrid;
        }

        /// <summary>Selects the property and returns its in-place editor.</summary>
        internal static Control Editor(PropertyGrid page, int id)
        {
            page.SelectProperty(page.FindProperty(id));
            return page.InPlaceControl;
        }

        /// <summary>Types text into the property and moves to the page's first row, which commits it.</summary>
        internal static void Type(PropertyGrid page, int id, string text)
        {
            Editor(page, id).Text = text;
            page.SelectProperty(page.FindProperty(0));
        }

        /// <summary>Picks the list entry of the property.</summary>
        internal static void Pick(PropertyGrid page, int id, int index)
        {
            ((ComboBox)Editor(page, id)).SelectedIndex = index;
        }

        /// <summary>Presses the property's button.</summary>
        internal static void Press(PropertyGrid page, int id)
        {
            ((Button)Editor(page, id)).PerformClick();
        }

        /// <summary>The control of that name in a window.</summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        internal static string Text(string key)
        {
            return GenericUtility.RM.GetString(key);
        }

        /// <summary>The colour of the node in the tree: red with errors, orange with warnings.</summary>
        internal static Color NodeColor(string node)
        {
            return AppHelper.TreeManager.GetClassFromNodeName(node).GetNodeAttributes().PhyTreeNode.ForeColor;
        }

        /// <summary>The text of an element of the project's conf.xml.</summary>
        internal static string Conf(string xpath)
        {
            return AppHelper.PrjManager.GetXMLManager().XmlDoc.SelectSingleNode(xpath).InnerText;
        }
    }
}
