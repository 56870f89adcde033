namespace calravia.AddressBook
{
    partial class MergeForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MergeForm));
            this.officeFormAdorner1 = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelTop = new System.Windows.Forms.Panel();
            this.lblMergeQuest = new System.Windows.Forms.Label();
            this.rbMerge = new Janus.Windows.EditControls.UIRadioButton();
            this.rbUp = new Janus.Windows.EditControls.UIRadioButton();
            this.rbApp = new Janus.Windows.EditControls.UIRadioButton();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnExit = new Janus.Windows.EditControls.UIButton();
            this.btnExecute = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // officeFormAdorner1
            // 
            this.officeFormAdorner1.Form = this;
            this.officeFormAdorner1.Office2007CustomColor = System.Drawing.Color.Empty;
            this.officeFormAdorner1.TitleBarFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelTop, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 68.0203F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31.9797F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(466, 156);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelTop.Controls.Add(this.lblMergeQuest);
            this.panelTop.Controls.Add(this.rbMerge);
            this.panelTop.Controls.Add(this.rbUp);
            this.panelTop.Controls.Add(this.rbApp);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTop.Location = new System.Drawing.Point(3, 3);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(460, 100);
            this.panelTop.TabIndex = 4;
            // 
            // lblMergeQuest
            // 
            this.lblMergeQuest.AutoSize = true;
            this.lblMergeQuest.Location = new System.Drawing.Point(9, 6);
            this.lblMergeQuest.Name = "lblMergeQuest";
            this.lblMergeQuest.Size = new System.Drawing.Size(385, 13);
            this.lblMergeQuest.TabIndex = 3;
            this.lblMergeQuest.Text = "Application db file and upload db file are either present: what do you want to do?";
            // 
            // rbMerge
            // 
            this.rbMerge.Location = new System.Drawing.Point(9, 78);
            this.rbMerge.Name = "rbMerge";
            this.rbMerge.Size = new System.Drawing.Size(331, 17);
            this.rbMerge.TabIndex = 2;
            this.rbMerge.Text = "merge application and db file";
            // 
            // rbUp
            // 
            this.rbUp.Location = new System.Drawing.Point(9, 55);
            this.rbUp.Name = "rbUp";
            this.rbUp.Size = new System.Drawing.Size(331, 17);
            this.rbUp.TabIndex = 1;
            this.rbUp.Text = "use upload db";
            // 
            // rbApp
            // 
            this.rbApp.Checked = true;
            this.rbApp.Location = new System.Drawing.Point(9, 32);
            this.rbApp.Name = "rbApp";
            this.rbApp.Size = new System.Drawing.Size(331, 17);
            this.rbApp.TabIndex = 0;
            this.rbApp.TabStop = true;
            this.rbApp.Text = "use application db";
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btnExit);
            this.panelBottom.Controls.Add(this.btnExecute);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(3, 109);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(460, 44);
            this.panelBottom.TabIndex = 3;
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(372, 16);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(79, 23);
            this.btnExit.TabIndex = 1;
            this.btnExit.Text = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btnExecute
            // 
            this.btnExecute.Location = new System.Drawing.Point(9, 16);
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.Size = new System.Drawing.Size(79, 23);
            this.btnExecute.TabIndex = 0;
            this.btnExecute.Text = "btnExecute";
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // MergeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(466, 156);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MergeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Merge - CalraVia AddressBook Manager";
            this.Load += new System.EventHandler(this.MergeForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Janus.Windows.Ribbon.OfficeFormAdorner officeFormAdorner1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Panel panelTop;
        private Janus.Windows.EditControls.UIRadioButton rbApp;
        private Janus.Windows.EditControls.UIRadioButton rbMerge;
        private Janus.Windows.EditControls.UIRadioButton rbUp;
        private Janus.Windows.EditControls.UIButton btnExecute;
        private System.Windows.Forms.Label lblMergeQuest;
        private Janus.Windows.EditControls.UIButton btnExit;
    }
}
