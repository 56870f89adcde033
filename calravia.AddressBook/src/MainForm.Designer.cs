namespace calravia.AddressBook
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            Janus.Windows.GridEX.GridEXLayout gridExImp_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            Janus.Windows.GridEX.GridEXLayout gridExApp_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.openFileImpZip = new System.Windows.Forms.OpenFileDialog();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.gridExImp = new Janus.Windows.GridEX.GridEX();
            this.imgLstApt = new System.Windows.Forms.ImageList(this.components);
            this.visualStyleManager1 = new Janus.Windows.Common.VisualStyleManager(this.components);
            this.panelMiddle = new System.Windows.Forms.Panel();
            this.btnExportXml = new Janus.Windows.EditControls.UIButton();
            this.btnLoadSel = new System.Windows.Forms.Button();
            this.gridExApp = new Janus.Windows.GridEX.GridEX();
            this.uiStatusBar1 = new Janus.Windows.UI.StatusBar.UIStatusBar();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.uiCommandBarMainMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.file1 = new Janus.Windows.UI.CommandBars.UICommand("addressbook");
            this.view1 = new Janus.Windows.UI.CommandBars.UICommand("view");
            this.uiCommandBarMain = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.new2 = new Janus.Windows.UI.CommandBars.UICommand("new");
            this.save1 = new Janus.Windows.UI.CommandBars.UICommand("save");
            this.import2 = new Janus.Windows.UI.CommandBars.UICommand("import");
            this.delete2 = new Janus.Windows.UI.CommandBars.UICommand("delete");
            this.deleteAll3 = new Janus.Windows.UI.CommandBars.UICommand("deleteAll");
            this.uiCommandBarViewManager = new Janus.Windows.UI.CommandBars.UICommandBar();
            this.setView13 = new Janus.Windows.UI.CommandBars.UICommand("setView1");
            this.setView23 = new Janus.Windows.UI.CommandBars.UICommand("setView2");
            this.setview32 = new Janus.Windows.UI.CommandBars.UICommand("setView3");
            this.setview42 = new Janus.Windows.UI.CommandBars.UICommand("setView4");
            this.newArchive = new Janus.Windows.UI.CommandBars.UICommand("new");
            this.save = new Janus.Windows.UI.CommandBars.UICommand("save");
            this.import = new Janus.Windows.UI.CommandBars.UICommand("import");
            this.delete = new Janus.Windows.UI.CommandBars.UICommand("delete");
            this.exit = new Janus.Windows.UI.CommandBars.UICommand("exit");
            this.file = new Janus.Windows.UI.CommandBars.UICommand("addressbook");
            this.new1 = new Janus.Windows.UI.CommandBars.UICommand("new");
            this.save2 = new Janus.Windows.UI.CommandBars.UICommand("save");
            this.import1 = new Janus.Windows.UI.CommandBars.UICommand("import");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.delete1 = new Janus.Windows.UI.CommandBars.UICommand("delete");
            this.deleteAll1 = new Janus.Windows.UI.CommandBars.UICommand("deleteAll");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.exit1 = new Janus.Windows.UI.CommandBars.UICommand("exit");
            this.view = new Janus.Windows.UI.CommandBars.UICommand("view");
            this.setView12 = new Janus.Windows.UI.CommandBars.UICommand("setView1");
            this.setView22 = new Janus.Windows.UI.CommandBars.UICommand("setView2");
            this.setview31 = new Janus.Windows.UI.CommandBars.UICommand("setView3");
            this.setview41 = new Janus.Windows.UI.CommandBars.UICommand("setView4");
            this.setView1 = new Janus.Windows.UI.CommandBars.UICommand("setView1");
            this.setView2 = new Janus.Windows.UI.CommandBars.UICommand("setView2");
            this.setview3 = new Janus.Windows.UI.CommandBars.UICommand("setView3");
            this.setview4 = new Janus.Windows.UI.CommandBars.UICommand("setView4");
            this.info = new Janus.Windows.UI.CommandBars.UICommand("info");
            this.changeview2 = new Janus.Windows.UI.CommandBars.UICommand("changeview");
            this.deleteAll2 = new Janus.Windows.UI.CommandBars.UICommand("deleteAll");
            this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.setView11 = new Janus.Windows.UI.CommandBars.UICommand("setView1");
            this.setView21 = new Janus.Windows.UI.CommandBars.UICommand("setView2");
            this.pctToSave = new System.Windows.Forms.PictureBox();
            this.lblWarningReachAddr = new System.Windows.Forms.Label();
            this.lblDeleteContacts = new System.Windows.Forms.Label();
            this.lnkUndoDel = new System.Windows.Forms.LinkLabel();
            this.lblWarningLoadItems = new System.Windows.Forms.Label();
            this.lnkUndoLoad = new System.Windows.Forms.LinkLabel();
            this.tTipSaveSel = new System.Windows.Forms.ToolTip(this.components);
            this.lnkUndoDelAll = new System.Windows.Forms.LinkLabel();
            this.lblDeleteAll = new System.Windows.Forms.Label();
            this.tTipSaveChanges = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExImp)).BeginInit();
            this.panelMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExApp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMainMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarViewManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
            this.TopRebar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctToSave)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileImpZip
            // 
            this.openFileImpZip.Filter = "Zip files (.zip)|*.zip";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.8611411F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 98.27773F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 0.8611411F));
            this.tableLayoutPanel1.Controls.Add(this.splitContainer1, 1, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 54);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.1433818F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 99.10387F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 0.7527544F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(920, 633);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.MidnightBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(10, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.gridExImp);
            this.splitContainer1.Panel1.Controls.Add(this.panelMiddle);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.gridExApp);
            this.splitContainer1.Size = new System.Drawing.Size(898, 621);
            this.splitContainer1.SplitterDistance = 316;
            this.splitContainer1.SplitterIncrement = 2;
            this.splitContainer1.SplitterWidth = 2;
            this.splitContainer1.TabIndex = 2;
            // 
            // gridExImp
            // 
            this.gridExImp.AllowColumnDrag = false;
            this.gridExImp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            gridExImp_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Key>VIEW_SYSTEM_ADDRESS</Key><Caption>VIEW_SYSTEM_ADDRESS</Caption><AllowGroup>False</AllowGroup><GroupCondition /></RootTable></GridEXLayoutData>";
            this.gridExImp.DesignTimeLayout = gridExImp_DesignTimeLayout;
            this.gridExImp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.gridExImp.Hierarchical = true;
            this.gridExImp.ImageList = this.imgLstApt;
            this.gridExImp.Location = new System.Drawing.Point(0, 0);
            this.gridExImp.Name = "gridExImp";
            this.gridExImp.Size = new System.Drawing.Size(898, 269);
            this.gridExImp.TabIndex = 0;
            this.gridExImp.VisualStyleManager = this.visualStyleManager1;
            this.gridExImp.EditingCell += new Janus.Windows.GridEX.EditingCellEventHandler(this.gridEXImp_EditingCell);
            this.gridExImp.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridExImp_CellValueChanged);
            this.gridExImp.DraggingGroup += new Janus.Windows.GridEX.GroupActionCancelEventHandler(this.gridExImp_DraggingGroup);
            this.gridExImp.SelectionChanged += new System.EventHandler(this.gridExImp_SelectionChanged);
            this.gridExImp.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridExImp_FormattingRow);
            // 
            // imgLstApt
            // 
            this.imgLstApt.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
            this.imgLstApt.ImageSize = new System.Drawing.Size(16, 16);
            this.imgLstApt.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelMiddle
            // 
            this.panelMiddle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panelMiddle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelMiddle.Controls.Add(this.btnExportXml);
            this.panelMiddle.Controls.Add(this.btnLoadSel);
            this.panelMiddle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelMiddle.Location = new System.Drawing.Point(0, 266);
            this.panelMiddle.Name = "panelMiddle";
            this.panelMiddle.Size = new System.Drawing.Size(898, 50);
            this.panelMiddle.TabIndex = 2;
            // 
            // btnExportXml
            // 
            this.btnExportXml.Location = new System.Drawing.Point(490, 13);
            this.btnExportXml.Name = "btnExportXml";
            this.btnExportXml.Size = new System.Drawing.Size(75, 23);
            this.btnExportXml.TabIndex = 1;
            this.btnExportXml.Text = "Export XML";
            this.btnExportXml.Visible = false;
            // 
            // btnLoadSel
            // 
            this.btnLoadSel.AutoSize = true;
            this.btnLoadSel.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadSel.Image")));
            this.btnLoadSel.Location = new System.Drawing.Point(416, 3);
            this.btnLoadSel.Name = "btnLoadSel";
            this.btnLoadSel.Size = new System.Drawing.Size(42, 42);
            this.btnLoadSel.TabIndex = 0;
            this.btnLoadSel.UseVisualStyleBackColor = true;
            this.btnLoadSel.Click += new System.EventHandler(this.btnSaveSel_Click);
            // 
            // gridExApp
            // 
            this.gridExApp.AllowColumnDrag = false;
            gridExApp_DesignTimeLayout.LayoutString = "<GridEXLayoutData><RootTable><Key>VIEW_SYSTEM_ADDRESS</Key><Caption>VIEW_SYSTEM_ADDRESS</Caption><AllowGroup>False</AllowGroup><GroupCondition /></RootTable></GridEXLayoutData>";
            this.gridExApp.DesignTimeLayout = gridExApp_DesignTimeLayout;
            this.gridExApp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridExApp.ImageList = this.imgLstApt;
            this.gridExApp.Location = new System.Drawing.Point(0, 0);
            this.gridExApp.Name = "gridExApp";
            this.gridExApp.Size = new System.Drawing.Size(898, 303);
            this.gridExApp.TabIndex = 1;
            this.gridExApp.VisualStyleManager = this.visualStyleManager1;
            this.gridExApp.EditingCell += new Janus.Windows.GridEX.EditingCellEventHandler(this.gridExApp_EditingCell);
            this.gridExApp.CellValueChanged += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridExApp_CellValueChanged);
            this.gridExApp.DraggingGroup += new Janus.Windows.GridEX.GroupActionCancelEventHandler(this.gridExApp_DraggingGroup);
            this.gridExApp.RowCheckStateChanged += new Janus.Windows.GridEX.RowCheckStateChangeEventHandler(this.gridExApp_RowCheckStateChanged);
            this.gridExApp.SelectionChanged += new System.EventHandler(this.gridExApp_SelectionChanged);
            this.gridExApp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridExApp_MouseMove);
            this.gridExApp.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridExApp_FormattingRow);
            this.gridExApp.Click += new System.EventHandler(this.gridExApp_Click);
            // 
            // uiStatusBar1
            // 
            this.uiStatusBar1.Location = new System.Drawing.Point(0, 687);
            this.uiStatusBar1.Name = "uiStatusBar1";
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "progbar";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            uiStatusBarPanel1.ProgressBarValue = 0;
            this.uiStatusBar1.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.uiStatusBar1.Size = new System.Drawing.Size(920, 23);
            this.uiStatusBar1.TabIndex = 3;
            this.uiStatusBar1.Tag = "standardForm/uiStatusBar";
            this.uiStatusBar1.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiStatusBar1.VisualStyleManager = this.visualStyleManager1;
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar1;
            this.uiCommandManager1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBarMainMenu,
            this.uiCommandBarMain,
            this.uiCommandBarViewManager});
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.newArchive,
            this.save,
            this.import,
            this.delete,
            this.exit,
            this.file,
            this.view,
            this.setView1,
            this.setView2,
            this.setview3,
            this.setview4,
            this.info,
            this.changeview2,
            this.deleteAll2});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.Id = new System.Guid("1a618783-b8fd-49f7-a762-e4e27da7fa8a");
            this.uiCommandManager1.LeftRebar = this.LeftRebar1;
            this.uiCommandManager1.RightRebar = this.RightRebar1;
            this.uiCommandManager1.Tag = null;
            this.uiCommandManager1.TopRebar = this.TopRebar1;
            // 
            // BottomRebar1
            // 
            this.BottomRebar1.CommandManager = this.uiCommandManager1;
            this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar1.Location = new System.Drawing.Point(0, 689);
            this.BottomRebar1.Name = "BottomRebar1";
            this.BottomRebar1.Size = new System.Drawing.Size(928, 0);
            // 
            // uiCommandBarMainMenu
            // 
            this.uiCommandBarMainMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.Menu;
            this.uiCommandBarMainMenu.CommandManager = this.uiCommandManager1;
            this.uiCommandBarMainMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.file1,
            this.view1});
            this.uiCommandBarMainMenu.Key = "CommandBarMainMenu";
            this.uiCommandBarMainMenu.Location = new System.Drawing.Point(0, 0);
            this.uiCommandBarMainMenu.Name = "uiCommandBarMainMenu";
            this.uiCommandBarMainMenu.RowIndex = 0;
            this.uiCommandBarMainMenu.Size = new System.Drawing.Size(920, 26);
            this.uiCommandBarMainMenu.Tag = "standardForm/uiCommandBar";
            this.uiCommandBarMainMenu.Text = "CommandBarMainMenu";
            this.uiCommandBarMainMenu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCommandBarMainMenu.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandBarMainMenu_CommandClick);
            // 
            // file1
            // 
            this.file1.Key = "addressbook";
            this.file1.Name = "file1";
            // 
            // view1
            // 
            this.view1.Key = "view";
            this.view1.Name = "view1";
            // 
            // uiCommandBarMain
            // 
            this.uiCommandBarMain.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarMain.CommandManager = this.uiCommandManager1;
            this.uiCommandBarMain.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.new2,
            this.save1,
            this.import2,
            this.delete2,
            this.deleteAll3});
            this.uiCommandBarMain.Key = "CommandBarToolbar";
            this.uiCommandBarMain.Location = new System.Drawing.Point(0, 26);
            this.uiCommandBarMain.LockCommandBar = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarMain.Name = "uiCommandBarMain";
            this.uiCommandBarMain.RowIndex = 1;
            this.uiCommandBarMain.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarMain.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarMain.Size = new System.Drawing.Size(294, 28);
            this.uiCommandBarMain.Tag = "standardForm/uiCommandBar";
            this.uiCommandBarMain.Text = "CommandBarToolbar";
            this.uiCommandBarMain.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCommandBarMain.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandBarMain_CommandClick);
            // 
            // new2
            // 
            this.new2.Key = "new";
            this.new2.Name = "new2";
            this.new2.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // save1
            // 
            this.save1.Key = "save";
            this.save1.Name = "save1";
            // 
            // import2
            // 
            this.import2.Key = "import";
            this.import2.Name = "import2";
            // 
            // delete2
            // 
            this.delete2.Key = "delete";
            this.delete2.Name = "delete2";
            // 
            // deleteAll3
            // 
            this.deleteAll3.Key = "deleteAll";
            this.deleteAll3.Name = "deleteAll3";
            // 
            // uiCommandBarViewManager
            // 
            this.uiCommandBarViewManager.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarViewManager.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarViewManager.AllowDrop = true;
            this.uiCommandBarViewManager.CommandManager = this.uiCommandManager1;
            this.uiCommandBarViewManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.setView13,
            this.setView23,
            this.setview32,
            this.setview42});
            this.uiCommandBarViewManager.FloatingLocation = new System.Drawing.Point(461, 189);
            this.uiCommandBarViewManager.FloatingSize = new System.Drawing.Size(63, 88);
            this.uiCommandBarViewManager.Key = "CommandBarViewManager";
            this.uiCommandBarViewManager.Location = new System.Drawing.Point(294, 26);
            this.uiCommandBarViewManager.LockCommandBar = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarViewManager.Name = "uiCommandBarViewManager";
            this.uiCommandBarViewManager.RowIndex = 1;
            this.uiCommandBarViewManager.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarViewManager.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this.uiCommandBarViewManager.Size = new System.Drawing.Size(341, 28);
            this.uiCommandBarViewManager.Tag = "standardForm/uiCommandBar";
            this.uiCommandBarViewManager.Text = "CommandBarViewManager";
            this.uiCommandBarViewManager.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.uiCommandBarViewManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this.uiCommandBarViewManager_CommandClick);
            // 
            // setView13
            // 
            this.setView13.Key = "setView1";
            this.setView13.Name = "setView13";
            // 
            // setView23
            // 
            this.setView23.Key = "setView2";
            this.setView23.Name = "setView23";
            // 
            // setview32
            // 
            this.setview32.Key = "setView3";
            this.setview32.Name = "setview32";
            // 
            // setview42
            // 
            this.setview42.Key = "setView4";
            this.setview42.Name = "setview42";
            // 
            // newArchive
            // 
            this.newArchive.Image = ((System.Drawing.Image)(resources.GetObject("newArchive.Image")));
            this.newArchive.Key = "new";
            this.newArchive.Name = "newArchive";
            this.newArchive.Text = "$new";
            // 
            // save
            // 
            this.save.Image = ((System.Drawing.Image)(resources.GetObject("save.Image")));
            this.save.Key = "save";
            this.save.Name = "save";
            this.save.Text = "$save";
            // 
            // import
            // 
            this.import.Image = ((System.Drawing.Image)(resources.GetObject("import.Image")));
            this.import.Key = "import";
            this.import.Name = "import";
            this.import.Text = "$import";
            // 
            // delete
            // 
            this.delete.Image = ((System.Drawing.Image)(resources.GetObject("delete.Image")));
            this.delete.Key = "delete";
            this.delete.Name = "delete";
            this.delete.Text = "$delete";
            // 
            // exit
            // 
            this.exit.Image = ((System.Drawing.Image)(resources.GetObject("exit.Image")));
            this.exit.Key = "exit";
            this.exit.Name = "exit";
            this.exit.Text = "$exit";
            // 
            // file
            // 
            this.file.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.new1,
            this.save2,
            this.import1,
            this.Separator1,
            this.delete1,
            this.deleteAll1,
            this.Separator2,
            this.exit1});
            this.file.Key = "addressbook";
            this.file.Name = "file";
            this.file.Text = "$addressbook";
            // 
            // new1
            // 
            this.new1.Key = "new";
            this.new1.Name = "new1";
            this.new1.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // save2
            // 
            this.save2.Key = "save";
            this.save2.Name = "save2";
            // 
            // import1
            // 
            this.import1.Key = "import";
            this.import1.Name = "import1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // delete1
            // 
            this.delete1.Key = "delete";
            this.delete1.Name = "delete1";
            // 
            // deleteAll1
            // 
            this.deleteAll1.Key = "deleteAll";
            this.deleteAll1.Name = "deleteAll1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // exit1
            // 
            this.exit1.Key = "exit";
            this.exit1.Name = "exit1";
            // 
            // view
            // 
            this.view.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.setView12,
            this.setView22,
            this.setview31,
            this.setview41});
            this.view.Key = "view";
            this.view.Name = "view";
            this.view.Text = "$view";
            // 
            // setView12
            // 
            this.setView12.Key = "setView1";
            this.setView12.Name = "setView12";
            // 
            // setView22
            // 
            this.setView22.Key = "setView2";
            this.setView22.Name = "setView22";
            // 
            // setview31
            // 
            this.setview31.Key = "setView3";
            this.setview31.Name = "setview31";
            // 
            // setview41
            // 
            this.setview41.Key = "setView4";
            this.setview41.Name = "setview41";
            // 
            // setView1
            // 
            this.setView1.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this.setView1.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this.setView1.CommandType = Janus.Windows.UI.CommandBars.CommandType.ToggleButton;
            this.setView1.Image = ((System.Drawing.Image)(resources.GetObject("setView1.Image")));
            this.setView1.IsEditableControl = Janus.Windows.UI.InheritableBoolean.False;
            this.setView1.Key = "setView1";
            this.setView1.Name = "setView1";
            this.setView1.Text = "$setview1";
            // 
            // setView2
            // 
            this.setView2.Checked = Janus.Windows.UI.InheritableBoolean.True;
            this.setView2.CommandType = Janus.Windows.UI.CommandBars.CommandType.ToggleButton;
            this.setView2.Image = ((System.Drawing.Image)(resources.GetObject("setView2.Image")));
            this.setView2.Key = "setView2";
            this.setView2.Name = "setView2";
            this.setView2.Text = "$setView2";
            // 
            // setview3
            // 
            this.setview3.Checked = Janus.Windows.UI.InheritableBoolean.True;
            this.setview3.CommandType = Janus.Windows.UI.CommandBars.CommandType.ToggleButton;
            this.setview3.Image = ((System.Drawing.Image)(resources.GetObject("setview3.Image")));
            this.setview3.Key = "setView3";
            this.setview3.Name = "setview3";
            this.setview3.Text = "$setView3";
            // 
            // setview4
            // 
            this.setview4.Checked = Janus.Windows.UI.InheritableBoolean.False;
            this.setview4.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this.setview4.CommandType = Janus.Windows.UI.CommandBars.CommandType.ToggleButton;
            this.setview4.Image = ((System.Drawing.Image)(resources.GetObject("setview4.Image")));
            this.setview4.Key = "setView4";
            this.setview4.Name = "setview4";
            this.setview4.Text = "$setView4";
            // 
            // info
            // 
            this.info.Key = "info";
            this.info.Name = "info";
            this.info.Text = "$info";
            // 
            // changeview2
            // 
            this.changeview2.CommandType = Janus.Windows.UI.CommandBars.CommandType.ComboBoxCommand;
            this.changeview2.IsEditableControl = Janus.Windows.UI.InheritableBoolean.True;
            this.changeview2.Key = "changeview";
            this.changeview2.Name = "changeview2";
            this.changeview2.Text = "$changeview";
            // 
            // deleteAll2
            // 
            this.deleteAll2.Image = ((System.Drawing.Image)(resources.GetObject("deleteAll2.Image")));
            this.deleteAll2.Key = "deleteAll";
            this.deleteAll2.Name = "deleteAll2";
            this.deleteAll2.Text = "$Delete all";
            // 
            // LeftRebar1
            // 
            this.LeftRebar1.CommandManager = this.uiCommandManager1;
            this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar1.Location = new System.Drawing.Point(0, 54);
            this.LeftRebar1.Name = "LeftRebar1";
            this.LeftRebar1.Size = new System.Drawing.Size(0, 658);
            // 
            // RightRebar1
            // 
            this.RightRebar1.CommandManager = this.uiCommandManager1;
            this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar1.Location = new System.Drawing.Point(928, 54);
            this.RightRebar1.Name = "RightRebar1";
            this.RightRebar1.Size = new System.Drawing.Size(0, 658);
            // 
            // TopRebar1
            // 
            this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
            this.uiCommandBarMainMenu,
            this.uiCommandBarMain,
            this.uiCommandBarViewManager});
            this.TopRebar1.CommandManager = this.uiCommandManager1;
            this.TopRebar1.Controls.Add(this.uiCommandBarMainMenu);
            this.TopRebar1.Controls.Add(this.uiCommandBarMain);
            this.TopRebar1.Controls.Add(this.uiCommandBarViewManager);
            this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar1.Location = new System.Drawing.Point(0, 0);
            this.TopRebar1.Name = "TopRebar1";
            this.TopRebar1.Size = new System.Drawing.Size(920, 54);
            this.TopRebar1.Tag = "standardForm/uiRebar";
            // 
            // setView11
            // 
            this.setView11.Key = "setView1";
            this.setView11.Name = "setView11";
            // 
            // setView21
            // 
            this.setView21.Key = "setView2";
            this.setView21.Name = "setView21";
            // 
            // pctToSave
            // 
            this.pctToSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pctToSave.Image = global::calravia.AddressBook.Properties.Resources.disk_blue_warning;
            this.pctToSave.Location = new System.Drawing.Point(120, 692);
            this.pctToSave.Name = "pctToSave";
            this.pctToSave.Size = new System.Drawing.Size(16, 16);
            this.pctToSave.TabIndex = 7;
            this.pctToSave.TabStop = false;
            this.pctToSave.Visible = false;
            // 
            // lblWarningReachAddr
            // 
            this.lblWarningReachAddr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblWarningReachAddr.AutoSize = true;
            this.lblWarningReachAddr.ForeColor = System.Drawing.Color.Red;
            this.lblWarningReachAddr.Location = new System.Drawing.Point(162, 694);
            this.lblWarningReachAddr.Name = "lblWarningReachAddr";
            this.lblWarningReachAddr.Size = new System.Drawing.Size(153, 13);
            this.lblWarningReachAddr.TabIndex = 8;
            this.lblWarningReachAddr.Text = "label system address over limits";
            this.lblWarningReachAddr.Visible = false;
            // 
            // lblDeleteContacts
            // 
            this.lblDeleteContacts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeleteContacts.AutoSize = true;
            this.lblDeleteContacts.ForeColor = System.Drawing.Color.Red;
            this.lblDeleteContacts.Location = new System.Drawing.Point(587, 695);
            this.lblDeleteContacts.Name = "lblDeleteContacts";
            this.lblDeleteContacts.Size = new System.Drawing.Size(81, 13);
            this.lblDeleteContacts.TabIndex = 9;
            this.lblDeleteContacts.Text = "label cancel del";
            this.lblDeleteContacts.Visible = false;
            // 
            // lnkUndoDel
            // 
            this.lnkUndoDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkUndoDel.AutoSize = true;
            this.lnkUndoDel.Location = new System.Drawing.Point(777, 694);
            this.lnkUndoDel.Name = "lnkUndoDel";
            this.lnkUndoDel.Size = new System.Drawing.Size(78, 13);
            this.lnkUndoDel.TabIndex = 10;
            this.lnkUndoDel.TabStop = true;
            this.lnkUndoDel.Text = "lnkUndoDelete";
            this.lnkUndoDel.Visible = false;
            this.lnkUndoDel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUndo_LinkClicked);
            // 
            // lblWarningLoadItems
            // 
            this.lblWarningLoadItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblWarningLoadItems.AutoSize = true;
            this.lblWarningLoadItems.ForeColor = System.Drawing.Color.Red;
            this.lblWarningLoadItems.Location = new System.Drawing.Point(587, 694);
            this.lblWarningLoadItems.Name = "lblWarningLoadItems";
            this.lblWarningLoadItems.Size = new System.Drawing.Size(87, 13);
            this.lblWarningLoadItems.TabIndex = 11;
            this.lblWarningLoadItems.Text = "label cancel load";
            this.lblWarningLoadItems.Visible = false;
            // 
            // lnkUndoLoad
            // 
            this.lnkUndoLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkUndoLoad.AutoSize = true;
            this.lnkUndoLoad.Location = new System.Drawing.Point(777, 694);
            this.lnkUndoLoad.Name = "lnkUndoLoad";
            this.lnkUndoLoad.Size = new System.Drawing.Size(71, 13);
            this.lnkUndoLoad.TabIndex = 12;
            this.lnkUndoLoad.TabStop = true;
            this.lnkUndoLoad.Text = "lnkUndoLoad";
            this.lnkUndoLoad.Visible = false;
            this.lnkUndoLoad.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUndoLoad_LinkClicked);
            // 
            // tTipSaveSel
            // 
            this.tTipSaveSel.AutoPopDelay = 5000;
            this.tTipSaveSel.InitialDelay = 200;
            this.tTipSaveSel.ReshowDelay = 100;
            // 
            // lnkUndoDelAll
            // 
            this.lnkUndoDelAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lnkUndoDelAll.AutoSize = true;
            this.lnkUndoDelAll.Location = new System.Drawing.Point(777, 694);
            this.lnkUndoDelAll.Name = "lnkUndoDelAll";
            this.lnkUndoDelAll.Size = new System.Drawing.Size(74, 13);
            this.lnkUndoDelAll.TabIndex = 13;
            this.lnkUndoDelAll.TabStop = true;
            this.lnkUndoDelAll.Text = "lnkUndoDelAll";
            this.lnkUndoDelAll.Visible = false;
            this.lnkUndoDelAll.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUndoDelAll_LinkClicked);
            // 
            // lblDeleteAll
            // 
            this.lblDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDeleteAll.AutoSize = true;
            this.lblDeleteAll.ForeColor = System.Drawing.Color.Red;
            this.lblDeleteAll.Location = new System.Drawing.Point(587, 694);
            this.lblDeleteAll.Name = "lblDeleteAll";
            this.lblDeleteAll.Size = new System.Drawing.Size(94, 13);
            this.lblDeleteAll.TabIndex = 14;
            this.lblDeleteAll.Text = "label cancel del all";
            this.lblDeleteAll.Visible = false;
            // 
            // tTipSaveChanges
            // 
            this.tTipSaveChanges.AutoPopDelay = 5000;
            this.tTipSaveChanges.InitialDelay = 200;
            this.tTipSaveChanges.ReshowDelay = 100;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(920, 710);
            this.Controls.Add(this.lblDeleteAll);
            this.Controls.Add(this.lnkUndoDelAll);
            this.Controls.Add(this.lnkUndoLoad);
            this.Controls.Add(this.lblWarningLoadItems);
            this.Controls.Add(this.lnkUndoDel);
            this.Controls.Add(this.lblDeleteContacts);
            this.Controls.Add(this.lblWarningReachAddr);
            this.Controls.Add(this.pctToSave);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.uiStatusBar1);
            this.Controls.Add(this.TopRebar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CalraVia AddressBook Manager";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridExImp)).EndInit();
            this.panelMiddle.ResumeLayout(false);
            this.panelMiddle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridExApp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMainMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandBarViewManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
            this.TopRebar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pctToSave)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openFileImpZip;
        private Janus.Windows.Ribbon.OfficeFormAdorner officeFormAdorner1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Janus.Windows.GridEX.GridEX gridExApp;
        private Janus.Windows.GridEX.GridEX gridExImp;
        private Janus.Windows.UI.StatusBar.UIStatusBar uiStatusBar1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar1;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBarMainMenu;
        private Janus.Windows.UI.CommandBars.UICommand newArchive;
        private Janus.Windows.UI.CommandBars.UICommand import;
        private Janus.Windows.UI.CommandBars.UICommand exit;
        private Janus.Windows.UI.CommandBars.UICommand setView1;
        private Janus.Windows.UI.CommandBars.UICommand setView2;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar1;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar1;
        private Janus.Windows.UI.CommandBars.UICommand file1;
        private Janus.Windows.UI.CommandBars.UICommand file;
        private Janus.Windows.UI.CommandBars.UICommand new1;
        private Janus.Windows.UI.CommandBars.UICommand import1;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand exit1;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBarMain;
        private Janus.Windows.UI.CommandBars.UICommand new2;
        private Janus.Windows.UI.CommandBars.UICommand import2;
        private Janus.Windows.UI.CommandBars.UICommand view;
        private Janus.Windows.UI.CommandBars.UICommand setView12;
        private Janus.Windows.UI.CommandBars.UICommand setView22;
        private Janus.Windows.UI.CommandBars.UICommand setview31;
        private Janus.Windows.UI.CommandBars.UICommand setview41;
        private Janus.Windows.UI.CommandBars.UICommand setview3;
        private Janus.Windows.UI.CommandBars.UICommand setview4;
        private Janus.Windows.UI.CommandBars.UICommand view1;
        private Janus.Windows.UI.CommandBars.UICommand setView11;
        private Janus.Windows.UI.CommandBars.UICommand setView21;
        private Janus.Windows.UI.CommandBars.UICommand info;
        private Janus.Windows.UI.CommandBars.UICommand changeview2;
        private Janus.Windows.UI.CommandBars.UICommand save;
        private Janus.Windows.UI.CommandBars.UICommandBar uiCommandBarViewManager;
        private Janus.Windows.UI.CommandBars.UICommand setView13;
        private Janus.Windows.UI.CommandBars.UICommand setView23;
        private Janus.Windows.UI.CommandBars.UICommand setview32;
        private Janus.Windows.UI.CommandBars.UICommand setview42;
        private Janus.Windows.Common.VisualStyleManager visualStyleManager1;
        private System.Windows.Forms.Panel panelMiddle;
        private System.Windows.Forms.Button btnLoadSel;
        private Janus.Windows.EditControls.UIButton btnExportXml;
        private Janus.Windows.UI.CommandBars.UICommand save1;
        private System.Windows.Forms.PictureBox pctToSave;
        private System.Windows.Forms.Label lblWarningReachAddr;
        private System.Windows.Forms.ImageList imgLstApt;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Janus.Windows.UI.CommandBars.UICommand save2;
        private Janus.Windows.UI.CommandBars.UICommand delete;
        private Janus.Windows.UI.CommandBars.UICommand delete1;
        private Janus.Windows.UI.CommandBars.UICommand delete2;
        private System.Windows.Forms.Label lblDeleteContacts;
        private System.Windows.Forms.LinkLabel lnkUndoDel;
        private System.Windows.Forms.Label lblWarningLoadItems;
        private System.Windows.Forms.LinkLabel lnkUndoLoad;
        private System.Windows.Forms.ToolTip tTipSaveSel;
        private System.Windows.Forms.LinkLabel lnkUndoDelAll;
        private System.Windows.Forms.Label lblDeleteAll;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand deleteAll1;
        private Janus.Windows.UI.CommandBars.UICommand deleteAll2;
        private Janus.Windows.UI.CommandBars.UICommand deleteAll3;
        private System.Windows.Forms.ToolTip tTipSaveChanges;
    }
}
