/*
 * Builds the IndoorMgr control's designer layout: it creates the panels, model grids, list,
 * buttons, menus and dock windows, configures the two model grids, wires their events, then runs
 * eight further setup steps in order.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Ionic.Zip;
using System.Runtime.Remoting.Messaging;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;


namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        #region Form_Load(Form Initialization fata)

            /// <summary>
            /// Every control is created, and its layout suspended or its BeginInit called, before
            /// any property is set, so the settings below apply as one batch.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
                Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridBand band44 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn123 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn125 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
                Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn126 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn127 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("saleState");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn128 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("count");
                Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn129 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn130 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn131 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn132 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("phase");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn133 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("orderField");
                Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
                ListViewItem listViewItem1 = new ListViewItem("1 way Cassette");
                ListViewItem listViewItem2 = new ListViewItem("2 way Cassette");
                ListViewItem listViewItem3 = new ListViewItem("LSP Duct");
                Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridBand band23 = new Infragistics.Win.UltraWinGrid.UltraGridBand("Band 0", -1);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn154 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
                Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn155 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("count");
                Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn156 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn157 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn158 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingCpct");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn159 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("type");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn160 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("airflowRate");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn161 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("esp");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn162 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("waterFlowRate");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn163 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("waterVolume");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn164 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rows");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn165 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("faceArea");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn166 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("pressDrop");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn167 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coilDia");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn168 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("drain");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn169 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("width");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn170 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("height");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn171 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("depth");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn172 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("weight");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn173 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("powerSupply");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn174 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("powerInput");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn175 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("remark");
                Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
                this.panel1 = new System.Windows.Forms.Panel();
                this.pnlIndoor = new System.Windows.Forms.Panel();
                this.pnlIDUSel = new System.Windows.Forms.Panel();
                this.chkUseIDUPrefix = new System.Windows.Forms.CheckBox();
                this.ugModel = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.splitter2 = new System.Windows.Forms.Splitter();
                this.lvindoor = new System.Windows.Forms.ListView();
                this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
                this.splitter1 = new System.Windows.Forms.Splitter();
                this.cmbOdrClass1 = new System.Windows.Forms.ComboBox();
                this.pnlButton = new System.Windows.Forms.Panel();
                this.splitButtonMaster = new System.Windows.Forms.SplitContainer();
                this.splitButton = new System.Windows.Forms.SplitContainer();
                this.btnAddIndoor = new System.Windows.Forms.Button();
                this.btnModifyIndoor = new System.Windows.Forms.Button();
                this.btnModifyOutdoor = new System.Windows.Forms.Button();
                this.pnlChiller = new System.Windows.Forms.Panel();
                this.btnAddFCU = new System.Windows.Forms.Button();
                this.ugFCUModel = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.accessory1 = new Accessory();
                this.panel4 = new System.Windows.Forms.Panel();
                this.ugrdSpace = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.udsSpace = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.panel5 = new System.Windows.Forms.Panel();
                this.btnEditSpace = new System.Windows.Forms.Button();
                this.pnlBrowser = new System.Windows.Forms.Panel();
                this.specBrowser = new System.Windows.Forms.WebBrowser();
                this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
                this.panel6 = new System.Windows.Forms.Panel();
                this.pnlSPCDoors = new System.Windows.Forms.Panel();
                this.spcDoors = new System.Windows.Forms.SplitContainer();
                this.ugrdIndoors = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.cms_info_paste_indoor = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.cms_paste_indoor = new System.Windows.Forms.ToolStripMenuItem();
                this.cms_modify_indoor = new System.Windows.Forms.ToolStripMenuItem();
                this.udsIndoor = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.ugrdOutdoor = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.cms_outdoor = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.cms_modify_outdoor = new System.Windows.Forms.ToolStripMenuItem();
                this.udsOutdoor = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.pnlChillerMain = new System.Windows.Forms.Panel();
                this.splitChiller = new System.Windows.Forms.SplitContainer();
                this.ugFCUList = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.udsFCU = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.ugChiller = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.udsChiller = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.pnlERV = new System.Windows.Forms.Panel();
                this.ugrdERV = new Infragistics.Win.UltraWinGrid.UltraGrid();
                this.udsERV = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
                this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
                this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
                this._IndoorMgrUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
                this._IndoorMgrUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
                this._IndoorMgrUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
                this._IndoorMgrUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
                this._IndoorMgrAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
                this.utabBuilding = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
                this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
                this.cmsBuilding = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.renameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.txtTabRename = new System.Windows.Forms.TextBox();
                this.indoorSelTip = new System.Windows.Forms.ToolTip(this.components);
                this.cms_space_copy = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.cms_copy = new System.Windows.Forms.ToolStripMenuItem();
                this.cms_paste = new System.Windows.Forms.ToolStripMenuItem();
                this.windowDockingArea4 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
                this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
                this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
                this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
                this.dockableWindow3 = new Infragistics.Win.UltraWinDock.DockableWindow();
                this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
                this.ttPrefix = new System.Windows.Forms.ToolTip(this.components);
                this.panel1.SuspendLayout();
                this.pnlIndoor.SuspendLayout();
                this.pnlIDUSel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugModel)).BeginInit();
                this.pnlButton.SuspendLayout();
                this.splitButtonMaster.Panel1.SuspendLayout();
                this.splitButtonMaster.Panel2.SuspendLayout();
                this.splitButtonMaster.SuspendLayout();
                this.splitButton.Panel1.SuspendLayout();
                this.splitButton.Panel2.SuspendLayout();
                this.splitButton.SuspendLayout();
                this.pnlChiller.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugFCUModel)).BeginInit();
                this.panel4.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugrdSpace)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.udsSpace)).BeginInit();
                this.panel5.SuspendLayout();
                this.pnlBrowser.SuspendLayout();
                this.ultraTabPageControl1.SuspendLayout();
                this.panel6.SuspendLayout();
                this.pnlSPCDoors.SuspendLayout();
                this.spcDoors.Panel1.SuspendLayout();
                this.spcDoors.Panel2.SuspendLayout();
                this.spcDoors.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).BeginInit();
                this.cms_info_paste_indoor.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.ugrdOutdoor)).BeginInit();
                this.cms_outdoor.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.udsOutdoor)).BeginInit();
                this.pnlChillerMain.SuspendLayout();
                this.splitChiller.Panel1.SuspendLayout();
                this.splitChiller.Panel2.SuspendLayout();
                this.splitChiller.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugFCUList)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.udsFCU)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.ugChiller)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.udsChiller)).BeginInit();
                this.pnlERV.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.ugrdERV)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.udsERV)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.utabBuilding)).BeginInit();
                this.utabBuilding.SuspendLayout();
                this.ultraTabSharedControlsPage1.SuspendLayout();
                this.cmsBuilding.SuspendLayout();
                this.cms_space_copy.SuspendLayout();
                this.windowDockingArea4.SuspendLayout();
                this.dockableWindow2.SuspendLayout();
                this.dockableWindow1.SuspendLayout();
                this.dockableWindow4.SuspendLayout();
                this.dockableWindow3.SuspendLayout();
                this.windowDockingArea1.SuspendLayout();
                this.SuspendLayout();
                // 
                // panel1
                // 
                this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(236)))), ((int)(((byte)(181)))));
                this.panel1.Controls.Add(this.pnlIndoor);
                this.panel1.Controls.Add(this.pnlChiller);
                this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.panel1.ForeColor = System.Drawing.SystemColors.ControlText;
                this.panel1.Location = new System.Drawing.Point(0, 26);
                this.panel1.Name = "panel1";
                this.panel1.Size = new System.Drawing.Size(285, 545);
                this.panel1.TabIndex = 1;
                
                // 
                // pnlIndoor
                // 
                this.pnlIndoor.Controls.Add(this.pnlIDUSel);
                this.pnlIndoor.Controls.Add(this.pnlButton);
                this.pnlIndoor.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlIndoor.Location = new System.Drawing.Point(0, 0);
                this.pnlIndoor.Name = "pnlIndoor";
                this.pnlIndoor.Size = new System.Drawing.Size(285, 545);
                this.pnlIndoor.TabIndex = 2;
                
                // 
                // pnlIDUSel
                // 
                this.pnlIDUSel.Controls.Add(this.chkUseIDUPrefix);
                this.pnlIDUSel.Controls.Add(this.ugModel);
                this.pnlIDUSel.Controls.Add(this.splitter2);
                this.pnlIDUSel.Controls.Add(this.lvindoor);
                this.pnlIDUSel.Controls.Add(this.splitter1);
                this.pnlIDUSel.Controls.Add(this.cmbOdrClass1);
                this.pnlIDUSel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.pnlIDUSel.Location = new System.Drawing.Point(0, 0);
                this.pnlIDUSel.Name = "pnlIDUSel";
                this.pnlIDUSel.Size = new System.Drawing.Size(285, 521);
                this.pnlIDUSel.TabIndex = 10;
                
                // 
                // chkUseIDUPrefix
                // 
                this.chkUseIDUPrefix.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.chkUseIDUPrefix.AutoSize = true;
                this.chkUseIDUPrefix.Location = new System.Drawing.Point(0, 505);
                this.chkUseIDUPrefix.Name = "chkUseIDUPrefix";
                this.chkUseIDUPrefix.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
                this.chkUseIDUPrefix.Size = new System.Drawing.Size(110, 16);
                this.chkUseIDUPrefix.TabIndex = 10;
                this.chkUseIDUPrefix.Tag = "30637";
                this.chkUseIDUPrefix.Text = "Use IDU Prefix";
                this.chkUseIDUPrefix.UseVisualStyleBackColor = true;
                
                // 
                // ugModel
                // 
                this.ugModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                appearance48.BackColor = System.Drawing.SystemColors.Window;
                appearance48.BorderColor = System.Drawing.SystemColors.InactiveCaption;
                this.ugModel.DisplayLayout.Appearance = appearance48;
                this.ugModel.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
                ultraGridColumn123.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                ultraGridColumn123.Header.VisiblePosition = 0;
                ultraGridColumn123.Hidden = true;
                ultraGridColumn125.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                appearance49.TextHAlignAsString = "Center";
                appearance49.TextVAlignAsString = "Middle";
                ultraGridColumn125.Header.Appearance = appearance49;
                ultraGridColumn125.Header.Caption = "모델명";
                ultraGridColumn125.Header.Tag = 30036;
                ultraGridColumn125.Header.VisiblePosition = 1;
                ultraGridColumn125.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn125.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn125.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn125.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn125.Width = 83;
                ultraGridColumn126.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                appearance50.TextHAlignAsString = "Center";
                appearance50.TextVAlignAsString = "Middle";
                ultraGridColumn126.Header.Appearance = appearance50;
                ultraGridColumn126.Header.Caption = "유형";
                ultraGridColumn126.Header.Tag = 30040;
                ultraGridColumn126.Header.VisiblePosition = 2;
                ultraGridColumn126.Hidden = true;
                ultraGridColumn126.Width = 55;
                ultraGridColumn127.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                ultraGridColumn127.Header.Caption = "판매상태";
                ultraGridColumn127.Header.Tag = 30065;
                ultraGridColumn127.Header.VisiblePosition = 3;
                ultraGridColumn127.RowLayoutColumnInfo.OriginX = 4;
                ultraGridColumn127.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn127.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn127.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn127.Width = 81;
                appearance51.TextHAlignAsString = "Right";
                ultraGridColumn128.CellAppearance = appearance51;
                ultraGridColumn128.Header.Tag = 30066;
                ultraGridColumn128.Header.VisiblePosition = 4;
                ultraGridColumn128.RowLayoutColumnInfo.OriginX = 2;
                ultraGridColumn128.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn128.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn128.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn128.Width = 51;
                ultraGridColumn129.Header.VisiblePosition = 5;
                ultraGridColumn129.Hidden = true;
                ultraGridColumn129.Width = 54;
                ultraGridColumn130.Header.VisiblePosition = 6;
                ultraGridColumn130.Hidden = true;
                ultraGridColumn131.Header.VisiblePosition = 7;
                ultraGridColumn131.Hidden = true;
                ultraGridColumn131.Width = 54;
                ultraGridColumn132.Header.VisiblePosition = 8;
                ultraGridColumn132.Hidden = true;
                ultraGridColumn133.Header.VisiblePosition = 9;
                ultraGridColumn133.Hidden = true;
                ultraGridColumn133.RowLayoutColumnInfo.OriginX = 6;
                ultraGridColumn133.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn133.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn133.RowLayoutColumnInfo.SpanY = 2;
                band44.Columns.AddRange(new object[] {
            ultraGridColumn123,
            ultraGridColumn125,
            ultraGridColumn126,
            ultraGridColumn127,
            ultraGridColumn128,
            ultraGridColumn129,
            ultraGridColumn130,
            ultraGridColumn131,
            ultraGridColumn132,
            ultraGridColumn133});
                band44.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                this.ugModel.DisplayLayout.BandsSerializer.Add(band44);
                this.ugModel.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                this.ugModel.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
                appearance54.BackColor = System.Drawing.SystemColors.ActiveBorder;
                appearance54.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance54.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                appearance54.BorderColor = System.Drawing.SystemColors.Window;
                this.ugModel.DisplayLayout.GroupByBox.Appearance = appearance54;
                appearance55.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugModel.DisplayLayout.GroupByBox.BandLabelAppearance = appearance55;
                this.ugModel.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                appearance56.BackColor = System.Drawing.SystemColors.ControlLightLight;
                appearance56.BackColor2 = System.Drawing.SystemColors.Control;
                appearance56.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance56.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugModel.DisplayLayout.GroupByBox.PromptAppearance = appearance56;
                this.ugModel.DisplayLayout.MaxColScrollRegions = 1;
                this.ugModel.DisplayLayout.MaxRowScrollRegions = 1;
                appearance57.BackColor = System.Drawing.SystemColors.Highlight;
                appearance57.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.ugModel.DisplayLayout.Override.ActiveRowAppearance = appearance57;
                this.ugModel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
                this.ugModel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
                appearance58.BackColor = System.Drawing.SystemColors.Window;
                this.ugModel.DisplayLayout.Override.CardAreaAppearance = appearance58;
                appearance59.BorderColor = System.Drawing.Color.Silver;
                appearance59.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                this.ugModel.DisplayLayout.Override.CellAppearance = appearance59;
                this.ugModel.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                this.ugModel.DisplayLayout.Override.CellPadding = 0;
                appearance60.BackColor = System.Drawing.SystemColors.Control;
                appearance60.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance60.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
                appearance60.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance60.BorderColor = System.Drawing.SystemColors.Window;
                this.ugModel.DisplayLayout.Override.GroupByRowAppearance = appearance60;
                appearance61.TextHAlignAsString = "Left";
                this.ugModel.DisplayLayout.Override.HeaderAppearance = appearance61;
                this.ugModel.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
                this.ugModel.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
                appearance62.BackColor = System.Drawing.SystemColors.Window;
                appearance62.BorderColor = System.Drawing.Color.Silver;
                this.ugModel.DisplayLayout.Override.RowAppearance = appearance62;
                this.ugModel.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                this.ugModel.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
                appearance63.BackColor = System.Drawing.SystemColors.ControlLight;
                this.ugModel.DisplayLayout.Override.TemplateAddRowAppearance = appearance63;
                this.ugModel.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
                this.ugModel.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
                this.ugModel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
                this.ugModel.Location = new System.Drawing.Point(0, 202);
                this.ugModel.Name = "ugModel";
                this.ugModel.Size = new System.Drawing.Size(285, 297);
                this.ugModel.TabIndex = 7;
                this.ugModel.Text = "Model";
                this.ugModel.AfterRowActivate += new System.EventHandler(this.ugModel_AfterRowActivate);
                this.ugModel.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ugModel_DoubleClickCell);
                
                // 
                // splitter2
                // 
                this.splitter2.Dock = System.Windows.Forms.DockStyle.Top;
                this.splitter2.Location = new System.Drawing.Point(0, 199);
                this.splitter2.Name = "splitter2";
                this.splitter2.Size = new System.Drawing.Size(285, 3);
                this.splitter2.TabIndex = 4;
                this.splitter2.TabStop = false;
                
                // 
                // lvindoor
                // 
                this.lvindoor.AutoArrange = false;
                this.lvindoor.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
                this.lvindoor.Dock = System.Windows.Forms.DockStyle.Top;
                this.lvindoor.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
                this.lvindoor.HideSelection = false;
                this.lvindoor.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
                this.lvindoor.Location = new System.Drawing.Point(0, 23);
                this.lvindoor.MultiSelect = false;
                this.lvindoor.Name = "lvindoor";
                this.lvindoor.Size = new System.Drawing.Size(285, 176);
                this.lvindoor.TabIndex = 9;
                this.lvindoor.UseCompatibleStateImageBehavior = false;
                this.lvindoor.View = System.Windows.Forms.View.Details;
                this.lvindoor.SelectedIndexChanged += new System.EventHandler(this.lvindoor_SelectedIndexChanged);
                this.lvindoor.SizeChanged += new System.EventHandler(this.lvindoor_SizeChanged);
                
                // 
                // columnHeader1
                // 
                this.columnHeader1.Text = "실내기 분류";
                this.columnHeader1.Width = 196;
                
                // 
                // splitter1
                // 
                this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
                this.splitter1.Location = new System.Drawing.Point(0, 20);
                this.splitter1.Name = "splitter1";
                this.splitter1.Size = new System.Drawing.Size(285, 3);
                this.splitter1.TabIndex = 2;
                this.splitter1.TabStop = false;
                
                // 
                // cmbOdrClass1
                // 
                this.cmbOdrClass1.Dock = System.Windows.Forms.DockStyle.Top;
                this.cmbOdrClass1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cmbOdrClass1.FormattingEnabled = true;
                this.cmbOdrClass1.Location = new System.Drawing.Point(0, 0);
                this.cmbOdrClass1.Name = "cmbOdrClass1";
                this.cmbOdrClass1.Size = new System.Drawing.Size(285, 20);
                this.cmbOdrClass1.TabIndex = 8;
                this.cmbOdrClass1.SelectedValueChanged += new System.EventHandler(this.cmbOdrClass1_SelectedValueChanged);
                
                // 
                // pnlButton
                // 
                this.pnlButton.Controls.Add(this.splitButtonMaster);
                this.pnlButton.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.pnlButton.Location = new System.Drawing.Point(0, 521);
                this.pnlButton.Name = "pnlButton";
                this.pnlButton.Size = new System.Drawing.Size(285, 24);
                this.pnlButton.TabIndex = 11;
                
                // 
                // splitButtonMaster
                // 
                this.splitButtonMaster.Dock = System.Windows.Forms.DockStyle.Fill;
                this.splitButtonMaster.Location = new System.Drawing.Point(0, 0);
                this.splitButtonMaster.Name = "splitButtonMaster";
                
                // 
                // splitButtonMaster.Panel1
                // 
                this.splitButtonMaster.Panel1.Controls.Add(this.splitButton);
                
                // 
                // splitButtonMaster.Panel2
                // 
                this.splitButtonMaster.Panel2.Controls.Add(this.btnModifyOutdoor);
                this.splitButtonMaster.Size = new System.Drawing.Size(285, 24);
                this.splitButtonMaster.SplitterDistance = 188;
                this.splitButtonMaster.SplitterWidth = 1;
                this.splitButtonMaster.TabIndex = 9;
                
                // 
                // splitButton
                // 
                this.splitButton.Dock = System.Windows.Forms.DockStyle.Fill;
                this.splitButton.Location = new System.Drawing.Point(0, 0);
                this.splitButton.Name = "splitButton";
                
                // 
                // splitButton.Panel1
                // 
                this.splitButton.Panel1.Controls.Add(this.btnAddIndoor);
                
                // 
                // splitButton.Panel2
                // 
                this.splitButton.Panel2.Controls.Add(this.btnModifyIndoor);
                this.splitButton.Size = new System.Drawing.Size(188, 24);
                this.splitButton.SplitterDistance = 90;
                this.splitButton.SplitterWidth = 1;
                this.splitButton.TabIndex = 8;
                
                // 
                // btnAddIndoor
                // 
                this.btnAddIndoor.Dock = System.Windows.Forms.DockStyle.Fill;
                this.btnAddIndoor.Location = new System.Drawing.Point(0, 0);
                this.btnAddIndoor.Name = "btnAddIndoor";
                this.btnAddIndoor.Size = new System.Drawing.Size(90, 24);
                this.btnAddIndoor.TabIndex = 5;
                this.btnAddIndoor.Tag = "30025";
                this.btnAddIndoor.Text = "Add";
                this.btnAddIndoor.UseVisualStyleBackColor = true;
                this.btnAddIndoor.Click += new System.EventHandler(this.btnAddIndoor_Click);
                
                // 
                // btnModifyIndoor
                // 
                this.btnModifyIndoor.Dock = System.Windows.Forms.DockStyle.Fill;
                this.btnModifyIndoor.Location = new System.Drawing.Point(0, 0);
                this.btnModifyIndoor.Name = "btnModifyIndoor";
                this.btnModifyIndoor.Size = new System.Drawing.Size(97, 24);
                this.btnModifyIndoor.TabIndex = 6;
                this.btnModifyIndoor.Tag = "30069";
                this.btnModifyIndoor.Text = "Modify IDU";
                this.btnModifyIndoor.UseVisualStyleBackColor = true;
                this.btnModifyIndoor.Click += new System.EventHandler(this.btnModifyIndoor_Click);
                
                // 
                // btnModifyOutdoor
                // 
                this.btnModifyOutdoor.Dock = System.Windows.Forms.DockStyle.Fill;
                this.btnModifyOutdoor.Location = new System.Drawing.Point(0, 0);
                this.btnModifyOutdoor.Name = "btnModifyOutdoor";
                this.btnModifyOutdoor.Size = new System.Drawing.Size(96, 24);
                this.btnModifyOutdoor.TabIndex = 7;
                this.btnModifyOutdoor.Tag = "30633";
                this.btnModifyOutdoor.Text = "Modify ODU";
                this.btnModifyOutdoor.UseVisualStyleBackColor = true;
                this.btnModifyOutdoor.Click += new System.EventHandler(this.btnModifyOutdoor_Click);
                
                // 
                // pnlChiller
                // 
                this.pnlChiller.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.pnlChiller.Controls.Add(this.btnAddFCU);
                this.pnlChiller.Controls.Add(this.ugFCUModel);
                this.pnlChiller.Location = new System.Drawing.Point(0, 23);
                this.pnlChiller.Name = "pnlChiller";
                this.pnlChiller.Size = new System.Drawing.Size(286, 519);
                this.pnlChiller.TabIndex = 11;
                
                // 
                // btnAddFCU
                // 
                this.btnAddFCU.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.btnAddFCU.Location = new System.Drawing.Point(0, 492);
                this.btnAddFCU.Name = "btnAddFCU";
                this.btnAddFCU.Size = new System.Drawing.Size(286, 25);
                this.btnAddFCU.TabIndex = 9;
                this.btnAddFCU.Tag = "30025";
                this.btnAddFCU.Text = "Add";
                this.btnAddFCU.UseVisualStyleBackColor = true;
                this.btnAddFCU.Click += new System.EventHandler(this.btnAddFCU_Click);
                
                // 
                // ugFCUModel
                // 
                this.ugFCUModel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                appearance64.BackColor = System.Drawing.SystemColors.Window;
                appearance64.BorderColor = System.Drawing.SystemColors.InactiveCaption;
                this.ugFCUModel.DisplayLayout.Appearance = appearance64;
                this.ugFCUModel.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
                ultraGridColumn154.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
                appearance65.TextHAlignAsString = "Center";
                appearance65.TextVAlignAsString = "Middle";
                ultraGridColumn154.Header.Appearance = appearance65;
                ultraGridColumn154.Header.Caption = "모델명";
                ultraGridColumn154.Header.Tag = 30036;
                ultraGridColumn154.Header.VisiblePosition = 0;
                ultraGridColumn154.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn154.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn154.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn154.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn154.Width = 83;
                appearance66.TextHAlignAsString = "Right";
                ultraGridColumn155.CellAppearance = appearance66;
                ultraGridColumn155.Header.Tag = 30066;
                ultraGridColumn155.Header.VisiblePosition = 1;
                ultraGridColumn155.RowLayoutColumnInfo.OriginX = 2;
                ultraGridColumn155.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn155.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn155.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn155.Width = 51;
                ultraGridColumn156.Header.VisiblePosition = 2;
                ultraGridColumn156.Hidden = true;
                ultraGridColumn156.Width = 54;
                ultraGridColumn157.Header.VisiblePosition = 3;
                ultraGridColumn157.Hidden = true;
                ultraGridColumn158.Header.VisiblePosition = 4;
                ultraGridColumn158.Hidden = true;
                ultraGridColumn158.Width = 54;
                ultraGridColumn159.Header.VisiblePosition = 5;
                ultraGridColumn159.Hidden = true;
                ultraGridColumn160.Header.VisiblePosition = 6;
                ultraGridColumn160.Hidden = true;
                ultraGridColumn161.Header.VisiblePosition = 7;
                ultraGridColumn161.Hidden = true;
                ultraGridColumn162.Header.VisiblePosition = 8;
                ultraGridColumn162.Hidden = true;
                ultraGridColumn163.Header.VisiblePosition = 9;
                ultraGridColumn163.Hidden = true;
                ultraGridColumn164.Header.VisiblePosition = 11;
                ultraGridColumn164.Hidden = true;
                ultraGridColumn165.Header.VisiblePosition = 10;
                ultraGridColumn165.Hidden = true;
                ultraGridColumn166.Header.VisiblePosition = 12;
                ultraGridColumn166.Hidden = true;
                ultraGridColumn167.Header.VisiblePosition = 13;
                ultraGridColumn167.Hidden = true;
                ultraGridColumn168.Header.VisiblePosition = 14;
                ultraGridColumn168.Hidden = true;
                ultraGridColumn169.Header.VisiblePosition = 15;
                ultraGridColumn169.Hidden = true;
                ultraGridColumn170.Header.VisiblePosition = 16;
                ultraGridColumn170.Hidden = true;
                ultraGridColumn171.Header.VisiblePosition = 17;
                ultraGridColumn171.Hidden = true;
                ultraGridColumn172.Header.VisiblePosition = 18;
                ultraGridColumn172.Hidden = true;
                ultraGridColumn173.Header.VisiblePosition = 19;
                ultraGridColumn173.Hidden = true;
                ultraGridColumn174.Header.VisiblePosition = 20;
                ultraGridColumn174.Hidden = true;
                ultraGridColumn175.Header.VisiblePosition = 21;
                ultraGridColumn175.Hidden = true;
                band23.Columns.AddRange(new object[] {
            ultraGridColumn154,
            ultraGridColumn155,
            ultraGridColumn156,
            ultraGridColumn157,
            ultraGridColumn158,
            ultraGridColumn159,
            ultraGridColumn160,
            ultraGridColumn161,
            ultraGridColumn162,
            ultraGridColumn163,
            ultraGridColumn164,
            ultraGridColumn165,
            ultraGridColumn166,
            ultraGridColumn167,
            ultraGridColumn168,
            ultraGridColumn169,
            ultraGridColumn170,
            ultraGridColumn171,
            ultraGridColumn172,
            ultraGridColumn173,
            ultraGridColumn174,
            ultraGridColumn175});
                band23.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                this.ugFCUModel.DisplayLayout.BandsSerializer.Add(band23);
                this.ugFCUModel.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                this.ugFCUModel.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.True;
                appearance67.BackColor = System.Drawing.SystemColors.ActiveBorder;
                appearance67.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance67.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                appearance67.BorderColor = System.Drawing.SystemColors.Window;
                this.ugFCUModel.DisplayLayout.GroupByBox.Appearance = appearance67;
                appearance68.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugFCUModel.DisplayLayout.GroupByBox.BandLabelAppearance = appearance68;
                this.ugFCUModel.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                appearance69.BackColor = System.Drawing.SystemColors.ControlLightLight;
                appearance69.BackColor2 = System.Drawing.SystemColors.Control;
                appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance69.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugFCUModel.DisplayLayout.GroupByBox.PromptAppearance = appearance69;
                this.ugFCUModel.DisplayLayout.MaxColScrollRegions = 1;
                this.ugFCUModel.DisplayLayout.MaxRowScrollRegions = 1;
                appearance70.BackColor = System.Drawing.SystemColors.Highlight;
                appearance70.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.ugFCUModel.DisplayLayout.Override.ActiveRowAppearance = appearance70;
                this.ugFCUModel.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
                this.ugFCUModel.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
                appearance71.BackColor = System.Drawing.SystemColors.Window;
                this.ugFCUModel.DisplayLayout.Override.CardAreaAppearance = appearance71;
                appearance72.BorderColor = System.Drawing.Color.Silver;
                appearance72.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                this.ugFCUModel.DisplayLayout.Override.CellAppearance = appearance72;
                this.ugFCUModel.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                this.ugFCUModel.DisplayLayout.Override.CellPadding = 0;
                appearance73.BackColor = System.Drawing.SystemColors.Control;
                appearance73.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance73.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
                appearance73.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance73.BorderColor = System.Drawing.SystemColors.Window;
                this.ugFCUModel.DisplayLayout.Override.GroupByRowAppearance = appearance73;
                appearance74.TextHAlignAsString = "Left";
                this.ugFCUModel.DisplayLayout.Override.HeaderAppearance = appearance74;
                this.ugFCUModel.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
                this.ugFCUModel.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
                appearance75.BackColor = System.Drawing.SystemColors.Window;
                appearance75.BorderColor = System.Drawing.Color.Silver;
                this.ugFCUModel.DisplayLayout.Override.RowAppearance = appearance75;
                this.ugFCUModel.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                this.ugFCUModel.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
                appearance76.BackColor = System.Drawing.SystemColors.ControlLight;
                this.ugFCUModel.DisplayLayout.Override.TemplateAddRowAppearance = appearance76;
                this.ugFCUModel.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
                this.ugFCUModel.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
                this.ugFCUModel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.ugFCUModel.Location = new System.Drawing.Point(0, 0);
                this.ugFCUModel.Name = "ugFCUModel";
                this.ugFCUModel.Size = new System.Drawing.Size(286, 492);
                this.ugFCUModel.TabIndex = 8;
                this.ugFCUModel.Text = "FCU Model";
                
                // 
                // accessory1
                // 
                this.accessory1.BackColor = System.Drawing.Color.White;
                this.accessory1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.accessory1.Location = new System.Drawing.Point(0, 26);
                this.accessory1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
                this.accessory1.Name = "accessory1";
                this.accessory1.Size = new System.Drawing.Size(325, 569);
                this.accessory1.TabIndex = 11;
                
                // 
                // panel4
                // 
                this.panel4.Controls.Add(this.ugrdSpace);
                this.panel4.Controls.Add(this.panel5);
                this.panel4.Location = new System.Drawing.Point(0, 26);
                this.panel4.Name = "panel4";
                this.panel4.Size = new System.Drawing.Size(325, 545);
                this.panel4.TabIndex = 14;
                
                // 
                // ugrdSpace
                // 
                this.ugrdSpace.AllowDrop = true;
                this.ugrdSpace.DataSource = this.udsSpace;
                appearance77.BackColor = System.Drawing.SystemColors.Window;
                appearance77.BorderColor = System.Drawing.SystemColors.InactiveCaption;
                this.ugrdSpace.DisplayLayout.Appearance = appearance77;
                this.ugrdSpace.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
                InitializeComponentPart2();
                InitializeComponentPart3();
                InitializeComponentPart4();
                InitializeComponentPart5();
                InitializeComponentPart6();
                InitializeComponentPart7();
                InitializeComponentPart8();
                InitializeComponentPart9();
            }
        #endregion
    }
}
