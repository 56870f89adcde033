using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using calravia.AddressBook;

namespace calravia.Tests.Part001
{
    /// <summary>
    /// Runs a test on an STA thread with a message loop and answers the address book's modal dialogs
    /// as a user would: the open-file dialog with the next queued file, the replace question with the
    /// next queued answer, a message box by reading its text and pressing its first button.
    /// </summary>
    internal sealed class UiDriver
    {
        public readonly Queue<string> Files = new Queue<string>();
        public readonly Queue<bool> Replace = new Queue<bool>();
        public readonly List<string> Messages = new List<string>();
        public readonly List<string> Questions = new List<string>();

        private Type pendingType;
        private Func<Form, Task> pendingWork;
        private Task work;
        private bool answering;
        private Form fileDialog;
        private int fileDialogTicks;

        // Every test runs on this one UI thread. Mono's WindowsFormsSynchronizationContext posts to
        // the first thread that used it, so the thread posts to itself through a control of its own,
        // and while a test runs no control puts Mono's context in its place.
        private static UiContext context;
        private static UiDriver current;

        public static void Run(Func<UiDriver, Task> script)
        {
            if (context == null) Start();
            ExceptionDispatchInfo error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            context.Post(async _ =>
            {
                bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
                WindowsFormsSynchronizationContext.AutoInstall = false;
                current = new UiDriver();
                try { await script(current); }
                catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
                finally { current = null; WindowsFormsSynchronizationContext.AutoInstall = autoInstall; done.Set(); }
            }, null);
            if (!done.Wait(TimeSpan.FromMinutes(2))) throw new TimeoutException("the address book's window did not close");
            if (error != null) error.Throw();
        }

        private static void Start()
        {
            ManualResetEventSlim ready = new ManualResetEventSlim();
            Thread thread = new Thread(() =>
            {
                Control control = new Control();
                control.CreateControl();
                context = new UiContext(control);
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => current?.Answer();
                timer.Start();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        private sealed class UiContext : SynchronizationContext
        {
            private readonly Control control;

            public UiContext(Control control) { this.control = control; }

            public override void Post(SendOrPostCallback d, object state)
            {
                control.BeginInvoke((MethodInvoker)(() =>
                {
                    SetSynchronizationContext(this);
                    d(state);
                }));
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                control.Invoke(d, state);
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>Calls open, which shows a form of type T modally, and runs work on that form; the form is closed after work.</summary>
        public async Task Modal<T>(Action open, Func<T, Task> work) where T : Form
        {
            pendingType = typeof(T);
            pendingWork = f => work((T)f);
            this.work = null;
            open();
            pendingType = null;
            if (this.work == null) throw new InvalidOperationException(typeof(T).Name + " did not open: " + string.Join(" / ", Messages));
            await this.work;
        }

        /// <summary>Waits until the main form's background job has ended and no dialog is open.</summary>
        public async Task Idle()
        {
            SynchronizationContext.SetSynchronizationContext(context);
            BackgroundWorker worker;
            do
            {
                await Task.Delay(100);
                worker = (BackgroundWorker)typeof(MainForm).GetField("backgroundWorker", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            }
            while ((worker != null && worker.IsBusy) || Dialogs().Any());
        }

        private static IEnumerable<Form> Dialogs()
        {
            return Application.OpenForms.Cast<Form>().Where(f => f.Visible && !f.InvokeRequired && (f is AskReplaceForm || f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox") || f.GetType().FullName.EndsWith("DialogForm")));
        }

        private void Answer()
        {
            if (answering) return;
            answering = true;
            try
            {
                foreach (Form f in Dialogs().ToArray())
                {
                    if (f is AskReplaceForm)
                    {
                        Questions.Add(Get<Label>(f, "label1").Text);
                        Get<Button>(f, Replace.Count > 0 && Replace.Dequeue() ? "buttonYes" : "buttonNo").PerformClick();
                    }
                    else if (f.GetType().FullName.StartsWith("System.Windows.Forms.MessageBox"))
                    {
                        Messages.Add(Get<string>(f, "msgbox_text"));
                        Get<Button[]>(f, "buttons")[0].PerformClick();
                    }
                    else if (f.GetType().FullName.EndsWith("DialogForm"))
                    {
                        // Mono's file dialog makes thumbnails on a thread that deadlocks with a close
                        // while it runs: the dialog is answered once it has been open for a while.
                        if (f != fileDialog) { fileDialog = f; fileDialogTicks = 0; }
                        if (++fileDialogTicks < 10) continue;
                        string file = Files.Count > 0 ? Files.Dequeue() : null;
                        if (file != null) Find<ComboBox>(f).Last(c => c.GetType() == typeof(ComboBox)).Text = file;
                        Find<Button>(f).First(b => b.Text == (file != null ? "Open" : "Cancel")).PerformClick();
                    }
                }
                Form shown = pendingType == null || work != null || Dialogs().Any() ? null
                    : Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType() == pendingType && f.Visible && !f.InvokeRequired);
                // Mono fires no tick while one runs, so the work (which may open dialogs) starts outside this one.
                if (shown != null)
                {
                    TaskCompletionSource<Task> started = new TaskCompletionSource<Task>();
                    work = started.Task.Unwrap();
                    context.Post(_ => started.SetResult(Drive(shown)), null);
                }
            }
            finally
            {
                answering = false;
            }
        }

        private async Task Drive(Form form)
        {
            try { await pendingWork(form); }
            finally { if (!form.IsDisposed) form.Close(); }
        }

        private static IEnumerable<T> Find<T>(Control c) where T : Control
        {
            foreach (Control child in c.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T inner in Find<T>(child)) yield return inner;
            }
        }

        public static T Get<T>(object obj, string field)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(obj);
            }
            throw new MissingFieldException(obj.GetType().Name, field);
        }

        public static object Call(object obj, string method, params object[] args)
        {
            try { return obj.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(obj, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); throw; }
        }
    }
}
