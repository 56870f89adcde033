/*
 * Drives the start window's Language button through the chooser dialog. Checks that
 * GenericUtility.Lang changes on confirm and stays as it was on cancel. The program's language and
 * the thread's UI culture are put back afterwards, so later tests of the collection start in
 * English.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using calravia.common.BTLanguageChooser;
using calravia.TiAxoluteOutdoor;
using calravia.TiAxoluteOutdoor.Utility;
using Xunit;
using static calravia.Tests.Part010.ProgramUi;

namespace calravia.Tests.Part010
{
    [Collection(ProgramUi.Name)]
    public class LanguageButtonTests
    {
        /// <summary>Presses the start window's Language button, then in the chooser the language and the button named.
        /// Xvfb has no window manager to activate the chooser: Activated is raised as one would.</summary>
        static void Choose(StartMenu menu, string language, string button)
        {
            // The handler is registered before the click that opens the chooser; OnActivated is
            // protected on Form, so it is called through reflection.
            Answer<LanguageChooser>(d => {
                typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(d, new object[] { EventArgs.Empty });
                Find<RadioButton>(d, language).PerformClick();
                Find<Button>(d, button).PerformClick();
            });
            // The button is found by its localized text among the first control's buttons; Single
            // requires exactly one match.
            menu.Controls[0].Controls.OfType<Button>().Single(b => b.Text == Text("language")).PerformClick();
        }

        [Fact]
        public void TheLanguageButtonChangesTheProgramsLanguageOnOkOnly()
        {
            Ui(() => {
                CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
                StartMenu menu = new StartMenu();
                try
                {
                    menu.Show();
                    Choose(menu, "rdIT", "btnConfirm");
                    Assert.Equal("it", GenericUtility.Lang);
                    // Cancel after picking French leaves Italian in place.
                    Choose(menu, "rdFR", "btnCancel");
                    Assert.Equal("it", GenericUtility.Lang);
                }
                finally
                {
                    menu.Dispose();
                    // Restored in finally, so a failed assertion still leaves English and the
                    // original culture for the next test.
                    GenericUtility.Lang = "en";
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            });
        }
    }
}
