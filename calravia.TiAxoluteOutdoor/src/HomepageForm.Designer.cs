namespace calravia.TiAxoluteOutdoor
{
    partial class HomepageForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HomepageForm));
            this.labelRow1 = new System.Windows.Forms.Label();
            this.labelTemplateName = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelVideo = new System.Windows.Forms.Panel();
            this.labelNormalTextRow5 = new System.Windows.Forms.Label();
            this.labelNormalTextRow4 = new System.Windows.Forms.Label();
            this.labelNormalTextRow3 = new System.Windows.Forms.Label();
            this.labelNormalTextRow1 = new System.Windows.Forms.Label();
            this.labelNormalTextRow2 = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.labelBigText = new System.Windows.Forms.Label();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiButtonConfirm = new Janus.Windows.EditControls.UIButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.labelRow2 = new System.Windows.Forms.Label();
            this.uiComboBox1 = new Janus.Windows.EditControls.UIComboBox();
            this.textBoxBigText = new Janus.Windows.GridEX.EditControls.EditBox();
            this.textBoxNormalTextRow1 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.textBoxNormalTextRow2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.textBoxNormalTextRow3 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.textBoxNormalTextRow4 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.textBoxNormalTextRow5 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.uiButtonReset = new Janus.Windows.EditControls.UIButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupAddress = new Janus.Windows.EditControls.UIGroupBox();
            this.labelImgPath = new System.Windows.Forms.Label();
            this.labelImg = new System.Windows.Forms.Label();
            this.uiButtonBrowse = new Janus.Windows.EditControls.UIButton();
            this.panel1.SuspendLayout();
            this.panelVideo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupAddress)).BeginInit();
            this.groupAddress.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelRow1
            // 
            this.labelRow1.AutoSize = true;
            this.labelRow1.BackColor = System.Drawing.Color.Transparent;
            this.labelRow1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelRow1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelRow1.Location = new System.Drawing.Point(19, 63);
            this.labelRow1.Name = "labelRow1";
            this.labelRow1.Size = new System.Drawing.Size(102, 16);
            this.labelRow1.TabIndex = 6;
            this.labelRow1.Text = "$Testo grande";
            // 
            // labelTemplateName
            // 
            this.labelTemplateName.AutoSize = true;
            this.labelTemplateName.BackColor = System.Drawing.Color.Transparent;
            this.labelTemplateName.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelTemplateName.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelTemplateName.Location = new System.Drawing.Point(19, 14);
            this.labelTemplateName.Name = "labelTemplateName";
            this.labelTemplateName.Size = new System.Drawing.Size(141, 16);
            this.labelTemplateName.TabIndex = 12;
            this.labelTemplateName.Text = "$Template disponibili";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.panelVideo);
            this.panel1.Location = new System.Drawing.Point(136, 21);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(185, 194);
            this.panel1.TabIndex = 0;
            // 
            // panelVideo
            // 
            this.panelVideo.BackColor = System.Drawing.Color.Black;
            this.panelVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelVideo.Controls.Add(this.labelNormalTextRow5);
            this.panelVideo.Controls.Add(this.labelNormalTextRow4);
            this.panelVideo.Controls.Add(this.labelNormalTextRow3);
            this.panelVideo.Controls.Add(this.labelNormalTextRow1);
            this.panelVideo.Controls.Add(this.labelNormalTextRow2);
            this.panelVideo.Controls.Add(this.pictureBox);
            this.panelVideo.Controls.Add(this.labelBigText);
            this.panelVideo.ForeColor = System.Drawing.Color.Transparent;
            this.panelVideo.Location = new System.Drawing.Point(28, 15);
            this.panelVideo.Name = "panelVideo";
            this.panelVideo.Size = new System.Drawing.Size(127, 167);
            this.panelVideo.TabIndex = 17;
            this.panelVideo.Paint += new System.Windows.Forms.PaintEventHandler(this.panelVideo_Paint);
            // 
            // labelNormalTextRow5
            // 
            this.labelNormalTextRow5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNormalTextRow5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNormalTextRow5.ForeColor = System.Drawing.Color.White;
            this.labelNormalTextRow5.Location = new System.Drawing.Point(2, 139);
            this.labelNormalTextRow5.Name = "labelNormalTextRow5";
            this.labelNormalTextRow5.Size = new System.Drawing.Size(120, 23);
            this.labelNormalTextRow5.TabIndex = 7;
            this.labelNormalTextRow5.Text = "test";
            this.labelNormalTextRow5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNormalTextRow5.UseMnemonic = false;
            // 
            // labelNormalTextRow4
            // 
            this.labelNormalTextRow4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNormalTextRow4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNormalTextRow4.ForeColor = System.Drawing.Color.White;
            this.labelNormalTextRow4.Location = new System.Drawing.Point(2, 105);
            this.labelNormalTextRow4.Name = "labelNormalTextRow4";
            this.labelNormalTextRow4.Size = new System.Drawing.Size(120, 23);
            this.labelNormalTextRow4.TabIndex = 6;
            this.labelNormalTextRow4.Text = "test";
            this.labelNormalTextRow4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNormalTextRow4.UseMnemonic = false;
            this.labelNormalTextRow4.Click += new System.EventHandler(this.labelNormalTextRow4_Click);
            // 
            // labelNormalTextRow3
            // 
            this.labelNormalTextRow3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNormalTextRow3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNormalTextRow3.ForeColor = System.Drawing.Color.White;
            this.labelNormalTextRow3.Location = new System.Drawing.Point(2, 71);
            this.labelNormalTextRow3.Name = "labelNormalTextRow3";
            this.labelNormalTextRow3.Size = new System.Drawing.Size(120, 23);
            this.labelNormalTextRow3.TabIndex = 5;
            this.labelNormalTextRow3.Text = "test";
            this.labelNormalTextRow3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNormalTextRow3.UseMnemonic = false;
            this.labelNormalTextRow3.Click += new System.EventHandler(this.labelNormalTextRow3_Click);
            // 
            // labelNormalTextRow1
            // 
            this.labelNormalTextRow1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNormalTextRow1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNormalTextRow1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.labelNormalTextRow1.Location = new System.Drawing.Point(3, 4);
            this.labelNormalTextRow1.Name = "labelNormalTextRow1";
            this.labelNormalTextRow1.Size = new System.Drawing.Size(120, 23);
            this.labelNormalTextRow1.TabIndex = 10;
            this.labelNormalTextRow1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNormalTextRow1.UseMnemonic = false;
            // 
            // labelNormalTextRow2
            // 
            this.labelNormalTextRow2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNormalTextRow2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNormalTextRow2.ForeColor = System.Drawing.Color.White;
            this.labelNormalTextRow2.Location = new System.Drawing.Point(3, 38);
            this.labelNormalTextRow2.Name = "labelNormalTextRow2";
            this.labelNormalTextRow2.Size = new System.Drawing.Size(120, 23);
            this.labelNormalTextRow2.TabIndex = 9;
            this.labelNormalTextRow2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelNormalTextRow2.UseMnemonic = false;
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(3, 2);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(120, 66);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBox.TabIndex = 11;
            this.pictureBox.TabStop = false;
            // 
            // labelBigText
            // 
            this.labelBigText.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelBigText.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelBigText.ForeColor = System.Drawing.Color.White;
            this.labelBigText.Location = new System.Drawing.Point(2, 4);
            this.labelBigText.Margin = new System.Windows.Forms.Padding(0);
            this.labelBigText.Name = "labelBigText";
            this.labelBigText.Size = new System.Drawing.Size(120, 57);
            this.labelBigText.TabIndex = 8;
            this.labelBigText.Text = "ABC";
            this.labelBigText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(365, 12);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            this.uiButtonCancel.Size = new System.Drawing.Size(100, 25);
            this.uiButtonCancel.TabIndex = 0;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonConfirm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonConfirm.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonConfirm.Icon")));
            this.uiButtonConfirm.Location = new System.Drawing.Point(259, 12);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            this.uiButtonConfirm.Size = new System.Drawing.Size(100, 25);
            this.uiButtonConfirm.TabIndex = 1;
            this.uiButtonConfirm.Text = "$Conferm";
            this.uiButtonConfirm.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.uiButtonConfirm.Click += new System.EventHandler(this.uiButtonConfirm_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanel1.BackgroundImage")));
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.uiButtonCancel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.uiButtonConfirm, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 619);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(468, 50);
            this.tableLayoutPanel1.TabIndex = 23;
            this.tableLayoutPanel1.Tag = "standardForm/tableLayoutPanel";
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(255, 102, 34);
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 616);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(468, 3);
            this.splitter1.TabIndex = 24;
            this.splitter1.TabStop = false;
            this.splitter1.Tag = "standardForm/splitter";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.uiGroupBox1.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox1.Controls.Add(this.panel1);
            this.uiGroupBox1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBox1.ForeColor = System.Drawing.SystemColors.Highlight;
            this.uiGroupBox1.Location = new System.Drawing.Point(12, 332);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(446, 253);
            this.uiGroupBox1.TabIndex = 25;
            this.uiGroupBox1.Text = "$anteprima";
            this.uiGroupBox1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // labelRow2
            // 
            this.labelRow2.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelRow2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelRow2.Location = new System.Drawing.Point(19, 168);
            this.labelRow2.Name = "labelRow2";
            this.labelRow2.Size = new System.Drawing.Size(172, 25);
            this.labelRow2.TabIndex = 26;
            this.labelRow2.Text = "$testo normale";
            this.labelRow2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uiComboBox1
            // 
            this.uiComboBox1.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.uiComboBox1.Location = new System.Drawing.Point(22, 33);
            this.uiComboBox1.Name = "uiComboBox1";
            this.uiComboBox1.Size = new System.Drawing.Size(426, 20);
            this.uiComboBox1.TabIndex = 27;
            this.uiComboBox1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.uiComboBox1.SelectedIndexChanged += new System.EventHandler(this.uiComboBox1_SelectedIndexChanged);
            // 
            // textBoxBigText
            // 
            this.textBoxBigText.Location = new System.Drawing.Point(22, 82);
            this.textBoxBigText.MaxLength = 20;
            this.textBoxBigText.Name = "textBoxBigText";
            this.textBoxBigText.Size = new System.Drawing.Size(115, 20);
            this.textBoxBigText.TabIndex = 28;
            this.textBoxBigText.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxBigText.TextChanged += new System.EventHandler(this.textBoxRow1_TextChanged);
            // 
            // textBoxNormalTextRow1
            // 
            this.textBoxNormalTextRow1.Location = new System.Drawing.Point(22, 193);
            this.textBoxNormalTextRow1.MaxLength = 20;
            this.textBoxNormalTextRow1.Name = "textBoxNormalTextRow1";
            this.textBoxNormalTextRow1.Size = new System.Drawing.Size(154, 20);
            this.textBoxNormalTextRow1.TabIndex = 30;
            this.textBoxNormalTextRow1.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxNormalTextRow1.TextChanged += new System.EventHandler(this.textBoxNormalTextRow1_TextChanged);
            // 
            // textBoxNormalTextRow2
            // 
            this.textBoxNormalTextRow2.Location = new System.Drawing.Point(22, 219);
            this.textBoxNormalTextRow2.MaxLength = 20;
            this.textBoxNormalTextRow2.Name = "textBoxNormalTextRow2";
            this.textBoxNormalTextRow2.Size = new System.Drawing.Size(154, 20);
            this.textBoxNormalTextRow2.TabIndex = 31;
            this.textBoxNormalTextRow2.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxNormalTextRow2.TextChanged += new System.EventHandler(this.textBoxNormalTextRow2_TextChanged);
            // 
            // textBoxNormalTextRow3
            // 
            this.textBoxNormalTextRow3.Location = new System.Drawing.Point(22, 245);
            this.textBoxNormalTextRow3.MaxLength = 20;
            this.textBoxNormalTextRow3.Name = "textBoxNormalTextRow3";
            this.textBoxNormalTextRow3.Size = new System.Drawing.Size(154, 20);
            this.textBoxNormalTextRow3.TabIndex = 32;
            this.textBoxNormalTextRow3.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxNormalTextRow3.TextChanged += new System.EventHandler(this.textBoxNormalTextRow3_TextChanged);
            // 
            // textBoxNormalTextRow4
            // 
            this.textBoxNormalTextRow4.Location = new System.Drawing.Point(22, 271);
            this.textBoxNormalTextRow4.MaxLength = 20;
            this.textBoxNormalTextRow4.Name = "textBoxNormalTextRow4";
            this.textBoxNormalTextRow4.Size = new System.Drawing.Size(154, 20);
            this.textBoxNormalTextRow4.TabIndex = 33;
            this.textBoxNormalTextRow4.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxNormalTextRow4.TextChanged += new System.EventHandler(this.textBoxNormalTextRow4_TextChanged);
            // 
            // textBoxNormalTextRow5
            // 
            this.textBoxNormalTextRow5.Location = new System.Drawing.Point(22, 297);
            this.textBoxNormalTextRow5.MaxLength = 20;
            this.textBoxNormalTextRow5.Name = "textBoxNormalTextRow5";
            this.textBoxNormalTextRow5.Size = new System.Drawing.Size(154, 20);
            this.textBoxNormalTextRow5.TabIndex = 34;
            this.textBoxNormalTextRow5.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.textBoxNormalTextRow5.TextChanged += new System.EventHandler(this.textBoxNormalTextRow5_TextChanged);
            // 
            // uiButtonReset
            // 
            this.uiButtonReset.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonReset.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonReset.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonReset.Icon")));
            this.uiButtonReset.Location = new System.Drawing.Point(355, 312);
            this.uiButtonReset.Name = "uiButtonReset";
            this.uiButtonReset.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            this.uiButtonReset.Size = new System.Drawing.Size(93, 19);
            this.uiButtonReset.TabIndex = 2;
            this.uiButtonReset.Text = "$Default";
            this.uiButtonReset.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.uiButtonReset.Click += new System.EventHandler(this.uiButtonReset_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.groupAddress);
            this.panel2.Controls.Add(this.labelImg);
            this.panel2.Controls.Add(this.uiButtonBrowse);
            this.panel2.Location = new System.Drawing.Point(12, 108);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(446, 57);
            this.panel2.TabIndex = 35;
            // 
            // groupAddress
            // 
            this.groupAddress.Controls.Add(this.labelImgPath);
            this.groupAddress.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupAddress.ForeColor = System.Drawing.SystemColors.Highlight;
            this.groupAddress.Location = new System.Drawing.Point(10, 28);
            this.groupAddress.Name = "groupAddress";
            this.groupAddress.Size = new System.Drawing.Size(287, 26);
            this.groupAddress.TabIndex = 32;
            this.groupAddress.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // labelImgPath
            // 
            this.labelImgPath.Location = new System.Drawing.Point(6, 7);
            this.labelImgPath.Name = "labelImgPath";
            this.labelImgPath.Size = new System.Drawing.Size(255, 16);
            this.labelImgPath.TabIndex = 12;
            // 
            // labelImg
            // 
            this.labelImg.AutoSize = true;
            this.labelImg.BackColor = System.Drawing.Color.Transparent;
            this.labelImg.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
            this.labelImg.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelImg.Location = new System.Drawing.Point(7, 9);
            this.labelImg.Name = "labelImg";
            this.labelImg.Size = new System.Drawing.Size(78, 16);
            this.labelImg.TabIndex = 30;
            this.labelImg.Text = "$Immagine";
            // 
            // uiButtonBrowse
            // 
            this.uiButtonBrowse.Location = new System.Drawing.Point(303, 35);
            this.uiButtonBrowse.Name = "uiButtonBrowse";
            this.uiButtonBrowse.Size = new System.Drawing.Size(34, 19);
            this.uiButtonBrowse.TabIndex = 31;
            this.uiButtonBrowse.Text = "...";
            this.uiButtonBrowse.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.uiButtonBrowse.Click += new System.EventHandler(this.uiButtonBrowse_Click);
            // 
            // HomepageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(468, 669);
            this.ControlBox = false;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.textBoxNormalTextRow5);
            this.Controls.Add(this.uiButtonReset);
            this.Controls.Add(this.textBoxNormalTextRow4);
            this.Controls.Add(this.textBoxNormalTextRow3);
            this.Controls.Add(this.textBoxNormalTextRow2);
            this.Controls.Add(this.textBoxNormalTextRow1);
            this.Controls.Add(this.textBoxBigText);
            this.Controls.Add(this.uiComboBox1);
            this.Controls.Add(this.labelRow2);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.labelTemplateName);
            this.Controls.Add(this.labelRow1);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "HomepageForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "standardForm/mainOffice2007Form";
            this.Text = "$Editor Homepage";
            this.Load += new System.EventHandler(this.HomepageForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HomepageForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panelVideo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupAddress)).EndInit();
            this.groupAddress.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Label labelRow1;
        private System.Windows.Forms.Label labelTemplateName;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panelVideo;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Label labelNormalTextRow1;
        private System.Windows.Forms.Label labelNormalTextRow2;
        private System.Windows.Forms.Label labelBigText;
        private System.Windows.Forms.Label labelNormalTextRow5;
        private System.Windows.Forms.Label labelNormalTextRow4;
        private System.Windows.Forms.Label labelNormalTextRow3;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIButton uiButtonConfirm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Splitter splitter1;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private System.Windows.Forms.Label labelRow2;
        private Janus.Windows.EditControls.UIComboBox uiComboBox1;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxBigText;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxNormalTextRow1;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxNormalTextRow2;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxNormalTextRow3;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxNormalTextRow4;
        private Janus.Windows.GridEX.EditControls.EditBox textBoxNormalTextRow5;
        private Janus.Windows.EditControls.UIButton uiButtonReset;
        private System.Windows.Forms.Panel panel2;
        private Janus.Windows.EditControls.UIGroupBox groupAddress;
        private System.Windows.Forms.Label labelImgPath;
        private System.Windows.Forms.Label labelImg;
        private Janus.Windows.EditControls.UIButton uiButtonBrowse;
    }
}
