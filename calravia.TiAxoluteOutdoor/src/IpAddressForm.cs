/*
 * Edits a dotted four-part address and returns the result through a shared holder object. The
 * constructors build the controls, set localized captions, hook the '.' key and apply the theme.
 * The caller then passes an IpAddress to SetValue, which splits its text into the four numeric
 * boxes. Every text change and the Shown event rerun CheckIP, whose range rules depend on the type
 * and decide whether Confirm is enabled. Confirm, by click or Enter, joins the boxes with dots
 * into that same object and closes, while Cancel closes without writing. SetValue has to be called
 * before Confirm, since Confirm writes through the object it stores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using calravia.TiAxoluteOutdoor.Utility;
using TiAxoluteOutdoor.Utility;

namespace calravia.TiAxoluteOutdoor
{
    /// <summary>
    /// Dialog that edits one dotted address in four numeric boxes. Confirm writes the result back
    /// into the IpAddress object passed to SetValue, so the caller reads the new value from that
    /// same object after the dialog closes.
    /// </summary>
    public class IpAddressForm : Office2007Form
    {
        /// <summary>
        /// Stays null until SetValue runs. It is the only route by which the edited value leaves
        /// the dialog.
        /// </summary>
        private IpAddress _ipAddress;
        /// <summary>
        /// Chooses the range rules in CheckIP. Only the three-argument constructor sets it, so a
        /// form built with the parameterless constructor keeps the default value.
        /// </summary>
        private readonly IPType _ipType;

        private IContainer components;
        private Splitter splitter1;
        private TableLayoutPanel tableLayoutPanelCtrl;
        private Janus.Windows.EditControls.UIGroupBox groupAddress;
        private Panel panelIPAddress;
        private Label labelIPAddress;
        private Label label5;
        private Label label4;
        private Label label6;
        private Panel panel1;
        private Label labelDescrAddress;
        private Label label3;
        public Janus.Windows.EditControls.UIButton uiButtonConfirm;
        protected Janus.Windows.EditControls.UIButton uiButton1;
        /// <summary>
        /// ipText1 holds the first part and ipText4 the last, matching their TabIndex 0–3 and their
        /// left-to-right positions.
        /// </summary>
        private Janus.Windows.GridEX.EditControls.MaskedEditBox ipText4;
        private Janus.Windows.GridEX.EditControls.MaskedEditBox ipText3;
        private Janus.Windows.GridEX.EditControls.MaskedEditBox ipText2;
        private Janus.Windows.GridEX.EditControls.MaskedEditBox ipText1;

        public IpAddressForm()
        {
            // Must come first, because InitCaptions and InitializeComponentInternal both use
            // controls that it creates.
            InitializeComponent();
            InitCaptions();
			InitializeComponentInternal();
            calravia.TiAxoluteOutdoor.Utility.GenericUtility.ThemeParser.ApplyTheme(this);
        }

        /// <summary>
        /// The label becomes the window title, the field label and the group caption. The subtype
        /// only chooses the description text, and the type only chooses the validation rules.
        /// </summary>
        public IpAddressForm(string label, IPType ipType, IPSubType ipSubType)
        {
            InitializeComponent();
            InitCaptions();
			InitializeComponentInternal();
            // These assignments come after InitCaptions, so they replace its default captions.
            // Swapping the order would bring the defaults back.
            Text = label;
            labelIPAddress.Text = label;
            groupAddress.Text = label;
            // An unlisted subtype leaves the description empty, replacing the caption set by
            // InitCaptions.
            var sub = string.Empty;
            switch (ipSubType)
            {
                case IPSubType.ip:
                    sub = GenericUtility.RM.GetString("ipAddressForm.ipAddressDesc");
                    break;
                case IPSubType.mask:
                    sub = GenericUtility.RM.GetString("ipAddressForm.subnetMaskDesc");
                    break;
                case IPSubType.router:
                    sub = GenericUtility.RM.GetString("ipAddressForm.routerAddrDesc");
                    break;
            }
            labelDescrAddress.Text = sub;
            // Set before any SetValue call, so the CheckIP runs raised by SetValue's text changes
            // already use this type.
            _ipType = ipType;
            GenericUtility.ThemeParser.ApplyTheme(this);
        }

        private void InitCaptions()
        {
            Text = GenericUtility.RM.GetString("ipAddress");
            labelDescrAddress.Text = GenericUtility.RM.GetString("labelDescrIPAddressText", GenericUtility.RM.GetString("ipAddress"));
            labelIPAddress.Text = GenericUtility.RM.GetString("ipAddress");
            groupAddress.Text = GenericUtility.RM.GetString("ipAddress");
            uiButtonConfirm.Text = GenericUtility.RM.GetString("confirm");
            uiButton1.Text = GenericUtility.RM.GetString("cancel");
        }
        
		/// <summary>
		/// All four boxes share one handler, so typing '.' in any of them acts like a field
		/// separator.
		/// </summary>
		private void InitializeComponentInternal()
        {
            ipText1.KeyPress += new KeyPressEventHandler(ipText_KeyPress);
            ipText2.KeyPress += new KeyPressEventHandler(ipText_KeyPress);
            ipText3.KeyPress += new KeyPressEventHandler(ipText_KeyPress);
            ipText4.KeyPress += new KeyPressEventHandler(ipText_KeyPress);
        }
        
        private void ipText_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '.')
            {
                // Typing '.' moves focus to the next box, and marking the key handled keeps the
                // dot out of the numeric box.
                SelectNextControl((Control)sender, true, true, true, true);
                e.Handled = true;
            }
        }

        /// <summary>
        /// The value must split into at least four parts on '.', otherwise indexing throws and the
        /// exception is passed to ManageException. The caller's object is kept first, so Confirm
        /// still writes the boxes into it.
        /// </summary>
        public void SetValue(IpAddress ipAddress)
        {
            try
            {
                _ipAddress = ipAddress;
                var addr = ipAddress.ip.Split('.');
                // Each assignment raises TextChanged, so CheckIP reruns once per box while the
                // boxes are still partly filled.
                ipText1.Text = addr[0];
                ipText2.Text = addr[1];
                ipText3.Text = addr[2];
                ipText4.Text = addr[3];
            }
            catch (Exception ex)
            {
                // Boxes assigned before the failure keep their new text. For "10.0" the first two
                // boxes change and the last two keep their earlier text.
                calravia.TiAxoluteOutdoor.Utility.GenericUtility.ManageException(ex, "[IpAddressForm][SetValue]");
            }
        }

        private void uiButtonConfirm_Click(object sender, EventArgs e)
        {
            _ipAddress.ip = ipText1.Text + "." + ipText2.Text + "." + ipText3.Text + "." + ipText4.Text;
            Close();
        }

        private void uiButton1_Click(object sender, EventArgs e)
        {
            // Writes nothing back, so the caller's object keeps its previous ip.
            Close();
        }

        /// <summary>
        /// Selecting the whole text means the next digits typed replace the part instead of being
        /// appended to it.
        /// </summary>
        private void ipText_Click(object sender, EventArgs e)
        {
            ((Janus.Windows.GridEX.EditControls.MaskedEditBox)sender).SelectAll();
        }

        private void IpAddressForm_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyPreview is set on the form, so Enter reaches this handler from any box. It
            // confirms only while CheckIP allows it.
            if ((e.KeyChar == '\r') && (uiButtonConfirm.Enabled))
            {
                // Null EventArgs is enough, since the click handler reads neither argument.
                uiButtonConfirm_Click(uiButtonConfirm, null);
            }
        }


        private void IpAddressForm_Shown(object sender, EventArgs e)
        {
            // Focus goes to the first part, so typing starts there.
            ipText1.Focus();
            // Confirm starts enabled or disabled to match the value loaded by SetValue, before any
            // text changes.
            uiButtonConfirm.Enabled = CheckIP();
        }

        private void ipText_TextChanged(object sender, EventArgs e)
        {
            uiButtonConfirm.Enabled = CheckIP();
        }

        /// <summary>
        /// A classic address needs a first part of 1–255 and a last part of 1–254, e.g. 0.x.x.x or
        /// x.x.x.255 is refused. A mask accepts 0–255 in every part. Any other type is always
        /// invalid, so Confirm stays disabled.
        /// </summary>
        private bool CheckIP()
        {
            switch (_ipType)
            {
                case IPType.classicIP:
                    if (!FormalChecks.CheckNumericValue(ipText1.Text, 1, 255)
                        || !FormalChecks.CheckNumericValue(ipText2.Text, 0, 255)
                        || !FormalChecks.CheckNumericValue(ipText3.Text, 0, 255)
                        || !FormalChecks.CheckNumericValue(ipText4.Text, 1, 254)
                        )
                    {
                        return false;
                    }
                    break;

                case IPType.mask:
                    if (!FormalChecks.CheckNumericValue(ipText1.Text, 0, 255)
                        || !FormalChecks.CheckNumericValue(ipText2.Text, 0, 255)
                        || !FormalChecks.CheckNumericValue(ipText3.Text, 0, 255)
                        || !FormalChecks.CheckNumericValue(ipText4.Text, 0, 255)
                        )
                    {
                        return false;
                    }
                    break;
                default:
                    return false;
            }
            return true;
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
        /// Each box's TextChanged handler is attached after its initial Text is set, so these
        /// defaults never run CheckIP. Confirm's enabled state is first computed by SetValue's text
        /// changes or by Shown. KeyPreview is set here for the form's Enter handling.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(IpAddressForm));
            splitter1 = new Splitter();
            tableLayoutPanelCtrl = new TableLayoutPanel();
            uiButtonConfirm = new Janus.Windows.EditControls.UIButton();
            uiButton1 = new Janus.Windows.EditControls.UIButton();
            groupAddress = new Janus.Windows.EditControls.UIGroupBox();
            panelIPAddress = new Panel();
            ipText4 = new Janus.Windows.GridEX.EditControls.MaskedEditBox();
            ipText3 = new Janus.Windows.GridEX.EditControls.MaskedEditBox();
            ipText2 = new Janus.Windows.GridEX.EditControls.MaskedEditBox();
            ipText1 = new Janus.Windows.GridEX.EditControls.MaskedEditBox();
            labelIPAddress = new Label();
            label5 = new Label();
            label4 = new Label();
            label6 = new Label();
            panel1 = new Panel();
            labelDescrAddress = new Label();
            label3 = new Label();
            tableLayoutPanelCtrl.SuspendLayout();
            ((ISupportInitialize)groupAddress).BeginInit();
            groupAddress.SuspendLayout();
            panelIPAddress.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // splitter1
            // 
            splitter1.BackColor = Color.FromArgb(255, 102, 34);
            splitter1.Dock = DockStyle.Bottom;
            splitter1.Enabled = false;
            splitter1.Location = new Point(0, 168);
            splitter1.Name = "splitter1";
            splitter1.Size = new Size(490, 3);
            splitter1.TabIndex = 10;
            splitter1.TabStop = false;
            splitter1.Tag = "standardForm/splitter";
            // 
            // tableLayoutPanelCtrl
            // 
            tableLayoutPanelCtrl.BackColor = Color.WhiteSmoke;
            tableLayoutPanelCtrl.BackgroundImage = (Image)resources.GetObject("tableLayoutPanelCtrl.BackgroundImage");
            tableLayoutPanelCtrl.BackgroundImageLayout = ImageLayout.Stretch;
            tableLayoutPanelCtrl.ColumnCount = 5;
            tableLayoutPanelCtrl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanelCtrl.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCtrl.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCtrl.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCtrl.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanelCtrl.Controls.Add(uiButtonConfirm, 1, 0);
            tableLayoutPanelCtrl.Controls.Add(uiButton1, 4, 0);
            tableLayoutPanelCtrl.Dock = DockStyle.Bottom;
            tableLayoutPanelCtrl.Location = new Point(0, 171);
            tableLayoutPanelCtrl.Name = "tableLayoutPanelCtrl";
            tableLayoutPanelCtrl.RowCount = 1;
            tableLayoutPanelCtrl.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanelCtrl.Size = new Size(490, 50);
            tableLayoutPanelCtrl.TabIndex = 9;
            tableLayoutPanelCtrl.Tag = "standardForm/tableLayoutPanel";
            // 
            // uiButtonConfirm
            // 
            uiButtonConfirm.Anchor = AnchorStyles.None;
            uiButtonConfirm.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            uiButtonConfirm.Icon = (Icon)resources.GetObject("uiButtonConfirm.Icon");
            uiButtonConfirm.Location = new Point(281, 12);
            uiButtonConfirm.Name = "uiButtonConfirm";
            uiButtonConfirm.Office2007ColorScheme = (Janus.Windows.UI.Office2007ColorScheme)2;
            uiButtonConfirm.Size = new Size(100, 25);
            uiButtonConfirm.TabIndex = 4;
            uiButtonConfirm.Text = "$Conferm";
            uiButtonConfirm.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            uiButtonConfirm.Click += new EventHandler(uiButtonConfirm_Click);
            // 
            // uiButton1
            // 
            uiButton1.Anchor = AnchorStyles.None;
            uiButton1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            uiButton1.Icon = (Icon)resources.GetObject("uiButton1.Icon");
            uiButton1.Location = new Point(387, 12);
            uiButton1.Name = "uiButton1";
            uiButton1.Office2007ColorScheme = (Janus.Windows.UI.Office2007ColorScheme)2;
            uiButton1.Size = new Size(100, 25);
            uiButton1.TabIndex = 5;
            uiButton1.Text = "$Annula";
            uiButton1.VisualStyle = (Janus.Windows.UI.VisualStyle)5;
            uiButton1.Click += new EventHandler(uiButton1_Click);
            // 
            // groupAddress
            // 
            groupAddress.BackColor = Color.Transparent;
            groupAddress.Controls.Add(panelIPAddress);
            groupAddress.Controls.Add(panel1);
            groupAddress.Font = new Font("Tahoma", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupAddress.ForeColor = SystemColors.Highlight;
            groupAddress.Location = new Point(12, 7);
            groupAddress.Name = "groupAddress";
            groupAddress.Size = new Size(470, 155);
            groupAddress.TabIndex = 22;
            groupAddress.Text = "$ip address";
            groupAddress.VisualStyle = (Janus.Windows.UI.Dock.PanelVisualStyle)2;
            // 
            // panelIPAddress
            // 
            panelIPAddress.Controls.Add(ipText4);
            panelIPAddress.Controls.Add(ipText3);
            panelIPAddress.Controls.Add(ipText2);
            panelIPAddress.Controls.Add(ipText1);
            panelIPAddress.Controls.Add(labelIPAddress);
            panelIPAddress.Controls.Add(label5);
            panelIPAddress.Controls.Add(label4);
            panelIPAddress.Controls.Add(label6);
            panelIPAddress.Location = new Point(6, 83);
            panelIPAddress.Name = "panelIPAddress";
            panelIPAddress.Size = new Size(458, 66);
            panelIPAddress.TabIndex = 12;
            // 
            // ipText4
            // 
            ipText4.Location = new Point(387, 16);
            ipText4.Name = "ipText4";
            ipText4.Numeric = true;
            ipText4.PromptChar = ' ';
            ipText4.Size = new Size(50, 22);
            ipText4.TabIndex = 3;
            ipText4.Text = "0 ";
            ipText4.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            ipText4.TextChanged += new EventHandler(ipText_TextChanged);
            ipText4.Click += new EventHandler(ipText_Click);
            // 
            // ipText3
            // 
            ipText3.Location = new Point(324, 16);
            ipText3.Name = "ipText3";
            ipText3.Numeric = true;
            ipText3.PromptChar = ' ';
            ipText3.Size = new Size(50, 22);
            ipText3.TabIndex = 2;
            ipText3.Text = "0 ";
            ipText3.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            ipText3.TextChanged += new EventHandler(ipText_TextChanged);
            ipText3.Click += new EventHandler(ipText_Click);
            // 
            // ipText2
            // 
            ipText2.Location = new Point(261, 16);
            ipText2.Name = "ipText2";
            ipText2.Numeric = true;
            ipText2.PromptChar = ' ';
            ipText2.Size = new Size(50, 22);
            ipText2.TabIndex = 1;
            ipText2.Text = "0 ";
            ipText2.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            ipText2.TextChanged += new EventHandler(ipText_TextChanged);
            ipText2.Click += new EventHandler(ipText_Click);
            // 
            // ipText1
            // 
            ipText1.Location = new Point(198, 16);
            ipText1.Name = "ipText1";
            ipText1.Numeric = true;
            ipText1.PromptChar = ' ';
            ipText1.Size = new Size(50, 22);
            ipText1.TabIndex = 0;
            ipText1.Text = "0 ";
            ipText1.TextAlignment = (Janus.Windows.GridEX.TextAlignment)1;
            ipText1.TextChanged += new EventHandler(ipText_TextChanged);
            ipText1.Click += new EventHandler(ipText_Click);
            // 
            // labelIPAddress
            // 
            labelIPAddress.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            labelIPAddress.Location = new Point(20, 16);
            labelIPAddress.Name = "labelIPAddress";
            labelIPAddress.Size = new Size(172, 25);
            labelIPAddress.TabIndex = 18;
            labelIPAddress.Text = "$Indirizzo IP";
            labelIPAddress.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label5.Location = new Point(248, 16);
            label5.Name = "label5";
            label5.Size = new Size(16, 23);
            label5.TabIndex = 16;
            label5.Text = ".";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label4.Location = new Point(311, 16);
            label4.Name = "label4";
            label4.Size = new Size(16, 23);
            label4.TabIndex = 15;
            label4.Text = ".";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new Font("Tahoma", 14.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label6.Location = new Point(373, 16);
            label6.Name = "label6";
            label6.Size = new Size(16, 23);
            label6.TabIndex = 17;
            label6.Text = ".";
            // 
            // panel1
            // 
            panel1.BackgroundImage = (Image)resources.GetObject("panel1.BackgroundImage");
            panel1.BackgroundImageLayout = ImageLayout.Stretch;
            panel1.BorderStyle = BorderStyle.FixedSingle;
            panel1.Controls.Add(labelDescrAddress);
            panel1.Controls.Add(label3);
            panel1.Location = new Point(6, 21);
            panel1.Name = "panel1";
            panel1.Size = new Size(458, 59);
            panel1.TabIndex = 2;
            panel1.Tag = "standardForm/panelInfo";
            // 
            // labelDescrAddress
            // 
            labelDescrAddress.BackColor = Color.Transparent;
            labelDescrAddress.ForeColor = Color.Black;
            labelDescrAddress.ImageAlign = ContentAlignment.TopRight;
            labelDescrAddress.Location = new Point(-1, 0);
            labelDescrAddress.Name = "labelDescrAddress";
            labelDescrAddress.Padding = new Padding(5);
            labelDescrAddress.Size = new Size(420, 58);
            labelDescrAddress.TabIndex = 1;
            labelDescrAddress.Text = "$Inserire l'indirizzo IP";
            // 
            // label3
            // 
            label3.BackColor = Color.Transparent;
            label3.ForeColor = Color.Black;
            label3.Image = (Image)resources.GetObject("label3.Image");
            label3.ImageAlign = ContentAlignment.TopRight;
            label3.Location = new Point(417, 0);
            label3.Name = "label3";
            label3.Size = new Size(40, 58);
            label3.TabIndex = 3;
            // 
            // IpAddressForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.WhiteSmoke;
            BackgroundImageLayout = ImageLayout.Center;
            ClientSize = new Size(490, 221);
            ControlBox = false;
            Controls.Add(groupAddress);
            Controls.Add(splitter1);
            Controls.Add(tableLayoutPanelCtrl);
            DoubleBuffered = true;
            EnableGlass = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            MaximizeBox = false;
            Name = "IpAddressForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Tag = "standardForm/mainOffice2007Form";
            Text = "IpAddressForm";
            Shown += new EventHandler(IpAddressForm_Shown);
            KeyPress += new KeyPressEventHandler(IpAddressForm_KeyPress);
            tableLayoutPanelCtrl.ResumeLayout(false);
            ((ISupportInitialize)groupAddress).EndInit();
            groupAddress.ResumeLayout(false);
            panelIPAddress.ResumeLayout(false);
            panelIPAddress.PerformLayout();
            panel1.ResumeLayout(false);
            ResumeLayout(false);
        }

    }

    /// <summary>
    /// Mutable holder, so the dialog can return its result through the caller's own instance.
    /// </summary>
    public class IpAddress
    {
        /// <summary>
        /// SetValue reads this field and Confirm overwrites it. The holder has no other state.
        /// </summary>
        public string ip;

        public IpAddress(string ip)
        {
            // Stored as given, without validation. SetValue later needs at least four
            // dot-separated parts.
            this.ip = ip;
        }
    }

}
