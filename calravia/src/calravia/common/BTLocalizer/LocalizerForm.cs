/*
 * Fills the package list from the list the launcher passes. The list boxes stay index-aligned with
 * that list and with each package's SupportedLanguages, which is how SelectedLPZ and
 * SelectedLanguage map a selection back to objects. Choosing a package refills the languages and
 * picks one, and OK is enabled only while a language is selected. The launcher reads both
 * selections after ShowDialog returns OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BTLocalizerGUI.LocalizerWCF;

namespace calravia.common.BTLocalizer
{
    /// <summary>
    /// The dialog of LocalizationGUILauncher: the language packages on the left, the languages of the chosen one on the
    /// right, the characters of the chosen language (or the service's error) below.
    /// </summary>
    internal class LocalizerForm : Form
    {
        private readonly List<LPZFile> _lpzs;
        /// <summary>
        /// The requested language is preferred on every package change, not only the first,
        /// whenever that package offers it.
        /// </summary>
        private readonly string _languageID;
        /// <summary>
        /// Supplied by the launcher, which asks the service; it may return null.
        /// </summary>
        private readonly Func<LPZFile, SupportedLanguage> _defaultLanguage;
        private readonly ListBox _packages = new ListBox { Name = "lstPackages", Dock = DockStyle.Fill };
        private readonly ListBox _languages = new ListBox { Name = "lstLanguages", Dock = DockStyle.Fill };
        private readonly Label _info = new Label { Name = "lblInfo", Dock = DockStyle.Fill, AutoSize = true };
        private readonly Button _ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK, Enabled = false };

        internal LPZFile SelectedLPZ { get { return _packages.SelectedIndex < 0 ? null : _lpzs[_packages.SelectedIndex]; } }

        /// <summary>
        /// No null check of SelectedLPZ is needed here: the language list is emptied on every
        /// package change and filled only for a selected package.
        /// </summary>
        internal SupportedLanguage SelectedLanguage { get { return _languages.SelectedIndex < 0 ? null : SelectedLPZ.SupportedLanguages[_languages.SelectedIndex]; } }

        internal LocalizerForm(string title, int width, int height, List<LPZFile> lpzs, string packageID, string languageID,
                               Func<LPZFile, SupportedLanguage> defaultLanguage, string error)
        {
            _lpzs = lpzs;
            _languageID = languageID;
            _defaultLanguage = defaultLanguage;
            Text = title;
            Size = new Size(width, height);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Tag = "standardForm/mainOffice2007Form";

            Button cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, _ok });
            TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 4, Tag = "standardForm/tableLayoutPanel" };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            table.Controls.Add(new Label { Text = "Language package", AutoSize = true }, 0, 0);
            table.Controls.Add(new Label { Text = "Language", AutoSize = true }, 1, 0);
            table.Controls.Add(_packages, 0, 1);
            table.Controls.Add(_languages, 1, 1);
            table.Controls.Add(_info, 0, 2);
            table.SetColumnSpan(_info, 2);
            table.Controls.Add(buttons, 0, 3);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
            AcceptButton = _ok;
            CancelButton = cancel;

            // The launcher passes its last service message here; picking a language replaces it
            // with the character ranges.
            _info.Text = error ?? string.Empty;
            // The handlers are subscribed before the selection below, so setting SelectedIndex
            // runs PackageChanged, and with it a service call, while the form is still being
            // built.
            _packages.SelectedIndexChanged += PackageChanged;
            _languages.SelectedIndexChanged += LanguageChanged;
            foreach (LPZFile f in lpzs)
                _packages.Items.Add(f.PackageName + " " + f.Version);
            if (lpzs.Count > 0)
                _packages.SelectedIndex = Math.Max(0, lpzs.FindIndex(f => f.PackageName == packageID));
            new calravia.BTTemplate.BTThemeParser().ApplyTheme(this);
        }

        /// <summary>
        /// Lists the package's languages and selects the one asked for, else the package's default.
        /// </summary>
        private void PackageChanged(object sender, EventArgs e)
        {
            _languages.Items.Clear();
            if (SelectedLPZ == null)
                return;
            List<SupportedLanguage> languages = SelectedLPZ.SupportedLanguages;
            foreach (SupportedLanguage l in languages)
                _languages.Items.Add(l.Id);
            // With languages it and en, a requested en is taken. With no match, the default is
            // taken if there is one; with no default the id is null and nothing is selected.
            string id = languages.Any(l => l.Id == _languageID) ? _languageID : (_defaultLanguage(SelectedLPZ) ?? new SupportedLanguage()).Id;
            _languages.SelectedIndex = languages.FindIndex(l => l.Id == id);
            // If the id is not found, the index stays -1, no change event fires and OK would keep
            // its old state, so this call runs in every case.
            LanguageChanged(sender, e);
        }

        private void LanguageChanged(object sender, EventArgs e)
        {
            _ok.Enabled = SelectedLanguage != null;
            if (_ok.Enabled)
                _info.Text = "Characters: " + BTLocalizerUtils.getUnicodeRangeDescription(SelectedLanguage.UnicodeRange);
        }
    }
}
