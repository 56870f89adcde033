using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Xunit;

namespace calravia.Tests
{
    /// <summary>
    /// Mono's forms hang when two threads run dialogs at once: the tests that open dialogs run alone.
    /// </summary>
    [CollectionDefinition("Dialogs", DisableParallelization = true)]
    public class DialogsCollection { }

    /// <summary>
    /// Works a modal dialog from inside its own message loop: act runs on the first shown form of type T; what act
    /// throws closes the dialog and is thrown again once show returns.
    /// </summary>
    internal static class DialogDriver
    {
        public static void Drive<T>(Action show, Action<T> act) where T : Form
        {
            ExceptionDispatchInfo error = null;
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (form == null)
                        return;
                    timer.Stop();
                    try { act(form); }
                    catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); form.Close(); }
                };
                timer.Start();
                show();
            }
            error?.Throw();
        }

        public static TC Find<TC>(Control parent, string name) where TC : Control
        {
            return (TC)parent.Controls.Find(name, true).Single();
        }
    }
}
