/*
 * Opens the language chooser modally through DialogDriver and checks which language radio buttons
 * it enables and checks, and what it returns on Confirm and on Cancel. Run shows the dialog,
 * raises Activated on it, then runs the test's actions inside the dialog's own message loop, and
 * returns the DialogResult once ShowDialog ends. Each action ends by clicking Confirm or Cancel so
 * that ShowDialog returns.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using calravia.BTTemplate;
using calravia.common.BTLanguageChooser;
using Xunit;

namespace calravia.Tests
{
    /// <summary>
    /// Being in the Dialogs collection keeps this class from showing a dialog while another test
    /// shows one.
    /// </summary>
    [Collection("Dialogs")]
    public class LanguageChooserTests
    {
        private static DialogResult Run(LanguageChooser dialog, System.Action<LanguageChooser> act)
        {
            DialogResult result = DialogResult.None;
            // Xvfb has no window manager to activate the dialog: the test raises Activated as one would.
            DialogDriver.Drive<LanguageChooser>(() => result = dialog.ShowDialog(), d =>
            {
                Activate(d);
                act(d);
            });
            return result;
        }

        private static void Activate(LanguageChooser dialog)
        {
            // OnActivated is protected, so it is reached by reflection on Form; calling it raises
            // Activated on the dialog.
            typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(dialog, new object[] { System.EventArgs.Empty });
        }

        private static void Click(Control dialog, string button)
        {
            DialogDriver.Find<Button>(dialog, button).PerformClick();
        }

        [Fact]
        public void OffersOnlyTheAvailableLanguagesWithTheCurrentOneChecked()
        {
            // The second argument lists the offered languages separated by semicolons, and the
            // first is the current one, so rdZHCN starts checked.
            using (LanguageChooser dialog = new LanguageChooser("zh_CN", "it;en;zh_CN", new BTThemeParser()))
                Run(dialog, d =>
                {
                    RadioButton[] radios = d.Controls.Find("tableLPscreen", true)[0].Controls.OfType<RadioButton>().ToArray();
                    // The names are sorted, so the order of the radios in the table does not
                    // matter.
                    Assert.Equal(new[] { "rdEN", "rdIT", "rdZHCN" }, radios.Where(r => r.Enabled).Select(r => r.Name).OrderBy(n => n));
                    Assert.Equal(new[] { "rdZHCN" }, radios.Where(r => r.Checked).Select(r => r.Name));
                    Assert.Equal("zh_CN", d.SelectedLanguage);
                    Click(d, "btnCancel");
                });
        }

        /// <summary>The choice holds when the dialog comes to the front again before Confirm.</summary>
        [Fact]
        public void ConfirmReturnsTheChosenLanguageAndCancelReturnsNone()
        {
            using (LanguageChooser dialog = new LanguageChooser("it", "it;en", new BTThemeParser()))
            {
                Assert.Equal(DialogResult.OK, Run(dialog, d => { DialogDriver.Find<RadioButton>(d, "rdEN").PerformClick(); Activate(d); Click(d, "btnConfirm"); }));
                Assert.Equal("en", dialog.SelectedLanguage);
            }
            // A fresh dialog shows that picking English and then cancelling still yields Cancel.
            using (LanguageChooser dialog = new LanguageChooser("it", "it;en", new BTThemeParser()))
                Assert.Equal(DialogResult.Cancel, Run(dialog, d => { DialogDriver.Find<RadioButton>(d, "rdEN").PerformClick(); Click(d, "btnCancel"); }));
        }
    }
}
