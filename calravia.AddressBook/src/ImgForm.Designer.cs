namespace calravia.AddressBook
{
    partial class ImgForm
    {
        private System.ComponentModel.IContainer components = null;
        private Janus.Windows.Ribbon.OfficeFormAdorner officeFormAdorner1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Janus.Windows.GridEX.GridEX gridExImg;
        private System.Windows.Forms.Panel panelBottom;
        private Janus.Windows.EditControls.UIButton btnLoad;
        private Janus.Windows.EditControls.UIButton btnSelect;
        private System.Windows.Forms.OpenFileDialog openFileImg;
        private System.Windows.Forms.ImageList imgLstApt;
        private Janus.Windows.EditControls.UIButton btnClose;
        private Janus.Windows.EditControls.UIButton btnDelete;
        private System.Windows.Forms.Label lblDeleted;
        private Janus.Windows.EditControls.UIButton btnDeselect;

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
            Janus.Windows.GridEX.GridEXLayout gridExImg_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImgForm));
            this.officeFormAdorner1 = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.gridExImg = new Janus.Windows.GridEX.GridEX();
            this.imgLstApt = new System.Windows.Forms.ImageList(this.components);
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btnDeselect = new Janus.Windows.EditControls.UIButton();
            this.lblDeleted = new System.Windows.Forms.Label();
            this.btnDelete = new Janus.Windows.EditControls.UIButton();
            this.btnClose = new Janus.Windows.EditControls.UIButton();
            this.btnLoad = new Janus.Windows.EditControls.UIButton();
            this.btnSelect = new Janus.Windows.EditControls.UIButton();
            this.openFileImg = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExImg)).BeginInit();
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
            this.tableLayoutPanel1.Controls.Add(this.gridExImg, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panelBottom, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(414, 499);
            this.tableLayoutPanel1.TabIndex = 7;
            // 
            // gridExImg
            // 
            this.gridExImg.AllowColumnDrag = false;
            this.gridExImg.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            gridExImg_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Key>IMG_TABLE</Key><AllowEdit>False</AllowEdit><AllowGroup>False</AllowGroup><GroupCondition /></RootTable></GridEXLayoutData>";
            this.gridExImg.DesignTimeLayout = gridExImg_DesignTimeLayout;
            this.gridExImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExImg.EnterKeyBehavior = Janus.Windows.GridEX.EnterKeyBehavior.None;
            this.gridExImg.GroupByBoxVisible = false;
            this.gridExImg.ImageList = this.imgLstApt;
            this.gridExImg.Location = new System.Drawing.Point(3, 3);
            this.gridExImg.Name = "gridExImg";
            this.gridExImg.Size = new System.Drawing.Size(408, 443);
            this.gridExImg.TabIndex = 2;
            this.gridExImg.DoubleClick += new System.EventHandler(this.gridExImg_DoubleClick);
            this.gridExImg.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridExImg_KeyUp);
            this.gridExImg.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridExImg_FormattingRow);
            // 
            // imgLstApt
            // 
            this.imgLstApt.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstApt.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstApt.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelBottom
            // 
            this.panelBottom.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelBottom.Controls.Add(this.btnDeselect);
            this.panelBottom.Controls.Add(this.lblDeleted);
            this.panelBottom.Controls.Add(this.btnDelete);
            this.panelBottom.Controls.Add(this.btnClose);
            this.panelBottom.Controls.Add(this.btnLoad);
            this.panelBottom.Controls.Add(this.btnSelect);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBottom.Location = new System.Drawing.Point(3, 452);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(408, 44);
            this.panelBottom.TabIndex = 3;
            // 
            // btnDeselect
            // 
            this.btnDeselect.Location = new System.Drawing.Point(249, 12);
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.Size = new System.Drawing.Size(75, 23);
            this.btnDeselect.TabIndex = 5;
            this.btnDeselect.Text = "$disassocia";
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // lblDeleted
            // 
            this.lblDeleted.AutoSize = true;
            this.lblDeleted.ForeColor = System.Drawing.Color.Red;
            this.lblDeleted.Location = new System.Drawing.Point(292, -3);
            this.lblDeleted.Name = "lblDeleted";
            this.lblDeleted.Size = new System.Drawing.Size(48, 13);
            this.lblDeleted.TabIndex = 4;
            this.lblDeleted.Text = "$deleted";
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(169, 12);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(329, 12);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnLoad
            // 
            this.btnLoad.Location = new System.Drawing.Point(89, 12);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 1;
            this.btnLoad.Text = "btnLoad";
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.Location = new System.Drawing.Point(9, 12);
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(75, 23);
            this.btnSelect.TabIndex = 0;
            this.btnSelect.Text = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // openFileImg
            // 
            this.openFileImg.Filter = "Image files (.png)|*.png";
            this.openFileImg.Title = "New file image";
            // 
            // ImgForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 499);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ImgForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Images - CalraVia AddressBook Manager";
            this.Load += new System.EventHandler(this.ImgForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.officeFormAdorner1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExImg)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
