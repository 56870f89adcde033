namespace calravia.TiAxoluteOutdoor
{
    partial class ContactNumber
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactNumber));
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.uiButtonCancel = new Janus.Windows.EditControls.UIButton();
            this.uiButtonConfirm = new Janus.Windows.EditControls.UIButton();
            this.tableLayoutPanelCtrl = new System.Windows.Forms.TableLayoutPanel();
            this.uiGroupBox2 = new Janus.Windows.EditControls.UIGroupBox();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.tableLayoutPanelCtrl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).BeginInit();
            this.uiGroupBox2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(102)))), ((int)(((byte)(34)))));
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Enabled = false;
            this.splitter1.Location = new System.Drawing.Point(0, 178);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(492, 3);
            this.splitter1.TabIndex = 8;
            this.splitter1.TabStop = false;
            this.splitter1.Tag = "standardForm/splitter";
            // 
            // uiButtonCancel
            // 
            this.uiButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonCancel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonCancel.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonCancel.Icon")));
            this.uiButtonCancel.Location = new System.Drawing.Point(389, 12);
            this.uiButtonCancel.Name = "uiButtonCancel";
            this.uiButtonCancel.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            this.uiButtonCancel.Size = new System.Drawing.Size(100, 25);
            this.uiButtonCancel.TabIndex = 2;
            this.uiButtonCancel.Text = "$Annula";
            this.uiButtonCancel.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiButtonCancel.Click += new System.EventHandler(this.uiButtonCancel_Click);
            // 
            // uiButtonConfirm
            // 
            this.uiButtonConfirm.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.uiButtonConfirm.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiButtonConfirm.Icon = ((System.Drawing.Icon)(resources.GetObject("uiButtonConfirm.Icon")));
            this.uiButtonConfirm.Location = new System.Drawing.Point(283, 12);
            this.uiButtonConfirm.Name = "uiButtonConfirm";
            this.uiButtonConfirm.Office2007ColorScheme = Janus.Windows.UI.Office2007ColorScheme.Default;
            this.uiButtonConfirm.Size = new System.Drawing.Size(100, 25);
            this.uiButtonConfirm.TabIndex = 3;
            this.uiButtonConfirm.Text = "$Conferm";
            this.uiButtonConfirm.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiButtonConfirm.Click += new System.EventHandler(this.uiButtonConfirm_Click);
            // 
            // tableLayoutPanelCtrl
            // 
            this.tableLayoutPanelCtrl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanelCtrl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tableLayoutPanelCtrl.BackgroundImage")));
            this.tableLayoutPanelCtrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelCtrl.ColumnCount = 4;
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCtrl.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelCtrl.Controls.Add(this.uiButtonCancel, 3, 0);
            this.tableLayoutPanelCtrl.Controls.Add(this.uiButtonConfirm, 2, 0);
            this.tableLayoutPanelCtrl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanelCtrl.Location = new System.Drawing.Point(0, 181);
            this.tableLayoutPanelCtrl.Name = "tableLayoutPanelCtrl";
            this.tableLayoutPanelCtrl.RowCount = 1;
            this.tableLayoutPanelCtrl.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelCtrl.Size = new System.Drawing.Size(492, 50);
            this.tableLayoutPanelCtrl.TabIndex = 7;
            this.tableLayoutPanelCtrl.Tag = "standardForm/tableLayoutPanel";
            // 
            // uiGroupBox2
            // 
            this.uiGroupBox2.BackColor = System.Drawing.Color.Transparent;
            this.uiGroupBox2.Controls.Add(this.radioButton3);
            this.uiGroupBox2.Controls.Add(this.radioButton2);
            this.uiGroupBox2.Controls.Add(this.radioButton1);
            this.uiGroupBox2.Controls.Add(this.panel2);
            this.uiGroupBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uiGroupBox2.ForeColor = System.Drawing.SystemColors.Highlight;
            this.uiGroupBox2.Location = new System.Drawing.Point(12, 12);
            this.uiGroupBox2.Name = "uiGroupBox2";
            this.uiGroupBox2.Size = new System.Drawing.Size(470, 155);
            this.uiGroupBox2.TabIndex = 9;
            this.uiGroupBox2.Text = "$massima dei contatti";
            this.uiGroupBox2.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2007;
            // 
            // radioButton3
            // 
            this.radioButton3.Location = new System.Drawing.Point(6, 112);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(458, 22);
            this.radioButton3.TabIndex = 5;
            this.radioButton3.Text = "$2000 (saranno associabili almeno 630 immagini) ";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.Location = new System.Drawing.Point(6, 90);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(458, 22);
            this.radioButton2.TabIndex = 4;
            this.radioButton2.Text = "$5000 (saranno associabili almeno 560 immagini)";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(6, 68);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(458, 22);
            this.radioButton1.TabIndex = 3;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "$10000 (saranno associabili almeno 430 immagini) ";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.radioButton10000_KeyPress);
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel2.BackgroundImage")));
            this.panel2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Location = new System.Drawing.Point(6, 21);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(458, 37);
            this.panel2.TabIndex = 2;
            this.panel2.Tag = "standardForm/panelInfo";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.label4.Location = new System.Drawing.Point(-1, 0);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(5);
            this.label4.Size = new System.Drawing.Size(420, 35);
            this.label4.TabIndex = 1;
            this.label4.Text = "$insertContacts";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
            this.label5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
            this.label5.Location = new System.Drawing.Point(417, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 58);
            this.label5.TabIndex = 3;
            // 
            // ContactNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(492, 231);
            this.ControlBox = false;
            this.Controls.Add(this.uiGroupBox2);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.tableLayoutPanelCtrl);
            this.DoubleBuffered = true;
            this.EnableGlass = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ContactNumber";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "standardForm/mainOffice2007Form";
            this.Text = "ContactNumber";
            this.tableLayoutPanelCtrl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox2)).EndInit();
            this.uiGroupBox2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Splitter splitter1;
        private Janus.Windows.EditControls.UIButton uiButtonCancel;
        private Janus.Windows.EditControls.UIButton uiButtonConfirm;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelCtrl;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox2;
        private System.Windows.Forms.RadioButton radioButton3;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
    }
}
