namespace DVMPro.Forms
{
    partial class SalesMain
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.ButtonTool _new_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("new");
            Infragistics.Win.UltraWinToolbars.ButtonTool _open_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("open");
            Infragistics.Win.UltraWinToolbars.ButtonTool _save_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("save");
            Infragistics.Win.UltraWinToolbars.ButtonTool _saveAs_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAs");
            Infragistics.Win.UltraWinToolbars.LabelTool recentlyUsed = new Infragistics.Win.UltraWinToolbars.LabelTool("recentlyUsed");
            Infragistics.Win.UltraWinToolbars.RibbonTab ribbonTab_l = new Infragistics.Win.UltraWinToolbars.RibbonTab("home");
            Infragistics.Win.UltraWinToolbars.RibbonGroup _files_Group = new Infragistics.Win.UltraWinToolbars.RibbonGroup("files");
            Infragistics.Win.UltraWinToolbars.ButtonTool _new_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("new");
            Infragistics.Win.UltraWinToolbars.ButtonTool _open_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("open");
            Infragistics.Win.UltraWinToolbars.ButtonTool _save_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("save");
            Infragistics.Win.UltraWinToolbars.ButtonTool _saveAs_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAs");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup1 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("projects");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool0 = new Infragistics.Win.UltraWinToolbars.ButtonTool("projInfo");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup2 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("reports");
            Infragistics.Win.UltraWinToolbars.ButtonTool _report_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("report");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool ToExcelControlToolPopup = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ToExcel");
            Infragistics.Win.UltraWinToolbars.ButtonTool ToTOPSS = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToTOPSS");
            Infragistics.Win.UltraWinToolbars.ButtonTool reportChiller = new Infragistics.Win.UltraWinToolbars.ButtonTool("reportChiller");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup3 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("settings");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool unit = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("unit");
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool unitPrefix = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("UnitPrefix");
            Infragistics.Win.UltraWinToolbars.ButtonTool _designCountries_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("designCountries");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool language = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("language");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool country = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("country");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup4 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("pricing");
            Infragistics.Win.UltraWinToolbars.ButtonTool Price = new Infragistics.Win.UltraWinToolbars.ButtonTool("Price");
            Infragistics.Win.UltraWinToolbars.ComboBoxTool priceList = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("priceList");
            Infragistics.Win.UltraWinToolbars.StateButtonTool checkPriceUse = new Infragistics.Win.UltraWinToolbars.StateButtonTool("checkPriceUse", "");
            Infragistics.Win.UltraWinToolbars.RibbonGroup ribbonGroup5 = new Infragistics.Win.UltraWinToolbars.RibbonGroup("fcuList");
            Infragistics.Win.UltraWinToolbars.ButtonTool _FCUList_ButtonTool = new Infragistics.Win.UltraWinToolbars.ButtonTool("FCUList");
            Infragistics.Win.UltraWinToolbars.ButtonTool _new_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("new");
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _open_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("open");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _save_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("save");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool00 = new Infragistics.Win.UltraWinToolbars.ButtonTool("projInfo");
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _report_ButtonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("report");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.LabelTool LabelTool0 = new Infragistics.Win.UltraWinToolbars.LabelTool("recentlyUsed");
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool _saveAs_ButtonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("saveAs");
            Infragistics.Win.Appearance appearance30c = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool PopupControlContainerTool00 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("unit");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("ToTOPSS");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Price");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance29c = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool0 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("priceList");
            Infragistics.Win.ValueList valueList1 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.StateButtonTool StateButtonTool0 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("checkPriceUse", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("FCUList");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("reportChiller");
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance287 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool PopupControlContainerTool200 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("ToExcel");
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool11 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("country");
            Infragistics.Win.ValueList valueList2 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.ComboBoxTool ComboBoxTool21 = new Infragistics.Win.UltraWinToolbars.ComboBoxTool("language");
            Infragistics.Win.ValueList valueList3 = new Infragistics.Win.ValueList(0);
            Infragistics.Win.UltraWinToolbars.PopupControlContainerTool PopupControlContainerTool30 = new Infragistics.Win.UltraWinToolbars.PopupControlContainerTool("UnitPrefix");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool ButtonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("designCountries");
            Infragistics.Win.Appearance appearance9c = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30cc = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabIndoor = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance13c = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabPipe = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabWire = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinTabControl.UltraTab tabController = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalesMain));
            this.utpIndoor = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.units1 = new DVMPro.UserControls.Units();
            this.indoorMgr1 = new DVMPro.UserControls.IndoorMgr();
            this.utpPipe = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpWire = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.utpController = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.statusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this._SalesMain_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._SalesMain_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SalesMain_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._SalesMain_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.unitPrefix = new DVMPro.UserControls.UnitPrefix();
            this.equipListType = new DVMPro.UserControls.EquipListType();
            this.utpIndoor.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // utpIndoor
            // 
            this.utpIndoor.Controls.Add(this.units1);
            this.utpIndoor.Controls.Add(this.indoorMgr1);
            this.utpIndoor.Enabled = false;
            this.utpIndoor.Location = new System.Drawing.Point(1, 23);
            this.utpIndoor.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.utpIndoor.Name = "utpIndoor";
            this.utpIndoor.Size = new System.Drawing.Size(1097, 351);
            // 
            // units1
            // 
            this.units1.AutoSize = true;
            this.units1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.units1.Location = new System.Drawing.Point(3, 0);
            this.units1.Margin = new System.Windows.Forms.Padding(3, 1720, 3, 1720);
            this.units1.Name = "units1";
            this.units1.Size = new System.Drawing.Size(1025, 322);
            this.units1.TabIndex = 1;
            // 
            // indoorMgr1
            // 
            this.indoorMgr1.BackColor = System.Drawing.Color.White;
            this.indoorMgr1.IsIndoorSelectMode = false;
            this.indoorMgr1.Location = new System.Drawing.Point(0, 0);
            this.indoorMgr1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.indoorMgr1.Name = "indoorMgr1";
            this.indoorMgr1.Size = new System.Drawing.Size(1097, 378);
            this.indoorMgr1.TabIndex = 0;
            this.indoorMgr1.UseIndoorPrefix = false;
            // 
            // utpPipe
            // 
            this.utpPipe.Enabled = false;
            this.utpPipe.Location = new System.Drawing.Point(-10000, -10000);
            this.utpPipe.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.utpPipe.Name = "utpPipe";
            this.utpPipe.Size = new System.Drawing.Size(1097, 351);
            // 
            // utpWire
            // 
            this.utpWire.Enabled = false;
            this.utpWire.Location = new System.Drawing.Point(-10000, -10000);
            this.utpWire.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.utpWire.Name = "utpWire";
            this.utpWire.Size = new System.Drawing.Size(1097, 351);
            // 
            // utpController
            // 
            this.utpController.Enabled = false;
            this.utpController.Location = new System.Drawing.Point(-10000, -10000);
            this.utpController.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.utpController.Name = "utpController";
            this.utpController.Size = new System.Drawing.Size(1097, 351);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 566);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(1117, 22);
            this.statusStrip1.TabIndex = 0;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // statusLabel1
            // 
            this.statusLabel1.Name = "statusLabel1";
            this.statusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // _SalesMain_Toolbars_Dock_Area_Left
            // 
            this._SalesMain_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SalesMain_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._SalesMain_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._SalesMain_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SalesMain_Toolbars_Dock_Area_Left.InitialResizeAreaExtent = 8;
            this._SalesMain_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 189);
            this._SalesMain_Toolbars_Dock_Area_Left.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._SalesMain_Toolbars_Dock_Area_Left.Name = "_SalesMain_Toolbars_Dock_Area_Left";
            this._SalesMain_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(8, 377);
            this._SalesMain_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DesignerFlags = 1;
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.DockWithinContainerBaseType = typeof(System.Windows.Forms.Form);
            Infragistics.Win.UltraWinToolbars.NonInheritedTools nonInheritedTools1 = ((Infragistics.Win.UltraWinToolbars.ApplicationMenuAreaBase)(this.ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaLeft)).NonInheritedTools;
            nonInheritedTools1.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _new_ButtonTool,
            _open_ButtonTool,
            _save_ButtonTool,
            _saveAs_ButtonTool});
            Infragistics.Win.UltraWinToolbars.NonInheritedTools nonInheritedTools2 = ((Infragistics.Win.UltraWinToolbars.ApplicationMenuAreaBase)(this.ultraToolbarsManager1.Ribbon.ApplicationMenu.ToolAreaRight)).NonInheritedTools;
            nonInheritedTools2.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            recentlyUsed});
            this.ultraToolbarsManager1.Ribbon.ApplicationMenuButtonImage = DVMPro.Properties.Resources.main2;
            ribbonTab_l.Caption = "Home";
            _files_Group.Caption = "File";
            _files_Group.Tag = ((object)(30028));
            _new_ButtonTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            _open_ButtonTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            _save_ButtonTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            _saveAs_ButtonTool1.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            _files_Group.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _new_ButtonTool1,
            _open_ButtonTool1,
            _save_ButtonTool1,
            _saveAs_ButtonTool1});
            ribbonGroup1.Caption = "Project";
            ribbonGroup1.Tag = ((object)(30029));
            ButtonTool0.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            ButtonTool0});
            ribbonGroup2.Caption = "Report";
            ribbonGroup2.Tag = ((object)(30023));
            _report_ButtonTool.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ToTOPSS.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            reportChiller.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;

            ToExcelControlToolPopup.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _report_ButtonTool,
            ToExcelControlToolPopup,
            ToTOPSS,
            reportChiller});
            ribbonGroup3.Caption = "Settings";
            ribbonGroup3.Tag = ((object)(30030));
            unit.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;

            unitPrefix.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            _designCountries_ButtonTool.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
			unit,
            unitPrefix,
			_designCountries_ButtonTool,
			language,
            country});
            ribbonGroup4.Caption = "Price management";
            ribbonGroup4.Tag = ((object)(30505));
            Price.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            priceList.InstanceProps.Width = 123;
            checkPriceUse.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            ribbonGroup4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            Price,
            priceList,
            checkPriceUse});
            ribbonGroup5.Caption = "FCU/AHU management";
            ribbonGroup5.Tag = ((object)(30526));
            _FCUList_ButtonTool.InstanceProps.PreferredSizeOnRibbon = Infragistics.Win.UltraWinToolbars.RibbonToolSize.Large;
            ribbonGroup5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _FCUList_ButtonTool});
            ribbonTab_l.Groups.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonGroup[] {
            _files_Group,
            ribbonGroup1,
            ribbonGroup2,
            ribbonGroup3,
            ribbonGroup4,
            ribbonGroup5});
            this.ultraToolbarsManager1.Ribbon.NonInheritedRibbonTabs.AddRange(new Infragistics.Win.UltraWinToolbars.RibbonTab[] {
            ribbonTab_l});
            this.ultraToolbarsManager1.Ribbon.Visible = true;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            _new_ButtonTool2.SharedProps.Caption = "New";
            appearance13.Image = ((object)(DVMPro.Properties.Resources.new32));
            _new_ButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance13;
            appearance11.Image = ((object)(DVMPro.Properties.Resources.new16));
            _new_ButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance11;
            _new_ButtonTool2.Tag = ((object)(30018));
            _open_ButtonTool2.SharedProps.Caption = "Open";
            appearance36.Image = ((object)(DVMPro.Properties.Resources.open32));
            _open_ButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance36;
            appearance30.Image = ((object)(DVMPro.Properties.Resources.open16));
            _open_ButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            _open_ButtonTool2.Tag = ((object)(30019));
            _save_ButtonTool2.SharedProps.Caption = "Save";
            appearance35.Image = ((object)(DVMPro.Properties.Resources.save32));
            _save_ButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance35;
            appearance68.Image = ((object)(DVMPro.Properties.Resources.save16));
            _save_ButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance68;
            _save_ButtonTool2.Tag = ((object)(30020));
            ButtonTool00.SharedProps.Caption = "Info";
            appearance8.Image = ((object)(DVMPro.Properties.Resources.projInfo32));
            ButtonTool00.SharedPropsInternal.AppearancesLarge.Appearance = appearance8;
            appearance2.Image = ((object)(DVMPro.Properties.Resources.projInfo16));
            ButtonTool00.SharedPropsInternal.AppearancesSmall.Appearance = appearance2;
            ButtonTool00.Tag = ((object)(30021));
            _report_ButtonTool1.SharedProps.Caption = "Report";
            appearance22.Image = ((object)(DVMPro.Properties.Resources.report32));
            _report_ButtonTool1.SharedPropsInternal.AppearancesLarge.Appearance = appearance22;
            appearance42.Image = ((object)(DVMPro.Properties.Resources.report16));
            _report_ButtonTool1.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            _report_ButtonTool1.Tag = ((object)(30032));
            appearance4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            appearance4.FontData.BoldAsString = "True";
            LabelTool0.SharedPropsInternal.AppearancesSmall.Appearance = appearance4;
            LabelTool0.SharedProps.Caption = "Recently Used";
            LabelTool0.Tag = ((object)(30071));
            _saveAs_ButtonTool2.SharedProps.Caption = "Save As";
            appearance30c.Image = ((object)(DVMPro.Properties.Resources.saveAs32));
            _saveAs_ButtonTool2.SharedPropsInternal.AppearancesLarge.Appearance = appearance30c;
            appearance44.Image = ((object)(DVMPro.Properties.Resources.saveAs16));
            _saveAs_ButtonTool2.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            _saveAs_ButtonTool2.Tag = ((object)(30167));
            PopupControlContainerTool00.ControlName = "units1";
            PopupControlContainerTool00.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance37.Image = ((object)(DVMPro.Properties.Resources.unit32));
            PopupControlContainerTool00.SharedPropsInternal.AppearancesLarge.Appearance = appearance37;
            appearance26.Image = ((object)(DVMPro.Properties.Resources.unit16));
            PopupControlContainerTool00.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            PopupControlContainerTool00.SharedProps.Caption = "Units";
            PopupControlContainerTool00.Tag = ((object)(30118));
            appearance24.Image = ((object)(DVMPro.Properties.Resources.xml_export_32x32));
            ButtonTool10.SharedPropsInternal.AppearancesLarge.Appearance = appearance24;
            appearance9.Image = ((object)(DVMPro.Properties.Resources.xml_export_16x16));
            ButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance9;
            ButtonTool10.SharedProps.Caption = "Export Equipment List";
            ButtonTool10.Tag = ((object)(30172));
            appearance29.Image = ((object)(DVMPro.Properties.Resources.dollar32));
            ButtonTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance29;
            appearance29c.Image = ((object)(DVMPro.Properties.Resources.dollar16));
            ButtonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance29c;
            ButtonTool20.SharedProps.Caption = "Price";
            ButtonTool20.Tag = ((object)(30503));
            ComboBoxTool0.ValueList = valueList1;
            StateButtonTool0.SharedProps.Caption = "Use this price list";
            StateButtonTool0.Tag = ((object)(30504));
            StateButtonTool0.ToolbarDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonToolbarDisplayStyle.Glyph;
            appearance33.Image = ((object)(DVMPro.Properties.Resources.List32x32));
            ButtonTool30.SharedPropsInternal.AppearancesLarge.Appearance = appearance33;
            ButtonTool30.SharedProps.Caption = "FCU / AHU List";
            ButtonTool30.Tag = ((object)(30527));
            appearance20.Image = ((object)(DVMPro.Properties.Resources.report32));
            ButtonTool40.SharedPropsInternal.AppearancesLarge.Appearance = appearance20;
            appearance287.Image = ((object)(DVMPro.Properties.Resources.report16));
            ButtonTool40.SharedPropsInternal.AppearancesSmall.Appearance = appearance287;
            ButtonTool40.SharedProps.Caption = "ChillerReport";
            ButtonTool40.Tag = ((object)(30608));
            PopupControlContainerTool200.ControlName = "equipListType";
            PopupControlContainerTool200.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance34.Image = ((object)(DVMPro.Properties.Resources.export_excel__32x32));
            PopupControlContainerTool200.SharedPropsInternal.AppearancesLarge.Appearance = appearance34;
            appearance31.Image = ((object)(resources.GetObject("appearance34.Image")));
            PopupControlContainerTool200.SharedPropsInternal.AppearancesSmall.Appearance = appearance31;
            PopupControlContainerTool200.SharedProps.Caption = "To Excel";
            PopupControlContainerTool200.Tag = ((object)(30170));
            ComboBoxTool11.SharedProps.Caption = "Country";
            ComboBoxTool11.Tag = ((object)(30049));
            ComboBoxTool11.ValueList = valueList2;
            ComboBoxTool21.SharedProps.Caption = "Language";
            ComboBoxTool21.Tag = ((object)(30031));
            ComboBoxTool21.ValueList = valueList3;
            PopupControlContainerTool30.ControlName = "unitPrefix";
            PopupControlContainerTool30.DropDownArrowStyle = Infragistics.Win.UltraWinToolbars.DropDownArrowStyle.Standard;
            appearance17.Image = ((object)(DVMPro.Properties.Resources.Prefix_32x32));
            PopupControlContainerTool30.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance48.Image = ((object)(DVMPro.Properties.Resources.Prefix_16x16));
            PopupControlContainerTool30.SharedPropsInternal.AppearancesSmall.Appearance = appearance48;
            PopupControlContainerTool30.SharedProps.Caption = "Unit Name Prefix";
            PopupControlContainerTool30.Tag = ((object)(30636));
            appearance9c.Image = ((object)(DVMPro.Properties.Resources.world_32));
            ButtonTool50.SharedPropsInternal.AppearancesLarge.Appearance = appearance9c;
            appearance30cc.Image = ((object)(DVMPro.Properties.Resources.world_16));
            ButtonTool50.SharedPropsInternal.AppearancesSmall.Appearance = appearance30cc;
            ButtonTool50.SharedProps.Caption = "Design Countries";
            ButtonTool50.Tag = ((object)(30646));
            Infragistics.Win.UltraWinToolbars.RootToolsCollection rootToolsCollection1 = this.ultraToolbarsManager1.Tools;
            rootToolsCollection1.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            _new_ButtonTool2,
            _open_ButtonTool2,
            _save_ButtonTool2,
            ButtonTool00,
            _report_ButtonTool1,
            LabelTool0,
            _saveAs_ButtonTool2,
            PopupControlContainerTool00,
            ButtonTool10,
            ButtonTool20,
            ComboBoxTool0,
            StateButtonTool0,
            ButtonTool30,
            ButtonTool40,
            PopupControlContainerTool200,
            ComboBoxTool11,
            ComboBoxTool21,
            PopupControlContainerTool30,
            ButtonTool50});
            this.ultraToolbarsManager1.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.ultraToolbarsManager1_AfterToolCloseup);
            this.ultraToolbarsManager1.AfterToolDropdown += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.ultraToolbarsManager1_AfterToolDropdown);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.ToolValueChanged += new Infragistics.Win.UltraWinToolbars.ToolEventHandler(this.ultraToolbarsManager1_ToolValueChanged);
            // 
            // _SalesMain_Toolbars_Dock_Area_Right
            // 
            this._SalesMain_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SalesMain_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._SalesMain_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._SalesMain_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SalesMain_Toolbars_Dock_Area_Right.InitialResizeAreaExtent = 8;
            this._SalesMain_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1109, 189);
            this._SalesMain_Toolbars_Dock_Area_Right.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._SalesMain_Toolbars_Dock_Area_Right.Name = "_SalesMain_Toolbars_Dock_Area_Right";
            this._SalesMain_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(8, 377);
            this._SalesMain_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _SalesMain_Toolbars_Dock_Area_Top
            // 
            this._SalesMain_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SalesMain_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._SalesMain_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._SalesMain_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SalesMain_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._SalesMain_Toolbars_Dock_Area_Top.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._SalesMain_Toolbars_Dock_Area_Top.Name = "_SalesMain_Toolbars_Dock_Area_Top";
            this._SalesMain_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1117, 189);
            this._SalesMain_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _SalesMain_Toolbars_Dock_Area_Bottom
            // 
            this._SalesMain_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._SalesMain_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this._SalesMain_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._SalesMain_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._SalesMain_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 566);
            this._SalesMain_Toolbars_Dock_Area_Bottom.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this._SalesMain_Toolbars_Dock_Area_Bottom.Name = "_SalesMain_Toolbars_Dock_Area_Bottom";
            this._SalesMain_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1117, 0);
            this._SalesMain_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.utpIndoor);
            this.ultraTabControl1.Controls.Add(this.utpPipe);
            this.ultraTabControl1.Controls.Add(this.utpWire);
            this.ultraTabControl1.Controls.Add(this.utpController);
            this.ultraTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControl1.Location = new System.Drawing.Point(8, 189);
            this.ultraTabControl1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.Size = new System.Drawing.Size(1101, 377);
            this.ultraTabControl1.TabIndex = 6;
            appearance13c.Image = ((object)(DVMPro.Properties.Resources.tabOK));
            tabIndoor.Appearance = appearance13c;
            tabIndoor.Key = "indoor";
            tabIndoor.TabPage = this.utpIndoor;
            tabIndoor.Tag = ((object)(30013));
            tabIndoor.Text = "Indoor";
            appearance14.Image = ((object)(DVMPro.Properties.Resources.tabX2));
            tabPipe.Appearance = appearance14;
            tabPipe.Key = "pipe";
            tabPipe.TabPage = this.utpPipe;
            tabPipe.Tag = ((object)(30015));
            tabPipe.Text = "Pipe";
            appearance51.Image = ((object)(DVMPro.Properties.Resources.tabX2));
            tabWire.Appearance = appearance51;
            tabWire.Key = "wire";
            tabWire.TabPage = this.utpWire;
            tabWire.Tag = ((object)(30016));
            tabWire.Text = "_배선";
            appearance15.Image = ((object)(DVMPro.Properties.Resources.tabX2));
            tabController.Appearance = appearance15;
            tabController.Key = "controller";
            tabController.TabPage = this.utpController;
            tabController.Tag = ((object)(30017));
            tabController.Text = "Controller";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            tabIndoor,
            tabPipe,
            tabWire,
            tabController});
            this.ultraTabControl1.SelectedTabChanging += new Infragistics.Win.UltraWinTabControl.SelectedTabChangingEventHandler(this.ultraTabControl1_SelectedTabChanging);
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControl1_SelectedTabChanged);
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(1097, 351);
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(880, 368);
            
            // 
            // unitPrefix
            // 
            this.unitPrefix.AutoSize = true;
            this.unitPrefix.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.unitPrefix.Location = new System.Drawing.Point(617, 153);
            this.unitPrefix.Name = "unitPrefix";
            this.unitPrefix.Size = new System.Drawing.Size(384, 163);
            this.unitPrefix.TabIndex = 21;
            // 
            // equipListType
            // 
            this.equipListType.AutoSize = true;
            this.equipListType.Location = new System.Drawing.Point(311, 154);
            this.equipListType.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.equipListType.Name = "equipListType";
            this.equipListType.ProceedExporting = false;
            this.equipListType.Size = new System.Drawing.Size(300, 206);
            this.equipListType.TabIndex = 16;
            // 
            // SalesMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1117, 588);
            this.Controls.Add(this.unitPrefix);
            this.Controls.Add(this.equipListType);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this._SalesMain_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._SalesMain_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._SalesMain_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this._SalesMain_Toolbars_Dock_Area_Top);
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "SalesMain";
            this.Text = "New DVM-Pro";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SalesMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SalesMain_FormClosed);
            this.Load += new System.EventHandler(this.SalesMain_Load);
            this.utpIndoor.ResumeLayout(false);
            this.utpIndoor.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpIndoor;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpPipe;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpWire;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl utpController;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private DVMPro.UserControls.Units units1;
        internal DVMPro.UserControls.IndoorMgr indoorMgr1;
        private DVMPro.UserControls.UnitPrefix unitPrefix;
        private DVMPro.UserControls.EquipListType equipListType;
        private System.Windows.Forms.StatusStrip statusStrip1;
        internal System.Windows.Forms.ToolStripStatusLabel statusLabel1;
        internal Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SalesMain_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SalesMain_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SalesMain_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _SalesMain_Toolbars_Dock_Area_Bottom;
    }
}
