/*
 * Shows a dialog where the user picks a UI language from radio buttons keyed by `Languages`
 * values. The constructor switches the thread's UI culture to the current language, fills the
 * captions from the `Lang` resources, builds the value-to-button table and applies the theme
 * through the `Manager`. On activation, buttons are enabled for languages the `Manager` reports as
 * available, and the current language is checked if nothing has been picked yet. Checking a button
 * stores the matching enum name in `SelectedLanguage`. Confirm and cancel close the form with
 * `DialogResult` OK or Cancel for the caller to read.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BTLanguageChooser;
using calravia.common.BTLanguageChooser;
using Resources = BTLanguageChooser.Resources;

namespace calravia.common.BTLanguageChooser
{
    public class LanguageChooser : Office2007Form
    {


        /// <summary>
        /// Native call used on every activation to bring this dialog in front of other windows.
        /// </summary>
        [DllImport("User32")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
   

        readonly Manager _manager;
        /// <summary>
        /// Compared against enum names in `FormActivated`, so it must use the underscore form such
        /// as "zh_CN". `ChangeThreadLanguage` turns that form into the culture name "zh-CN".
        /// </summary>
        private readonly string _currentLanguage;
        /// <summary>
        /// Stays null until activation checks the current language or the user checks a button. It
        /// then holds an enum name such as "zh_TW". Cancelling does not clear it.
        /// </summary>
        public string SelectedLanguage { get; internal set; }

        /// <summary>
        /// Maps each `Languages` value to its radio button. `CheckChanged` searches it in reverse
        /// by button reference.
        /// </summary>
        private Hashtable _radioButtonHT;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLPControllo;
        private Janus.Windows.EditControls.UIButton btnCancel;
        private Janus.Windows.EditControls.UIButton btnConfirm;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.TableLayoutPanel tableLPscreen;
        private System.Windows.Forms.RadioButton rdFR;
        private System.Windows.Forms.RadioButton rdIT;
        private System.Windows.Forms.RadioButton rdEN;
        private System.Windows.Forms.RadioButton rdDE;
        private System.Windows.Forms.RadioButton rdES;
        private System.Windows.Forms.RadioButton rdNL;
        private System.Windows.Forms.RadioButton rdPT;
        private System.Windows.Forms.RadioButton rdZHTW;
        private System.Windows.Forms.RadioButton rdAR;
        private System.Windows.Forms.RadioButton rdZHCN;
        private System.Windows.Forms.RadioButton rdRu;
        private System.Windows.Forms.RadioButton rdSl;
        private System.Windows.Forms.RadioButton rdTr;
        private System.Windows.Forms.RadioButton rdEl;
        private System.Windows.Forms.RadioButton rdHr;
        private System.Windows.Forms.RadioButton rdHu;
        private System.Windows.Forms.RadioButton rdPl;

        public LanguageChooser(string currentLanguage, string availableLanguages, calravia.BTTemplate.BTThemeParser ThemeParser)
        {
            InitializeComponent();

            _manager = new Manager();
            _manager.ThemeParser = ThemeParser;

           
             _currentLanguage = currentLanguage;

            _manager.SetAvailableLanguages(availableLanguages);

            // Must run before `SetText`, because the `Lang` resource strings are resolved in the
            // thread's UI culture.
            ChangeThreadLanguage(currentLanguage);
            SetText();

            // Must be filled before the form first activates, since `FormActivated` indexes this
            // table.
            InitHT();

            _manager.ThemeParser.ApplyTheme(this);


        }

        public void SetText()
        {
            this.Text = Resources.Lang.changeLanguage;
            this.btnCancel.Text = Resources.Lang.cancel;
            this.btnConfirm.Text = Resources.Lang.confirm;
            this.rdIT.Text = Resources.Lang.italian;
            this.rdFR.Text = Resources.Lang.french;
            this.rdEN.Text = Resources.Lang.english;
            this.rdDE.Text = Resources.Lang.german;
            this.rdES.Text = Resources.Lang.spanish;
            this.rdNL.Text = Resources.Lang.flemish;
            this.rdPT.Text = Resources.Lang.portuguese;
            this.rdAR.Text = Resources.Lang.arabic;
            this.rdZHCN.Text = Resources.Lang.simplifiedChinese;
            this.rdZHTW.Text = Resources.Lang.traditionalChinese;

            this.rdPl.Text = Resources.Lang.polish;
            this.rdSl.Text = Resources.Lang.slovenian;
            this.rdHu.Text = Resources.Lang.hungarian;
            this.rdHr.Text = Resources.Lang.croatian;
            this.rdTr.Text = Resources.Lang.turkish;
            this.rdRu.Text = Resources.Lang.russian;
            this.rdEl.Text = Resources.Lang.greek;

        }

        private void InitHT()
        {
            // Capacity is the number of `Languages` values. `Hashtable.Add` throws if the same key
            // is added twice.
            this._radioButtonHT = new Hashtable(Enum.GetValues(typeof(Languages)).Length);
            this._radioButtonHT.Add(Languages.it, rdIT);
            this._radioButtonHT.Add(Languages.fr, rdFR);
            this._radioButtonHT.Add(Languages.en, rdEN);
            this._radioButtonHT.Add(Languages.de, rdDE);
            this._radioButtonHT.Add(Languages.es, rdES);
            this._radioButtonHT.Add(Languages.nl, rdNL);
            this._radioButtonHT.Add(Languages.pt, rdPT);
            this._radioButtonHT.Add(Languages.zh_CN, rdZHCN);
            this._radioButtonHT.Add(Languages.zh_TW, rdZHTW);
            this._radioButtonHT.Add(Languages.ar, rdAR);

            this._radioButtonHT.Add(Languages.hr, rdHr);
            this._radioButtonHT.Add(Languages.hu, rdHu);
            this._radioButtonHT.Add(Languages.pl, rdPl);
            this._radioButtonHT.Add(Languages.sl, rdSl);
            this._radioButtonHT.Add(Languages.el, rdEl);
            this._radioButtonHT.Add(Languages.ru, rdRu);
            this._radioButtonHT.Add(Languages.tr, rdTr);

        }

        private void FormActivated(object sender, EventArgs e)
        {
            // Names are parsed back to values so each one can be checked with the `Manager` and
            // also compared as text with `_currentLanguage`.
            foreach (string s in Enum.GetNames(typeof(Languages)))
            {
                var language = (Languages) Enum.Parse(typeof (Languages), s);
                if (!_manager.IsAvailableLanguage(language)) continue;

                ((RadioButton) _radioButtonHT[language]).Enabled = true;
                // Only applies while nothing is selected, so later activations keep the user's
                // choice. Setting `Checked` raises `CheckChanged`, which stores the same name
                // again.
                if (SelectedLanguage == null && _currentLanguage == s)
                {
                    ((RadioButton) _radioButtonHT[language]).Checked = true;
                    this.SelectedLanguage = s;
                }
            }

            SetForegroundWindow (this.Handle );
            
        }



        private void btnConfirm_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void CheckChanged(object sender, EventArgs e)
        {
            // `CheckedChanged` also fires on the button that is being unchecked. Returning here
            // lets only the newly checked button set the value.
            if (((RadioButton)sender).Checked == false) return;

            foreach (var key in _radioButtonHT.Keys)
            {
                if (_radioButtonHT[key] != sender) continue;

                // An enum value's `ToString` gives its name. For example, `Languages.zh_CN` yields
                // "zh_CN", the same form as `_currentLanguage`.
                SelectedLanguage = key.ToString(); 
                return;
            }
        }
        private void ChangeThreadLanguage(string currentLanguageCode)
        {
            // "zh_TW" becomes "zh-TW", while "pt" is unchanged. A name that is not a known culture
            // makes the `CultureInfo` constructor throw.
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(currentLanguageCode.Replace ("_" , "-"));
        }

        private void LanguageChooser_Load(object sender, EventArgs e)
        {

        }

        private void tableLPscreen_Paint(object sender, PaintEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Radio buttons start disabled and sit in columns 1 and 3 across nine rows, with fixed
        /// 20-pixel spacer columns between them. In the bottom bar, the full-width column 3 pushes
        /// cancel and confirm to the right edge. The design-time captions are replaced by
        /// `SetText`.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LanguageChooser));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLPControllo = new System.Windows.Forms.TableLayoutPanel();
            this.btnCancel = new Janus.Windows.EditControls.UIButton();
            this.btnConfirm = new Janus.Windows.EditControls.UIButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.tableLPscreen = new System.Windows.Forms.TableLayoutPanel();
            this.rdZHCN = new System.Windows.Forms.RadioButton();
            this.rdNL = new System.Windows.Forms.RadioButton();
            this.rdES = new System.Windows.Forms.RadioButton();
            this.rdDE = new System.Windows.Forms.RadioButton();
            this.rdEN = new System.Windows.Forms.RadioButton();
            this.rdFR = new System.Windows.Forms.RadioButton();
            this.rdAR = new System.Windows.Forms.RadioButton();
            this.rdEl = new System.Windows.Forms.RadioButton();
            this.rdHr = new System.Windows.Forms.RadioButton();
            this.rdHu = new System.Windows.Forms.RadioButton();
            this.rdPl = new System.Windows.Forms.RadioButton();
            this.rdRu = new System.Windows.Forms.RadioButton();
            this.rdSl = new System.Windows.Forms.RadioButton();
            this.rdTr = new System.Windows.Forms.RadioButton();
            this.rdZHTW = new System.Windows.Forms.RadioButton();
            this.rdPT = new System.Windows.Forms.RadioButton();
            this.rdIT = new System.Windows.Forms.RadioButton();
            this.panel1.SuspendLayout();
            this.tableLPControllo.SuspendLayout();
            this.tableLPscreen.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.LightGray;
            this.panel1.Controls.Add(this.tableLPControllo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 356);
            this.panel1.MaximumSize = new System.Drawing.Size(0, 50);
            this.panel1.MinimumSize = new System.Drawing.Size(0, 50);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(495, 50);
            this.panel1.TabIndex = 2;
            // 
            // tableLPControllo
            // 
            this.tableLPControllo.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPControllo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLPControllo.BackgroundImage")));
            this.tableLPControllo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLPControllo.ColumnCount = 6;
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLPControllo.Controls.Add(this.btnCancel, 4, 0);
            this.tableLPControllo.Controls.Add(this.btnConfirm, 5, 0);
            this.tableLPControllo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLPControllo.Location = new System.Drawing.Point(0, 0);
            this.tableLPControllo.Name = "tableLPControllo";
            this.tableLPControllo.RowCount = 1;
            this.tableLPControllo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLPControllo.Size = new System.Drawing.Size(495, 50);
            this.tableLPControllo.TabIndex = 0;
            this.tableLPControllo.Tag = "standardForm/tableLayoutPanel";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCancel.Icon")));
            this.btnCancel.Location = new System.Drawing.Point(298, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(94, 34);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Annula";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnConfirm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnConfirm.Icon = ((System.Drawing.Icon)(resources.GetObject("btnConfirm.Icon")));
            this.btnConfirm.Location = new System.Drawing.Point(398, 8);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(94, 34);
            this.btnConfirm.TabIndex = 0;
            this.btnConfirm.Text = "Conferma";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(34)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point(0, 351);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(495, 5);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            this.splitter1.Tag = "standardForm/splitter";
            // 
            // tableLPscreen
            // 
            this.tableLPscreen.AutoSize = true;
            this.tableLPscreen.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLPscreen.ColumnCount = 4;
            this.tableLPscreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLPscreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLPscreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLPscreen.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLPscreen.Controls.Add(this.rdZHCN, 1, 7);
            this.tableLPscreen.Controls.Add(this.rdNL, 1, 5);
            this.tableLPscreen.Controls.Add(this.rdES, 1, 4);
            this.tableLPscreen.Controls.Add(this.rdDE, 1, 3);
            this.tableLPscreen.Controls.Add(this.rdEN, 1, 2);
            this.tableLPscreen.Controls.Add(this.rdFR, 1, 1);
            this.tableLPscreen.Controls.Add(this.rdAR, 3, 0);
            this.tableLPscreen.Controls.Add(this.rdEl, 3, 1);
            this.tableLPscreen.Controls.Add(this.rdHr, 3, 2);
            this.tableLPscreen.Controls.Add(this.rdHu, 3, 3);
            this.tableLPscreen.Controls.Add(this.rdPl, 3, 4);
            this.tableLPscreen.Controls.Add(this.rdRu, 3, 5);
            this.tableLPscreen.Controls.Add(this.rdSl, 3, 6);
            this.tableLPscreen.Controls.Add(this.rdTr, 3, 7);
            this.tableLPscreen.Controls.Add(this.rdZHTW, 1, 8);
            this.tableLPscreen.Controls.Add(this.rdPT, 1, 6);
            this.tableLPscreen.Controls.Add(this.rdIT, 1, 0);
            this.tableLPscreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLPscreen.Location = new System.Drawing.Point(0, 0);
            this.tableLPscreen.Name = "tableLPscreen";
            this.tableLPscreen.RowCount = 9;
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.11111F));
            this.tableLPscreen.Size = new System.Drawing.Size(495, 351);
            this.tableLPscreen.TabIndex = 4;
            this.tableLPscreen.Paint += new System.Windows.Forms.PaintEventHandler(this.tableLPscreen_Paint);
            // 
            // rdZHCN
            // 
            this.rdZHCN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdZHCN.AutoSize = true;
            this.rdZHCN.Enabled = false;
            this.rdZHCN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdZHCN.Location = new System.Drawing.Point(30, 282);
            this.rdZHCN.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdZHCN.Name = "rdZHCN";
            this.rdZHCN.Size = new System.Drawing.Size(152, 20);
            this.rdZHCN.TabIndex = 15;
            this.rdZHCN.TabStop = true;
            this.rdZHCN.Text = "$Cinese simplificato";
            this.rdZHCN.UseVisualStyleBackColor = true;
            this.rdZHCN.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdNL
            // 
            this.rdNL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdNL.AutoSize = true;
            this.rdNL.Enabled = false;
            this.rdNL.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdNL.Location = new System.Drawing.Point(30, 204);
            this.rdNL.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdNL.Name = "rdNL";
            this.rdNL.Size = new System.Drawing.Size(100, 20);
            this.rdNL.TabIndex = 12;
            this.rdNL.TabStop = true;
            this.rdNL.Text = "$Fiammingo";
            this.rdNL.UseVisualStyleBackColor = true;
            this.rdNL.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdES
            // 
            this.rdES.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdES.AutoSize = true;
            this.rdES.Enabled = false;
            this.rdES.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdES.Location = new System.Drawing.Point(30, 165);
            this.rdES.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdES.Name = "rdES";
            this.rdES.Size = new System.Drawing.Size(93, 20);
            this.rdES.TabIndex = 11;
            this.rdES.TabStop = true;
            this.rdES.Text = "$Spagnolo";
            this.rdES.UseVisualStyleBackColor = true;
            this.rdES.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdDE
            // 
            this.rdDE.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdDE.AutoSize = true;
            this.rdDE.Enabled = false;
            this.rdDE.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdDE.Location = new System.Drawing.Point(30, 126);
            this.rdDE.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdDE.Name = "rdDE";
            this.rdDE.Size = new System.Drawing.Size(87, 20);
            this.rdDE.TabIndex = 10;
            this.rdDE.TabStop = true;
            this.rdDE.Text = "$Tedesco";
            this.rdDE.UseVisualStyleBackColor = true;
            this.rdDE.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdEN
            // 
            this.rdEN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdEN.AutoSize = true;
            this.rdEN.Enabled = false;
            this.rdEN.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdEN.Location = new System.Drawing.Point(30, 87);
            this.rdEN.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdEN.Name = "rdEN";
            this.rdEN.Size = new System.Drawing.Size(81, 20);
            this.rdEN.TabIndex = 9;
            this.rdEN.TabStop = true;
            this.rdEN.Text = "$Inglese";
            this.rdEN.UseVisualStyleBackColor = true;
            this.rdEN.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdFR
            // 
            this.rdFR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdFR.AutoSize = true;
            this.rdFR.Enabled = false;
            this.rdFR.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdFR.Location = new System.Drawing.Point(30, 48);
            this.rdFR.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdFR.Name = "rdFR";
            this.rdFR.Size = new System.Drawing.Size(92, 20);
            this.rdFR.TabIndex = 8;
            this.rdFR.TabStop = true;
            this.rdFR.Text = "$Francese";
            this.rdFR.UseVisualStyleBackColor = true;
            this.rdFR.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdAR
            // 
            this.rdAR.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdAR.AutoSize = true;
            this.rdAR.Enabled = false;
            this.rdAR.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdAR.Location = new System.Drawing.Point(277, 9);
            this.rdAR.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdAR.Name = "rdAR";
            this.rdAR.Size = new System.Drawing.Size(74, 20);
            this.rdAR.TabIndex = 14;
            this.rdAR.TabStop = true;
            this.rdAR.Text = "$Arabo";
            this.rdAR.UseVisualStyleBackColor = true;
            this.rdAR.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdEl
            // 
            this.rdEl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdEl.AutoSize = true;
            this.rdEl.Enabled = false;
            this.rdEl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdEl.Location = new System.Drawing.Point(277, 48);
            this.rdEl.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdEl.Name = "rdEl";
            this.rdEl.Size = new System.Drawing.Size(71, 20);
            this.rdEl.TabIndex = 17;
            this.rdEl.TabStop = true;
            this.rdEl.Text = "$Greco";
            this.rdEl.UseVisualStyleBackColor = true;
            this.rdEl.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdHr
            // 
            this.rdHr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdHr.AutoSize = true;
            this.rdHr.Enabled = false;
            this.rdHr.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdHr.Location = new System.Drawing.Point(277, 87);
            this.rdHr.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdHr.Name = "rdHr";
            this.rdHr.Size = new System.Drawing.Size(78, 20);
            this.rdHr.TabIndex = 18;
            this.rdHr.TabStop = true;
            this.rdHr.Text = "$Croato";
            this.rdHr.UseVisualStyleBackColor = true;
            this.rdHr.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdHu
            // 
            this.rdHu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdHu.AutoSize = true;
            this.rdHu.Enabled = false;
            this.rdHu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdHu.Location = new System.Drawing.Point(277, 126);
            this.rdHu.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdHu.Name = "rdHu";
            this.rdHu.Size = new System.Drawing.Size(103, 20);
            this.rdHu.TabIndex = 19;
            this.rdHu.TabStop = true;
            this.rdHu.Text = "$Ungherese";
            this.rdHu.UseVisualStyleBackColor = true;
            this.rdHu.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdPl
            // 
            this.rdPl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdPl.AutoSize = true;
            this.rdPl.Enabled = false;
            this.rdPl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdPl.Location = new System.Drawing.Point(277, 165);
            this.rdPl.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdPl.Name = "rdPl";
            this.rdPl.Size = new System.Drawing.Size(83, 20);
            this.rdPl.TabIndex = 20;
            this.rdPl.TabStop = true;
            this.rdPl.Text = "$Polacco";
            this.rdPl.UseVisualStyleBackColor = true;
            this.rdPl.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdRu
            // 
            this.rdRu.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdRu.AutoSize = true;
            this.rdRu.Enabled = false;
            this.rdRu.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdRu.Location = new System.Drawing.Point(277, 204);
            this.rdRu.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdRu.Name = "rdRu";
            this.rdRu.Size = new System.Drawing.Size(73, 20);
            this.rdRu.TabIndex = 21;
            this.rdRu.TabStop = true;
            this.rdRu.Text = "$Russo";
            this.rdRu.UseVisualStyleBackColor = true;
            this.rdRu.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdSl
            // 
            this.rdSl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdSl.AutoSize = true;
            this.rdSl.Enabled = false;
            this.rdSl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdSl.Location = new System.Drawing.Point(277, 243);
            this.rdSl.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdSl.Name = "rdSl";
            this.rdSl.Size = new System.Drawing.Size(85, 20);
            this.rdSl.TabIndex = 22;
            this.rdSl.TabStop = true;
            this.rdSl.Text = "$Sloveno";
            this.rdSl.UseVisualStyleBackColor = true;
            this.rdSl.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdTr
            // 
            this.rdTr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdTr.AutoSize = true;
            this.rdTr.Enabled = false;
            this.rdTr.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdTr.Location = new System.Drawing.Point(277, 282);
            this.rdTr.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdTr.Name = "rdTr";
            this.rdTr.Size = new System.Drawing.Size(70, 20);
            this.rdTr.TabIndex = 23;
            this.rdTr.TabStop = true;
            this.rdTr.Text = "$Turco";
            this.rdTr.UseVisualStyleBackColor = true;
            this.rdTr.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdZHTW
            // 
            this.rdZHTW.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.rdZHTW.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdZHTW.AutoSize = true;
            this.rdZHTW.Enabled = false;
            this.rdZHTW.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdZHTW.Location = new System.Drawing.Point(30, 321);
            this.rdZHTW.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdZHTW.Name = "rdZHTW";
            this.rdZHTW.Size = new System.Drawing.Size(156, 20);
            this.rdZHTW.TabIndex = 16;
            this.rdZHTW.TabStop = true;
            this.rdZHTW.Text = "$Cinese tradizionale";
            this.rdZHTW.UseVisualStyleBackColor = true;
            this.rdZHTW.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdPT
            // 
            this.rdPT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdPT.AutoSize = true;
            this.rdPT.Enabled = false;
            this.rdPT.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdPT.Location = new System.Drawing.Point(30, 243);
            this.rdPT.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdPT.Name = "rdPT";
            this.rdPT.Size = new System.Drawing.Size(109, 20);
            this.rdPT.TabIndex = 13;
            this.rdPT.TabStop = true;
            this.rdPT.Text = "$Portoghese";
            this.rdPT.UseVisualStyleBackColor = true;
            this.rdPT.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // rdIT
            // 
            this.rdIT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdIT.AutoSize = true;
            this.rdIT.Enabled = false;
            this.rdIT.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdIT.Location = new System.Drawing.Point(30, 9);
            this.rdIT.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.rdIT.Name = "rdIT";
            this.rdIT.Size = new System.Drawing.Size(83, 20);
            this.rdIT.TabIndex = 7;
            this.rdIT.TabStop = true;
            this.rdIT.Text = "$Italiano";
            this.rdIT.UseVisualStyleBackColor = true;
            this.rdIT.CheckedChanged += new System.EventHandler(this.CheckChanged);
            // 
            // LanguageChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(495, 406);
            this.ControlBox = false;
            this.Controls.Add(this.tableLPscreen);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "LanguageChooser";
            this.Opacity = 0.9D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "standardForm/mainOffice2007Form";
            this.Text = "$Cambio Lingua";
            this.Load += new System.EventHandler(this.LanguageChooser_Load);
            this.Activated += new System.EventHandler(this.FormActivated);
            this.panel1.ResumeLayout(false);
            this.tableLPControllo.ResumeLayout(false);
            this.tableLPscreen.ResumeLayout(false);
            this.tableLPscreen.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }


}
