/*
 * Defines the outdoor and FCU data-source columns, lays out the FCU grid under nested header
 * groups, and wires its event handlers.
 */
namespace DVMPro.UserControls {
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinToolbars;
	using System;
	using Infragistics.Win.UltraWinDataSource;
	using Infragistics.Win.UltraWinTabControl;
	using DevExpress.XtraVerticalGrid.Rows;
	using DevExpress.XtraVerticalGrid;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinEditors;
	
	public partial class IndoorMgr : System.Windows.Forms.UserControl {

		/// <summary>
		/// The grid band key "fcu" matches udsFCU's band key, and each ParentGroupIndex is the
		/// group's position in Groups.AddRange (indoorCoolingGroup 0, NewGroup0 7), so keep that
		/// order.
		/// </summary>
		private void InitializeComponentPart6() {
			Infragistics.Win.UltraWinDataSource.UltraDataBand chillerFcuBand = new Infragistics.Win.UltraWinDataSource.UltraDataBand("indoor");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn chillerId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn chillerName_ = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn indoorName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn indoorDBID = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn indoorName_ = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn modelName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("modelNM");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn coolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn heatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn sCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn sHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sHeatingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn combCooling = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("combCooling");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn combHeating = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("combHeating");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn volLower = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("volLower");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn cbHyRateCool = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cbHyRateCool");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn cbHyRateHeat = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cbHyRateHeat");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn cbHyConcurrent = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cbHyConcurrent");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn sysType = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sysType");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn volUpper = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("volUpper");
			Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand chillerFCUBand = new Infragistics.Win.UltraWinGrid.UltraGridBand("fcu", -1);
			Infragistics.Win.UltraWinGrid.UltraGridColumn fcuNMColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
			Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn fcuModelColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("modelNM");
			Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn coolingTCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
			Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn coolingSHCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHC");
			Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn heatingTCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
			Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn flowRateColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("flowRate");
			Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn roomIDColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("roomID");
			Infragistics.Win.UltraWinGrid.UltraGridColumn roomNMColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("roomNM");
			Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn rCoolingTCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rCoolingTC");
			Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn rCoolingSHCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rCoolingSHC");
			Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn rHeatingTCColumn = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rHeatingTC");
			Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridColumn chillerId_1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("chillerId");
			Infragistics.Win.UltraWinGrid.UltraGridColumn fcuId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fcuId");
			Infragistics.Win.UltraWinGrid.UltraGridGroup indoorCoolingGroup = new Infragistics.Win.UltraWinGrid.UltraGridGroup("indoorCoolingGroup", 1854315751);
			Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup indoorHeatingGroup = new Infragistics.Win.UltraWinGrid.UltraGridGroup("indoorHeatingGroup", 1854315752);
			Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup NewGroup1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup1", 1854315753);
			Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup NewGroup5 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup5", 1854315754);
			Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup rCoolingGroup = new Infragistics.Win.UltraWinGrid.UltraGridGroup("rCoolingGroup", 1854315755);
			Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup rHeatingGroup = new Infragistics.Win.UltraWinGrid.UltraGridGroup("rHeatingGroup", 1854315756);
			Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup NewGroup8 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup8", 1854315757);
			Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridGroup NewGroup0 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup0", 1854315758);
			Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDataSource.UltraDataColumn fcuNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn modelName_2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("modelNM");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn coolingTC_1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn coolingSHC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingSHC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn heatingTC_1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn flowRate = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("flowRate");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn roomID = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("roomID");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn roomNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("roomNM");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn rCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("rCoolingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn rCoolingSHC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("rCoolingSHC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn rHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("rHeatingTC");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn chillerId_2 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("chillerId");
			Infragistics.Win.UltraWinDataSource.UltraDataColumn fcuId_1 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fcuId");
			Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
			chillerFcuBand.Columns.AddRange(new object[] {
            chillerId,
            chillerName_});
			this.udsOutdoor.Band.ChildBands.AddRange(new object[] {
            chillerFcuBand});
			coolingTC.DataType = typeof(double);
			heatingTC.DataType = typeof(double);
			sCoolingTC.DataType = typeof(double);
			sHeatingTC.DataType = typeof(double);
			combCooling.DataType = typeof(double);
			combHeating.DataType = typeof(double);
			cbHyRateCool.DataType = typeof(double);
			cbHyRateHeat.DataType = typeof(double);
			this.udsOutdoor.Band.Columns.AddRange(new object[] {
            indoorName,
            indoorDBID,
            indoorName_,
            modelName,
            coolingTC,
            heatingTC,
            sCoolingTC,
            sHeatingTC,
            combCooling,
            combHeating,
            volLower,
            cbHyRateCool,
            cbHyRateHeat,
            cbHyConcurrent,
            sysType,
            volUpper});
			this.udsOutdoor.Band.Key = "outdoor";
			// 
			// pnlChillerMain
			// 
			this.pnlChillerMain.Controls.Add(this.splitChiller);
			this.pnlChillerMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlChillerMain.Location = new System.Drawing.Point(0, 0);
			this.pnlChillerMain.Name = "pnlChillerMain";
			this.pnlChillerMain.Size = new System.Drawing.Size(374, 574);
			this.pnlChillerMain.TabIndex = 11;
			// 
			// splitChiller
			// 
			this.splitChiller.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitChiller.Location = new System.Drawing.Point(0, 0);
			this.splitChiller.Name = "splitChiller";
			this.splitChiller.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitChiller.Panel1
			// 
			this.splitChiller.Panel1.Controls.Add(this.ugFCUList);
			// 
			// splitChiller.Panel2
			// 
			this.splitChiller.Panel2.Controls.Add(this.ugChiller);
			this.splitChiller.Size = new System.Drawing.Size(374, 574);
			this.splitChiller.SplitterDistance = 285;
			this.splitChiller.TabIndex = 0;
			// 
			// ugFCUList
			// 
			this.ugFCUList.AllowDrop = true;
			this.ugFCUList.DataSource = this.udsFCU;
			appearance32.BackColor = System.Drawing.SystemColors.Window;
			appearance32.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugFCUList.DisplayLayout.Appearance = appearance32;
			appearance33.TextHAlignAsString = "Center";
			fcuNMColumn.Header.Appearance = appearance33;
			fcuNMColumn.Header.Tag = 30035;
			fcuNMColumn.Header.VisiblePosition = 0;
			fcuNMColumn.RowLayoutColumnInfo.OriginX = 0;
			fcuNMColumn.RowLayoutColumnInfo.OriginY = 0;
			fcuNMColumn.RowLayoutColumnInfo.ParentGroupIndex = 2;
			fcuNMColumn.RowLayoutColumnInfo.ParentGroupKey = "NewGroup1";
			fcuNMColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 76);
			fcuNMColumn.RowLayoutColumnInfo.SpanX = 2;
			fcuNMColumn.RowLayoutColumnInfo.SpanY = 4;
			fcuModelColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			appearance34.TextHAlignAsString = "Center";
			fcuModelColumn.Header.Appearance = appearance34;
			fcuModelColumn.Header.Tag = 30036;
			fcuModelColumn.Header.VisiblePosition = 1;
			fcuModelColumn.RowLayoutColumnInfo.OriginX = 2;
			fcuModelColumn.RowLayoutColumnInfo.OriginY = 0;
			fcuModelColumn.RowLayoutColumnInfo.ParentGroupIndex = 2;
			fcuModelColumn.RowLayoutColumnInfo.ParentGroupKey = "NewGroup1";
			fcuModelColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 76);
			fcuModelColumn.RowLayoutColumnInfo.SpanX = 2;
			fcuModelColumn.RowLayoutColumnInfo.SpanY = 4;
			appearance35.TextHAlignAsString = "Right";
			appearance35.TextVAlignAsString = "Middle";
			coolingTCColumn.CellAppearance = appearance35;
			appearance36.TextHAlignAsString = "Center";
			coolingTCColumn.Header.Appearance = appearance36;
			coolingTCColumn.Header.Tag = 30419;
			coolingTCColumn.Header.VisiblePosition = 2;
			coolingTCColumn.RowLayoutColumnInfo.OriginX = 0;
			coolingTCColumn.RowLayoutColumnInfo.OriginY = 0;
			coolingTCColumn.RowLayoutColumnInfo.ParentGroupIndex = 0;
			coolingTCColumn.RowLayoutColumnInfo.ParentGroupKey = "indoorCoolingGroup";
			coolingTCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
			coolingTCColumn.RowLayoutColumnInfo.SpanX = 2;
			coolingTCColumn.RowLayoutColumnInfo.SpanY = 2;
			appearance37.TextHAlignAsString = "Right";
			appearance37.TextVAlignAsString = "Middle";
			coolingSHCColumn.CellAppearance = appearance37;
			appearance38.TextHAlignAsString = "Center";
			coolingSHCColumn.Header.Appearance = appearance38;
			coolingSHCColumn.Header.Tag = 30420;
			coolingSHCColumn.Header.VisiblePosition = 3;
			coolingSHCColumn.RowLayoutColumnInfo.OriginX = 2;
			coolingSHCColumn.RowLayoutColumnInfo.OriginY = 0;
			coolingSHCColumn.RowLayoutColumnInfo.ParentGroupIndex = 0;
			coolingSHCColumn.RowLayoutColumnInfo.ParentGroupKey = "indoorCoolingGroup";
			coolingSHCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
			coolingSHCColumn.RowLayoutColumnInfo.SpanX = 2;
			coolingSHCColumn.RowLayoutColumnInfo.SpanY = 2;
			appearance39.TextHAlignAsString = "Right";
			appearance39.TextVAlignAsString = "Middle";
			heatingTCColumn.CellAppearance = appearance39;
			appearance40.TextHAlignAsString = "Center";
			heatingTCColumn.Header.Appearance = appearance40;
			heatingTCColumn.Header.Tag = 30419;
			heatingTCColumn.Header.VisiblePosition = 4;
			heatingTCColumn.RowLayoutColumnInfo.OriginX = 0;
			heatingTCColumn.RowLayoutColumnInfo.OriginY = 0;
			heatingTCColumn.RowLayoutColumnInfo.ParentGroupIndex = 1;
			heatingTCColumn.RowLayoutColumnInfo.ParentGroupKey = "indoorHeatingGroup";
			heatingTCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
			heatingTCColumn.RowLayoutColumnInfo.SpanX = 2;
			heatingTCColumn.RowLayoutColumnInfo.SpanY = 2;
			appearance41.TextHAlignAsString = "Right";
			appearance41.TextVAlignAsString = "Middle";
			flowRateColumn.CellAppearance = appearance41;
			appearance42.TextHAlignAsString = "Center";
			flowRateColumn.Header.Appearance = appearance42;
			flowRateColumn.Header.Tag = "%flowRate%";
			flowRateColumn.Header.VisiblePosition = 5;
			flowRateColumn.RowLayoutColumnInfo.OriginX = 0;
			flowRateColumn.RowLayoutColumnInfo.OriginY = 0;
			flowRateColumn.RowLayoutColumnInfo.ParentGroupIndex = 7;
			flowRateColumn.RowLayoutColumnInfo.ParentGroupKey = "NewGroup0";
			flowRateColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 50);
			flowRateColumn.RowLayoutColumnInfo.SpanX = 2;
			flowRateColumn.RowLayoutColumnInfo.SpanY = 2;
			roomIDColumn.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			roomIDColumn.Header.VisiblePosition = 6;
			roomIDColumn.Hidden = true;
			roomIDColumn.RowLayoutColumnInfo.OriginX = 28;
			roomIDColumn.RowLayoutColumnInfo.OriginY = 0;
			roomIDColumn.RowLayoutColumnInfo.SpanX = 2;
			roomIDColumn.RowLayoutColumnInfo.SpanY = 2;
			appearance43.TextHAlignAsString = "Center";
			roomNMColumn.CellAppearance = appearance43;
			appearance44.TextHAlignAsString = "Center";
			roomNMColumn.Header.Appearance = appearance44;
			roomNMColumn.Header.Tag = 30035;
			roomNMColumn.Header.VisiblePosition = 7;
			appearance45.TextVAlignAsString = "Middle";
			roomNMColumn.MergedCellAppearance = appearance45;
			roomNMColumn.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			roomNMColumn.RowLayoutColumnInfo.OriginX = 0;
			roomNMColumn.RowLayoutColumnInfo.OriginY = 0;
			roomNMColumn.RowLayoutColumnInfo.ParentGroupIndex = 3;
			roomNMColumn.RowLayoutColumnInfo.ParentGroupKey = "NewGroup5";
			roomNMColumn.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 17);
			roomNMColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 76);
			roomNMColumn.RowLayoutColumnInfo.SpanX = 2;
			roomNMColumn.RowLayoutColumnInfo.SpanY = 4;
			appearance46.TextHAlignAsString = "Right";
			rCoolingTCColumn.CellAppearance = appearance46;
			rCoolingTCColumn.Format = "0.00";
			appearance47.TextHAlignAsString = "Center";
			rCoolingTCColumn.Header.Appearance = appearance47;
			rCoolingTCColumn.Header.Tag = 30419;
			rCoolingTCColumn.Header.VisiblePosition = 8;
			appearance48.TextVAlignAsString = "Middle";
			rCoolingTCColumn.MergedCellAppearance = appearance48;
			rCoolingTCColumn.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			rCoolingTCColumn.RowLayoutColumnInfo.OriginX = 0;
			rCoolingTCColumn.RowLayoutColumnInfo.OriginY = 0;
			rCoolingTCColumn.RowLayoutColumnInfo.ParentGroupIndex = 4;
			rCoolingTCColumn.RowLayoutColumnInfo.ParentGroupKey = "rCoolingGroup";
			rCoolingTCColumn.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 17);
			rCoolingTCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
			rCoolingTCColumn.RowLayoutColumnInfo.SpanX = 2;
			rCoolingTCColumn.RowLayoutColumnInfo.SpanY = 1;
			appearance49.TextHAlignAsString = "Right";
			rCoolingSHCColumn.CellAppearance = appearance49;
			rCoolingSHCColumn.Format = "0.00";
			appearance50.TextHAlignAsString = "Center";
			rCoolingSHCColumn.Header.Appearance = appearance50;
			rCoolingSHCColumn.Header.Tag = 30420;
			rCoolingSHCColumn.Header.VisiblePosition = 9;
			appearance51.TextVAlignAsString = "Middle";
			rCoolingSHCColumn.MergedCellAppearance = appearance51;
			rCoolingSHCColumn.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			rCoolingSHCColumn.RowLayoutColumnInfo.OriginX = 2;
			rCoolingSHCColumn.RowLayoutColumnInfo.OriginY = 0;
			rCoolingSHCColumn.RowLayoutColumnInfo.ParentGroupIndex = 4;
			rCoolingSHCColumn.RowLayoutColumnInfo.ParentGroupKey = "rCoolingGroup";
			rCoolingSHCColumn.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 17);
			rCoolingSHCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
			rCoolingSHCColumn.RowLayoutColumnInfo.SpanX = 2;
			rCoolingSHCColumn.RowLayoutColumnInfo.SpanY = 1;
			appearance52.TextHAlignAsString = "Right";
			rHeatingTCColumn.CellAppearance = appearance52;
			rHeatingTCColumn.Format = "0.00";
			appearance53.TextHAlignAsString = "Center";
			rHeatingTCColumn.Header.Appearance = appearance53;
			rHeatingTCColumn.Header.Tag = 30419;
			rHeatingTCColumn.Header.VisiblePosition = 10;
			appearance54.TextVAlignAsString = "Middle";
			rHeatingTCColumn.MergedCellAppearance = appearance54;
			rHeatingTCColumn.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
			rHeatingTCColumn.RowLayoutColumnInfo.OriginX = 0;
			rHeatingTCColumn.RowLayoutColumnInfo.OriginY = 0;
			rHeatingTCColumn.RowLayoutColumnInfo.ParentGroupIndex = 5;
			rHeatingTCColumn.RowLayoutColumnInfo.ParentGroupKey = "rHeatingGroup";
			rHeatingTCColumn.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 17);
			rHeatingTCColumn.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 25);
			rHeatingTCColumn.RowLayoutColumnInfo.SpanX = 2;
			rHeatingTCColumn.RowLayoutColumnInfo.SpanY = 1;
			chillerId_1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			chillerId_1.Header.VisiblePosition = 11;
			chillerId_1.Hidden = true;
			chillerId_1.RowLayoutColumnInfo.OriginX = 28;
			chillerId_1.RowLayoutColumnInfo.OriginY = 0;
			chillerId_1.RowLayoutColumnInfo.SpanX = 2;
			chillerId_1.RowLayoutColumnInfo.SpanY = 2;
			fcuId.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
			fcuId.Header.VisiblePosition = 12;
			fcuId.Hidden = true;
			fcuId.RowLayoutColumnInfo.OriginX = 30;
			fcuId.RowLayoutColumnInfo.OriginY = 0;
			fcuId.RowLayoutColumnInfo.SpanX = 2;
			fcuId.RowLayoutColumnInfo.SpanY = 2;
			chillerFCUBand.Columns.AddRange(new object[] {
            fcuNMColumn,
            fcuModelColumn,
            coolingTCColumn,
            coolingSHCColumn,
            heatingTCColumn,
            flowRateColumn,
            roomIDColumn,
            roomNMColumn,
            rCoolingTCColumn,
            rCoolingSHCColumn,
            rHeatingTCColumn,
            chillerId_1,
            fcuId});
			appearance55.TextHAlignAsString = "Center";
			appearance55.TextVAlignAsString = "Middle";
			indoorCoolingGroup.Header.Appearance = appearance55;
			indoorCoolingGroup.Header.Caption = "냉방";
			indoorCoolingGroup.Header.Tag = 30033;
			indoorCoolingGroup.Key = "indoorCoolingGroup";
			indoorCoolingGroup.RowLayoutGroupInfo.LabelSpan = 1;
			indoorCoolingGroup.RowLayoutGroupInfo.OriginX = 4;
			indoorCoolingGroup.RowLayoutGroupInfo.OriginY = 0;
			indoorCoolingGroup.RowLayoutGroupInfo.ParentGroupIndex = 2;
			indoorCoolingGroup.RowLayoutGroupInfo.ParentGroupKey = "NewGroup1";
			indoorCoolingGroup.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
			indoorCoolingGroup.RowLayoutGroupInfo.SpanX = 4;
			indoorCoolingGroup.RowLayoutGroupInfo.SpanY = 3;
			appearance56.TextHAlignAsString = "Center";
			appearance56.TextVAlignAsString = "Middle";
			indoorHeatingGroup.Header.Appearance = appearance56;
			indoorHeatingGroup.Header.Caption = "난방";
			indoorHeatingGroup.Header.Tag = 30034;
			indoorHeatingGroup.Key = "indoorHeatingGroup";
			indoorHeatingGroup.RowLayoutGroupInfo.LabelSpan = 1;
			indoorHeatingGroup.RowLayoutGroupInfo.OriginX = 8;
			indoorHeatingGroup.RowLayoutGroupInfo.OriginY = 0;
			indoorHeatingGroup.RowLayoutGroupInfo.ParentGroupIndex = 2;
			indoorHeatingGroup.RowLayoutGroupInfo.ParentGroupKey = "NewGroup1";
			indoorHeatingGroup.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
			indoorHeatingGroup.RowLayoutGroupInfo.SpanX = 2;
			indoorHeatingGroup.RowLayoutGroupInfo.SpanY = 3;
			appearance57.TextHAlignAsString = "Center";
			appearance57.TextVAlignAsString = "Middle";
			NewGroup1.Header.Appearance = appearance57;
			NewGroup1.Header.Caption = "FCU";
			NewGroup1.Key = "NewGroup1";
			NewGroup1.RowLayoutGroupInfo.LabelSpan = 1;
			NewGroup1.RowLayoutGroupInfo.OriginX = 8;
			NewGroup1.RowLayoutGroupInfo.OriginY = 0;
			NewGroup1.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
			NewGroup1.RowLayoutGroupInfo.SpanX = 12;
			NewGroup1.RowLayoutGroupInfo.SpanY = 5;
			appearance58.TextHAlignAsString = "Center";
			appearance58.TextVAlignAsString = "Middle";
			NewGroup5.Header.Appearance = appearance58;
			NewGroup5.Header.Caption = "실";
			NewGroup5.Header.Tag = 30107;
			NewGroup5.Key = "NewGroup5";
			NewGroup5.RowLayoutGroupInfo.LabelSpan = 1;
			NewGroup5.RowLayoutGroupInfo.OriginX = 0;
			NewGroup5.RowLayoutGroupInfo.OriginY = 0;
			NewGroup5.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
			NewGroup5.RowLayoutGroupInfo.SpanX = 8;
			NewGroup5.RowLayoutGroupInfo.SpanY = 5;
			appearance59.TextHAlignAsString = "Center";
			appearance59.TextVAlignAsString = "Middle";
			rCoolingGroup.Header.Appearance = appearance59;
			rCoolingGroup.Header.Caption = "냉방";
			rCoolingGroup.Header.Tag = 30033;
			rCoolingGroup.Key = "rCoolingGroup";
			rCoolingGroup.RowLayoutGroupInfo.LabelSpan = 1;
			rCoolingGroup.RowLayoutGroupInfo.OriginX = 0;
			rCoolingGroup.RowLayoutGroupInfo.OriginY = 0;
			rCoolingGroup.RowLayoutGroupInfo.ParentGroupIndex = 6;
			rCoolingGroup.RowLayoutGroupInfo.ParentGroupKey = "NewGroup8";
			rCoolingGroup.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
			rCoolingGroup.RowLayoutGroupInfo.SpanX = 4;
			rCoolingGroup.RowLayoutGroupInfo.SpanY = 2;
			appearance60.TextHAlignAsString = "Center";
			appearance60.TextVAlignAsString = "Middle";
			rHeatingGroup.Header.Appearance = appearance60;
			rHeatingGroup.Header.Caption = "난방";
			rHeatingGroup.Header.Tag = 30034;
			rHeatingGroup.Key = "rHeatingGroup";
			rHeatingGroup.RowLayoutGroupInfo.LabelSpan = 1;
			rHeatingGroup.RowLayoutGroupInfo.OriginX = 4;
			rHeatingGroup.RowLayoutGroupInfo.OriginY = 0;
			rHeatingGroup.RowLayoutGroupInfo.ParentGroupIndex = 6;
			rHeatingGroup.RowLayoutGroupInfo.ParentGroupKey = "NewGroup8";
			rHeatingGroup.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
			rHeatingGroup.RowLayoutGroupInfo.SpanX = 2;
			rHeatingGroup.RowLayoutGroupInfo.SpanY = 2;
			appearance61.TextHAlignAsString = "Center";
			appearance61.TextVAlignAsString = "Middle";
			NewGroup8.Header.Appearance = appearance61;
			NewGroup8.Header.Caption = "요구부하";
			NewGroup8.Header.Tag = 30064;
			NewGroup8.Key = "NewGroup8";
			NewGroup8.RowLayoutGroupInfo.LabelSpan = 1;
			NewGroup8.RowLayoutGroupInfo.OriginX = 2;
			NewGroup8.RowLayoutGroupInfo.OriginY = 0;
			NewGroup8.RowLayoutGroupInfo.ParentGroupIndex = 3;
			NewGroup8.RowLayoutGroupInfo.ParentGroupKey = "NewGroup5";
			NewGroup8.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
			NewGroup8.RowLayoutGroupInfo.SpanX = 6;
			NewGroup8.RowLayoutGroupInfo.SpanY = 3;
			appearance62.TextHAlignAsString = "Center";
			appearance62.TextVAlignAsString = "Middle";
			NewGroup0.Header.Appearance = appearance62;
			NewGroup0.Header.Caption = "유량";
			NewGroup0.Header.Tag = 30501;
			NewGroup0.Key = "NewGroup0";
			NewGroup0.RowLayoutGroupInfo.LabelSpan = 1;
			NewGroup0.RowLayoutGroupInfo.OriginX = 10;
			NewGroup0.RowLayoutGroupInfo.OriginY = 0;
			NewGroup0.RowLayoutGroupInfo.ParentGroupIndex = 2;
			NewGroup0.RowLayoutGroupInfo.ParentGroupKey = "NewGroup1";
			NewGroup0.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
			NewGroup0.RowLayoutGroupInfo.SpanX = 2;
			NewGroup0.RowLayoutGroupInfo.SpanY = 3;
			chillerFCUBand.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            indoorCoolingGroup,
            indoorHeatingGroup,
            NewGroup1,
            NewGroup5,
            rCoolingGroup,
            rHeatingGroup,
            NewGroup8,
            NewGroup0});
			appearance63.TextHAlignAsString = "Center";
			appearance63.TextVAlignAsString = "Middle";
			chillerFCUBand.Header.Appearance = appearance63;
			chillerFCUBand.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
			this.ugFCUList.DisplayLayout.BandsSerializer.Add(chillerFCUBand);
			this.ugFCUList.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			appearance64.BackColor = System.Drawing.SystemColors.ActiveBorder;
			appearance64.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance64.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
			appearance64.BorderColor = System.Drawing.SystemColors.Window;
			this.ugFCUList.DisplayLayout.GroupByBox.Appearance = appearance64;
			appearance65.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugFCUList.DisplayLayout.GroupByBox.BandLabelAppearance = appearance65;
			this.ugFCUList.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.ugFCUList.DisplayLayout.GroupByBox.Hidden = true;
			appearance66.BackColor = System.Drawing.SystemColors.ControlLightLight;
			appearance66.BackColor2 = System.Drawing.SystemColors.Control;
			appearance66.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance66.ForeColor = System.Drawing.SystemColors.GrayText;
			this.ugFCUList.DisplayLayout.GroupByBox.PromptAppearance = appearance66;
			this.ugFCUList.DisplayLayout.MaxColScrollRegions = 1;
			this.ugFCUList.DisplayLayout.MaxRowScrollRegions = 1;
			this.ugFCUList.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
			this.ugFCUList.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
			this.ugFCUList.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
			appearance67.BackColor = System.Drawing.SystemColors.Window;
			this.ugFCUList.DisplayLayout.Override.CardAreaAppearance = appearance67;
			appearance68.BorderColor = System.Drawing.Color.Silver;
			appearance68.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
			this.ugFCUList.DisplayLayout.Override.CellAppearance = appearance68;
			this.ugFCUList.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
			this.ugFCUList.DisplayLayout.Override.CellPadding = 0;
			appearance69.BackColor = System.Drawing.SystemColors.Control;
			appearance69.BackColor2 = System.Drawing.SystemColors.ControlDark;
			appearance69.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
			appearance69.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance69.BorderColor = System.Drawing.SystemColors.Window;
			this.ugFCUList.DisplayLayout.Override.GroupByRowAppearance = appearance69;
			appearance70.TextHAlignAsString = "Left";
			this.ugFCUList.DisplayLayout.Override.HeaderAppearance = appearance70;
			this.ugFCUList.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortSingle;
			this.ugFCUList.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
			this.ugFCUList.DisplayLayout.Override.MergedCellContentArea = Infragistics.Win.UltraWinGrid.MergedCellContentArea.VisibleRect;
			appearance71.BackColor = System.Drawing.SystemColors.Window;
			appearance71.BorderColor = System.Drawing.Color.Silver;
			this.ugFCUList.DisplayLayout.Override.RowAppearance = appearance71;
			this.ugFCUList.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ugFCUList.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.ugFCUList.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
			appearance72.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ugFCUList.DisplayLayout.Override.TemplateAddRowAppearance = appearance72;
			this.ugFCUList.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ugFCUList.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ugFCUList.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
			this.ugFCUList.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ugFCUList.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ugFCUList.Location = new System.Drawing.Point(0, 0);
			this.ugFCUList.Name = "ugFCUList";
			this.ugFCUList.Size = new System.Drawing.Size(374, 285);
			this.ugFCUList.TabIndex = 11;
			this.ugFCUList.Text = "FCU & Room List";
			this.ugFCUList.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugFCUList_AfterCellUpdate);
			this.ugFCUList.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugFCUList_InitializeLayout);
			this.ugFCUList.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugFCUList_InitializeRow);
			this.ugFCUList.AfterRowActivate += new System.EventHandler(this.ugFCUList_AfterRowActivate);
			this.ugFCUList.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugFCUList_AfterSelectChange);
			this.ugFCUList.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ugFCUList_BeforeEnterEditMode);
			this.ugFCUList.BeforeExitEditMode += new Infragistics.Win.UltraWinGrid.BeforeExitEditModeEventHandler(this.ugFCUList_BeforeExitEditMode);
			this.ugFCUList.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugFCUList_SelectionDrag);
			this.ugFCUList.ClickCell += new Infragistics.Win.UltraWinGrid.ClickCellEventHandler(this.ugFCUList_ClickCell);
			this.ugFCUList.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ugFCUList_DoubleClickCell);
			this.ugFCUList.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugrdFCU_DragDrop);
			this.ugFCUList.DragOver += new System.Windows.Forms.DragEventHandler(this.ugrdFCUList_DragOver);
			this.ugFCUList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugFCUList_KeyDown);
			this.ugFCUList.Leave += new System.EventHandler(this.ugFCUList_Leave);
			// 
			// udsFCU
			// 
			coolingTC_1.DataType = typeof(double);
			coolingSHC.DataType = typeof(double);
			heatingTC_1.DataType = typeof(double);
			flowRate.DataType = typeof(double);
			rCoolingTC.DataType = typeof(double);
			rCoolingSHC.DataType = typeof(double);
			rHeatingTC.DataType = typeof(double);
			this.udsFCU.Band.Columns.AddRange(new object[] {
            fcuNM,
            modelName_2,
            coolingTC_1,
            coolingSHC,
            heatingTC_1,
            flowRate,
            roomID,
            roomNM,
            rCoolingTC,
            rCoolingSHC,
            rHeatingTC,
            chillerId_2,
            fcuId_1});
			this.udsFCU.Band.Key = "fcu";
			this.udsFCU.RowDeleting += new Infragistics.Win.UltraWinDataSource.RowDeletingEventHandler(this.udsFCU_RowDeleting);
			// 
			// ugChiller
			// 
			this.ugChiller.AllowDrop = true;
			this.ugChiller.DataSource = this.udsChiller;
			appearance73.BackColor = System.Drawing.SystemColors.Window;
			appearance73.BorderColor = System.Drawing.SystemColors.InactiveCaption;
			this.ugChiller.DisplayLayout.Appearance = appearance73;
		}
	}
}
