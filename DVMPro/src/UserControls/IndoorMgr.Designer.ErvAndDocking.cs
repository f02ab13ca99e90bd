/*
 * Configures the ERV grid's columns, grouped efficiency headers, event handlers and matching
 * data-source columns, then the left and right tabbed dock panes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Elravex.DVM;
using System.Data.Common;
using Infragistics.Win;
using DVMPro.UserControls;

namespace DVMPro.UserControls
{
    public partial class IndoorMgr : UserControl
    {
        #region Designer generated code

        /// <summary>
        /// Grid column keys mirror the udsERV column keys, and each ParentGroupKey must equal a
        /// group's Key for the group layout to place that column.
        /// </summary>
        private void InitializeComponentPart8()
        {
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("erv", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_ID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_OD_ID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorID");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_OD_Name = new Infragistics.Win.UltraWinGrid.UltraGridColumn("odName");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_OD_Model = new Infragistics.Win.UltraWinGrid.UltraGridColumn("odModelNM");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_ID1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_GRP_Name = new Infragistics.Win.UltraWinGrid.UltraGridColumn("groupNM");
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Name = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inName");
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Model = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inModelNM");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_InDef_Cool = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_InDef_SH = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHC");
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_InDef_Heat = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Fan_Airflow = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fanAirflowTurbo");
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Eff_Cool = new Infragistics.Win.UltraWinGrid.UltraGridColumn("temperEffCooling");
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Eff_Heat = new Infragistics.Win.UltraWinGrid.UltraGridColumn("temperEffHeating");
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Eff_Cool1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("elecHeatEffCooling");
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ucERV_Eff_Heat1 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("elecHeatEffHeating");
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance92 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ucERV_Group_EffBasic = new Infragistics.Win.UltraWinGrid.UltraGridGroup("EffBasicGroup", 1854315751);
            Infragistics.Win.Appearance appearance93 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ucERV_Group_EffValid = new Infragistics.Win.UltraWinGrid.UltraGridGroup("EffValidGroup", 1854315752);
            Infragistics.Win.Appearance appearance95 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance96 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance97 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance98 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance99 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance100 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance101 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance102 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance103 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance104 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance105 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance106 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn19 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn20 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("outdoorID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn21 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("odName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn22 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("odModelNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn23 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("indoorID");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn24 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("groupNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn25 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inName");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn26 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inModelNM");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn27 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn28 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingSHC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn29 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn30 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fanAirflowTurbo");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn31 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("temperEffCooling");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn32 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("temperEffHeating");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn33 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("elecHeatEffCooling");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn34 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("elecHeatEffHeating");
            Infragistics.Win.UltraWinDock.DockAreaPane ampIndoorMgr_IndoorMgrDockGrp;
            Infragistics.Win.UltraWinDock.DockableControlPane ampIndoorMgr_AddIndoor;
            Infragistics.Win.UltraWinDock.DockableControlPane ampIndoorMgr_Accessory;
            Infragistics.Win.UltraWinDock.DockAreaPane cpeIndoorMgr_DockAreaRight;
            Infragistics.Win.UltraWinDock.DockableControlPane cpaIndoorMgr_Space;
            Infragistics.Win.UltraWinDock.DockableControlPane cpaIndoorMgr_Prop;
            ampIndoorMgr_IndoorMgrDockGrp = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("dbe512f2-b256-49e1-a714-6cb8321fbc3d"));
            ampIndoorMgr_AddIndoor = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("6f4878c0-c9a3-490f-8d87-ff5396ca51ca"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("dbe512f2-b256-49e1-a714-6cb8321fbc3d"), -1);
            ampIndoorMgr_Accessory = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("031eab97-7e38-42e4-9220-28806519ba39"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("dbe512f2-b256-49e1-a714-6cb8321fbc3d"), -1);
            cpeIndoorMgr_DockAreaRight = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("ca4cbc45-97fe-4f61-b75a-fc33a3520e49"));
            cpaIndoorMgr_Space = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("76b9e49e-347f-42e2-8123-b10f2be4d033"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("ca4cbc45-97fe-4f61-b75a-fc33a3520e49"), -1);
            cpaIndoorMgr_Prop = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("4b91f942-f121-49e3-bedd-a140e97e1048"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("ca4cbc45-97fe-4f61-b75a-fc33a3520e49"), -1);
            object[] ultraGridColumns19;
            Infragistics.Win.UltraWinGrid.UltraGridGroup[] ultraGridGroups2;
            appearance59.TextHAlignAsString = "Center";
            appearance59.TextVAlignAsString = "Middle";
            ucERV_ID.CellAppearance = appearance59;
            appearance60.TextHAlignAsString = "Center";
            appearance60.TextVAlignAsString = "Middle";
            ucERV_ID.Header.Appearance = appearance60;
            ucERV_ID.Header.VisiblePosition = 7;
            ucERV_ID.Hidden = true;
            appearance61.TextHAlignAsString = "Center";
            appearance61.TextVAlignAsString = "Middle";
            ucERV_OD_ID.CellAppearance = appearance61;
            appearance62.TextHAlignAsString = "Center";
            appearance62.TextVAlignAsString = "Middle";
            ucERV_OD_ID.Header.Appearance = appearance62;
            ucERV_OD_ID.Header.VisiblePosition = 8;
            ucERV_OD_ID.Hidden = true;
            appearance63.TextHAlignAsString = "Center";
            appearance63.TextVAlignAsString = "Middle";
            ucERV_OD_Name.CellAppearance = appearance63;
            appearance64.TextHAlignAsString = "Center";
            appearance64.TextVAlignAsString = "Middle";
            ucERV_OD_Name.Header.Appearance = appearance64;
            ucERV_OD_Name.Header.VisiblePosition = 9;
            ucERV_OD_Name.Hidden = true;
            appearance65.TextHAlignAsString = "Center";
            appearance65.TextVAlignAsString = "Middle";
            ucERV_OD_Model.CellAppearance = appearance65;
            appearance66.TextHAlignAsString = "Center";
            appearance66.TextVAlignAsString = "Middle";
            ucERV_OD_Model.Header.Appearance = appearance66;
            ucERV_OD_Model.Header.VisiblePosition = 10;
            ucERV_OD_Model.Hidden = true;
            appearance67.TextHAlignAsString = "Center";
            appearance67.TextVAlignAsString = "Middle";
            ucERV_ID1.CellAppearance = appearance67;
            appearance68.TextHAlignAsString = "Center";
            appearance68.TextVAlignAsString = "Middle";
            ucERV_ID1.Header.Appearance = appearance68;
            ucERV_ID1.Header.VisiblePosition = 14;
            ucERV_ID1.Hidden = true;
            appearance69.TextHAlignAsString = "Center";
            ucERV_GRP_Name.CellAppearance = appearance69;
            appearance70.TextHAlignAsString = "Center";
            appearance70.TextVAlignAsString = "Middle";
            ucERV_GRP_Name.Header.Appearance = appearance70;
            ucERV_GRP_Name.Header.Caption = "그룹명";
            ucERV_GRP_Name.Header.Tag = 30512;
            ucERV_GRP_Name.Header.VisiblePosition = 15;
            appearance71.TextVAlignAsString = "Middle";
            ucERV_GRP_Name.MergedCellAppearance = appearance71;
            ucERV_GRP_Name.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Never;
            ucERV_GRP_Name.RowLayoutColumnInfo.OriginX = 0;
            ucERV_GRP_Name.RowLayoutColumnInfo.OriginY = 0;
            ucERV_GRP_Name.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(65, 0);
            ucERV_GRP_Name.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 52);
            ucERV_GRP_Name.RowLayoutColumnInfo.SpanX = 2;
            ucERV_GRP_Name.RowLayoutColumnInfo.SpanY = 4;
            appearance72.TextVAlignAsString = "Middle";
            ucERV_Name.CellAppearance = appearance72;
            ucERV_Name.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            appearance73.TextHAlignAsString = "Center";
            appearance73.TextVAlignAsString = "Middle";
            ucERV_Name.Header.Appearance = appearance73;
            ucERV_Name.Header.Caption = "이름";
            ucERV_Name.Header.Tag = 30035;
            ucERV_Name.Header.VisiblePosition = 0;
            appearance74.TextVAlignAsString = "Middle";
            ucERV_Name.MergedCellAppearance = appearance74;
            ucERV_Name.RowLayoutColumnInfo.OriginX = 2;
            ucERV_Name.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Name.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(42, 27);
            ucERV_Name.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 52);
            ucERV_Name.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Name.RowLayoutColumnInfo.SpanY = 4;
            ucERV_Model.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance75.Image = global::DVMPro.Properties.Resources.acc;
            appearance75.TextHAlignAsString = "Left";
            appearance75.TextVAlignAsString = "Middle";
            ucERV_Model.CellAppearance = appearance75;
            appearance76.TextHAlignAsString = "Center";
            appearance76.TextVAlignAsString = "Middle";
            ucERV_Model.Header.Appearance = appearance76;
            ucERV_Model.Header.Caption = "모델명";
            ucERV_Model.Header.Tag = 30517;
            ucERV_Model.Header.VisiblePosition = 1;
            ucERV_Model.RowLayoutColumnInfo.OriginX = 4;
            ucERV_Model.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Model.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(44, 27);
            ucERV_Model.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 52);
            ucERV_Model.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Model.RowLayoutColumnInfo.SpanY = 4;
            appearance77.TextHAlignAsString = "Center";
            appearance77.TextVAlignAsString = "Middle";
            ucERV_InDef_Cool.CellAppearance = appearance77;
            appearance78.TextHAlignAsString = "Center";
            appearance78.TextVAlignAsString = "Middle";
            ucERV_InDef_Cool.Header.Appearance = appearance78;
            ucERV_InDef_Cool.Header.VisiblePosition = 11;
            ucERV_InDef_Cool.Hidden = true;
            appearance79.TextHAlignAsString = "Center";
            appearance79.TextVAlignAsString = "Middle";
            ucERV_InDef_SH.CellAppearance = appearance79;
            appearance80.TextHAlignAsString = "Center";
            appearance80.TextVAlignAsString = "Middle";
            ucERV_InDef_SH.Header.Appearance = appearance80;
            ucERV_InDef_SH.Header.VisiblePosition = 12;
            ucERV_InDef_SH.Hidden = true;
            appearance81.TextHAlignAsString = "Center";
            appearance81.TextVAlignAsString = "Middle";
            ucERV_InDef_Heat.CellAppearance = appearance81;
            appearance82.TextHAlignAsString = "Center";
            appearance82.TextVAlignAsString = "Middle";
            ucERV_InDef_Heat.Header.Appearance = appearance82;
            ucERV_InDef_Heat.Header.VisiblePosition = 13;
            ucERV_InDef_Heat.Hidden = true;
            ucERV_Fan_Airflow.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance83.TextHAlignAsString = "Right";
            appearance83.TextVAlignAsString = "Middle";
            ucERV_Fan_Airflow.CellAppearance = appearance83;
            appearance84.TextHAlignAsString = "Center";
            appearance84.TextVAlignAsString = "Middle";
            ucERV_Fan_Airflow.Header.Appearance = appearance84;
            ucERV_Fan_Airflow.Header.Caption = "풍량";
            ucERV_Fan_Airflow.Header.Tag = 30039;
            ucERV_Fan_Airflow.Header.VisiblePosition = 2;
            ucERV_Fan_Airflow.RowLayoutColumnInfo.OriginX = 6;
            ucERV_Fan_Airflow.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Fan_Airflow.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(42, 27);
            ucERV_Fan_Airflow.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 52);
            ucERV_Fan_Airflow.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Fan_Airflow.RowLayoutColumnInfo.SpanY = 4;
            ucERV_Eff_Cool.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance85.TextHAlignAsString = "Right";
            appearance85.TextVAlignAsString = "Middle";
            ucERV_Eff_Cool.CellAppearance = appearance85;
            appearance86.TextHAlignAsString = "Center";
            appearance86.TextVAlignAsString = "Middle";
            ucERV_Eff_Cool.Header.Appearance = appearance86;
            ucERV_Eff_Cool.Header.Caption = "냉방";
            ucERV_Eff_Cool.Header.Tag = 30033;
            ucERV_Eff_Cool.Header.VisiblePosition = 3;
            ucERV_Eff_Cool.RowLayoutColumnInfo.OriginX = 0;
            ucERV_Eff_Cool.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Eff_Cool.RowLayoutColumnInfo.ParentGroupIndex = 0;
            ucERV_Eff_Cool.RowLayoutColumnInfo.ParentGroupKey = "EffBasicGroup";
            ucERV_Eff_Cool.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(43, 27);
            ucERV_Eff_Cool.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Eff_Cool.RowLayoutColumnInfo.SpanY = 4;
            ucERV_Eff_Heat.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance87.TextHAlignAsString = "Right";
            appearance87.TextVAlignAsString = "Middle";
            ucERV_Eff_Heat.CellAppearance = appearance87;
            appearance88.TextHAlignAsString = "Center";
            appearance88.TextVAlignAsString = "Middle";
            ucERV_Eff_Heat.Header.Appearance = appearance88;
            ucERV_Eff_Heat.Header.Caption = "난방";
            ucERV_Eff_Heat.Header.Tag = 30034;
            ucERV_Eff_Heat.Header.VisiblePosition = 4;
            ucERV_Eff_Heat.RowLayoutColumnInfo.OriginX = 2;
            ucERV_Eff_Heat.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Eff_Heat.RowLayoutColumnInfo.ParentGroupIndex = 0;
            ucERV_Eff_Heat.RowLayoutColumnInfo.ParentGroupKey = "EffBasicGroup";
            ucERV_Eff_Heat.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(43, 27);
            ucERV_Eff_Heat.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Eff_Heat.RowLayoutColumnInfo.SpanY = 4;
            ucERV_Eff_Cool1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance89.TextHAlignAsString = "Right";
            appearance89.TextVAlignAsString = "Middle";
            ucERV_Eff_Cool1.CellAppearance = appearance89;
            appearance90.TextHAlignAsString = "Center";
            appearance90.TextVAlignAsString = "Middle";
            ucERV_Eff_Cool1.Header.Appearance = appearance90;
            ucERV_Eff_Cool1.Header.Caption = "냉방";
            ucERV_Eff_Cool1.Header.Tag = 30033;
            ucERV_Eff_Cool1.Header.VisiblePosition = 5;
            ucERV_Eff_Cool1.RowLayoutColumnInfo.OriginX = 0;
            ucERV_Eff_Cool1.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Eff_Cool1.RowLayoutColumnInfo.ParentGroupIndex = 1;
            ucERV_Eff_Cool1.RowLayoutColumnInfo.ParentGroupKey = "EffValidGroup";
            ucERV_Eff_Cool1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(54, 27);
            ucERV_Eff_Cool1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
            ucERV_Eff_Cool1.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Eff_Cool1.RowLayoutColumnInfo.SpanY = 4;
            ucERV_Eff_Heat1.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
            appearance91.TextHAlignAsString = "Right";
            appearance91.TextVAlignAsString = "Middle";
            ucERV_Eff_Heat1.CellAppearance = appearance91;
            appearance92.TextHAlignAsString = "Center";
            appearance92.TextVAlignAsString = "Middle";
            ucERV_Eff_Heat1.Header.Appearance = appearance92;
            ucERV_Eff_Heat1.Header.Caption = "난방";
            ucERV_Eff_Heat1.Header.Tag = 30034;
            ucERV_Eff_Heat1.Header.VisiblePosition = 6;
            ucERV_Eff_Heat1.RowLayoutColumnInfo.OriginX = 2;
            ucERV_Eff_Heat1.RowLayoutColumnInfo.OriginY = 0;
            ucERV_Eff_Heat1.RowLayoutColumnInfo.ParentGroupIndex = 1;
            ucERV_Eff_Heat1.RowLayoutColumnInfo.ParentGroupKey = "EffValidGroup";
            ucERV_Eff_Heat1.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(39, 27);
            ucERV_Eff_Heat1.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
            ucERV_Eff_Heat1.RowLayoutColumnInfo.SpanX = 2;
            ucERV_Eff_Heat1.RowLayoutColumnInfo.SpanY = 4;
            ultraGridColumns19 = new object[] {
            ucERV_ID,
            ucERV_OD_ID,
            ucERV_OD_Name,
            ucERV_OD_Model,
            ucERV_ID1,
            ucERV_GRP_Name,
            ucERV_Name,
            ucERV_Model,
            ucERV_InDef_Cool,
            ucERV_InDef_SH,
            ucERV_InDef_Heat,
            ucERV_Fan_Airflow,
            ucERV_Eff_Cool,
            ucERV_Eff_Heat,
            ucERV_Eff_Cool1,
            ucERV_Eff_Heat1};
            ultraGridBand3.Columns.AddRange(ultraGridColumns19);
            appearance93.TextHAlignAsString = "Center";
            appearance93.TextVAlignAsString = "Middle";
            ucERV_Group_EffBasic.CellAppearance = appearance93;
            appearance94.TextHAlignAsString = "Center";
            appearance94.TextVAlignAsString = "Middle";
            ucERV_Group_EffBasic.Header.Appearance = appearance94;
            ucERV_Group_EffBasic.Header.Caption = "온도 교환 효율";
            ucERV_Group_EffBasic.Header.Tag = 30037;
            ucERV_Group_EffBasic.Key = "EffBasicGroup";
            ucERV_Group_EffBasic.RowLayoutGroupInfo.LabelSpan = 1;
            ucERV_Group_EffBasic.RowLayoutGroupInfo.OriginX = 8;
            ucERV_Group_EffBasic.RowLayoutGroupInfo.OriginY = 0;
            ucERV_Group_EffBasic.RowLayoutGroupInfo.SpanX = 4;
            ucERV_Group_EffBasic.RowLayoutGroupInfo.SpanY = 5;
            appearance95.TextHAlignAsString = "Center";
            appearance95.TextVAlignAsString = "Middle";
            ucERV_Group_EffValid.CellAppearance = appearance95;
            appearance96.TextHAlignAsString = "Center";
            appearance96.TextVAlignAsString = "Middle";
            ucERV_Group_EffValid.Header.Appearance = appearance96;
            ucERV_Group_EffValid.Header.Caption = "유효 전열 교환 효율";
            ucERV_Group_EffValid.Header.Tag = 30038;
            ucERV_Group_EffValid.Key = "EffValidGroup";
            ucERV_Group_EffValid.RowLayoutGroupInfo.LabelSpan = 1;
            ucERV_Group_EffValid.RowLayoutGroupInfo.OriginX = 12;
            ucERV_Group_EffValid.RowLayoutGroupInfo.OriginY = 0;
            ucERV_Group_EffValid.RowLayoutGroupInfo.SpanX = 4;
            ucERV_Group_EffValid.RowLayoutGroupInfo.SpanY = 5;
            ultraGridGroups2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            ucERV_Group_EffBasic,
            ucERV_Group_EffValid};
            ultraGridBand3.Groups.AddRange(ultraGridGroups2);
            ultraGridBand3.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            ugrdERV.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
            ugrdERV.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance97.BackColor = System.Drawing.SystemColors.ActiveBorder;
            appearance97.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance97.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
            appearance97.BorderColor = System.Drawing.SystemColors.Window;
            this.ugrdERV.DisplayLayout.GroupByBox.Appearance = appearance97;
            appearance98.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdERV.DisplayLayout.GroupByBox.BandLabelAppearance = appearance98;
            this.ugrdERV.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
            appearance99.BackColor = System.Drawing.SystemColors.ControlLightLight;
            appearance99.BackColor2 = System.Drawing.SystemColors.Control;
            appearance99.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance99.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ugrdERV.DisplayLayout.GroupByBox.PromptAppearance = appearance99;
            this.ugrdERV.DisplayLayout.MaxColScrollRegions = 1;
            this.ugrdERV.DisplayLayout.MaxRowScrollRegions = 1;
            appearance100.ForeColor = System.Drawing.SystemColors.ControlText;
            ugrdERV.DisplayLayout.Override.ActiveCellAppearance = appearance100;
            ugrdERV.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.TemplateOnBottom;
            ugrdERV.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
            ugrdERV.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
            appearance101.BackColor = System.Drawing.SystemColors.Window;
            ugrdERV.DisplayLayout.Override.CardAreaAppearance = appearance101;
            appearance102.BorderColor = System.Drawing.Color.Silver;
            appearance102.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
            ugrdERV.DisplayLayout.Override.CellAppearance = appearance102;
            ugrdERV.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
            ugrdERV.DisplayLayout.Override.CellPadding = 0;
            appearance103.BackColor = System.Drawing.SystemColors.Control;
            appearance103.BackColor2 = System.Drawing.SystemColors.ControlDark;
            appearance103.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
            appearance103.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalBump;
            appearance103.BorderColor = System.Drawing.SystemColors.Window;
            ugrdERV.DisplayLayout.Override.GroupByRowAppearance = appearance103;
            appearance104.TextHAlignAsString = "Left";
            ugrdERV.DisplayLayout.Override.HeaderAppearance = appearance104;
            ugrdERV.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            ugrdERV.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
            appearance105.BackColor = System.Drawing.SystemColors.Window;
            appearance105.BorderColor = System.Drawing.Color.Silver;
            ugrdERV.DisplayLayout.Override.RowAppearance = appearance105;
            ugrdERV.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            ugrdERV.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            ugrdERV.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
            appearance106.BackColor = System.Drawing.SystemColors.ControlLight;
            ugrdERV.DisplayLayout.Override.TemplateAddRowAppearance = appearance106;
            ugrdERV.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            ugrdERV.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ugrdERV.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ugrdERV.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ugrdERV.Location = new System.Drawing.Point(0, 0);
            this.ugrdERV.Name = "ugrdERV";
            this.ugrdERV.Size = new System.Drawing.Size(374, 574);
            this.ugrdERV.TabIndex = 11;
            this.ugrdERV.Text = "ERV List";
            this.ugrdERV.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugrdERV_AfterCellUpdate);
            this.ugrdERV.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugrdERV_InitializeRow);
            this.ugrdERV.AfterRowActivate += new System.EventHandler(this.ugrdERV_AfterRowActivate);
            this.ugrdERV.AfterSelectChange += new Infragistics.Win.UltraWinGrid.AfterSelectChangeEventHandler(this.ugrdERV_AfterSelectChange);
            this.ugrdERV.SelectionDrag += new System.ComponentModel.CancelEventHandler(this.ugrdERV_SelectionDrag);
            this.ugrdERV.BeforeCellUpdate += new Infragistics.Win.UltraWinGrid.BeforeCellUpdateEventHandler(this.ugrdERV_BeforeCellUpdate);
            this.ugrdERV.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.ugrdERV_DoubleClickCell);
            this.ugrdERV.DragDrop += new System.Windows.Forms.DragEventHandler(this.ugrdERV_DragDrop);
            this.ugrdERV.DragOver += new System.Windows.Forms.DragEventHandler(this.ugrdERV_DragOver);
            this.ugrdERV.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ugrdERV_KeyDown);
            Infragistics.Win.UltraWinDataSource.UltraDataColumn[] ultraDataColumns19 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn[] {
            ultraDataColumn19,
            ultraDataColumn20,
            ultraDataColumn21,
            ultraDataColumn22,
            ultraDataColumn23,
            ultraDataColumn24,
            ultraDataColumn25,
            ultraDataColumn26,
            ultraDataColumn27,
            ultraDataColumn28,
            ultraDataColumn29,
            ultraDataColumn30,
            ultraDataColumn31,
            ultraDataColumn32,
            ultraDataColumn33,
            ultraDataColumn34};
            this.udsERV.Band.Columns.AddRange(ultraDataColumns19);
            this.udsERV.Band.Key = "erv";
            this.udsERV.RowDeleting += new Infragistics.Win.UltraWinDataSource.RowDeletingEventHandler(this.udsERV_RowDeleting);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(374, 574);
            this.ultraDockManager1.CaptionStyle = Infragistics.Win.UltraWinDock.CaptionStyle.Always;
            this.ultraDockManager1.CompressUnpinnedTabs = false;
            ampIndoorMgr_IndoorMgrDockGrp.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            ampIndoorMgr_IndoorMgrDockGrp.DockedBefore = new System.Guid("ca4cbc45-97fe-4f61-b75a-fc33a3520e49");
            ampIndoorMgr_AddIndoor.Control = this.panel1;
            ampIndoorMgr_AddIndoor.Key = "addIndoor";
            ampIndoorMgr_AddIndoor.OriginalControlBounds = new System.Drawing.Rectangle(8, 8, 158, 484);
            ampIndoorMgr_AddIndoor.Size = new System.Drawing.Size(100, 100);
            ampIndoorMgr_AddIndoor.Tag = 30027;
            ampIndoorMgr_AddIndoor.Text = "Add Indoor";
            ampIndoorMgr_Accessory.Control = (System.Windows.Forms.Control)this.accessory1;
            ampIndoorMgr_Accessory.OriginalControlBounds = new System.Drawing.Rectangle(80, 96, 234, 440);
            ampIndoorMgr_Accessory.Size = new System.Drawing.Size(100, 100);
            ampIndoorMgr_Accessory.Tag = 30067;
            ampIndoorMgr_Accessory.Text = "accessory1";
            Infragistics.Win.UltraWinDock.DockablePaneBase[] dockablePanes2 = new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            ampIndoorMgr_AddIndoor,
            ampIndoorMgr_Accessory};
            ampIndoorMgr_IndoorMgrDockGrp.Panes.AddRange(dockablePanes2);
            ampIndoorMgr_IndoorMgrDockGrp.Size = new System.Drawing.Size(285, 597);
            cpeIndoorMgr_DockAreaRight.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            cpaIndoorMgr_Space.Control = (System.Windows.Forms.Control)this.panel4;
            cpaIndoorMgr_Space.Key = "space";
            cpaIndoorMgr_Space.OriginalControlBounds = new System.Drawing.Rectangle(343, 238, 138, 212);
            cpaIndoorMgr_Space.Size = new System.Drawing.Size(100, 108);
            cpaIndoorMgr_Space.Tag = 30022;
            cpaIndoorMgr_Space.Text = "Space";
            cpaIndoorMgr_Prop.Control = this.pnlBrowser;
            cpaIndoorMgr_Prop.Key = "property";
            cpaIndoorMgr_Prop.OriginalControlBounds = new System.Drawing.Rectangle(102, 170, 200, 100);
            cpaIndoorMgr_Prop.Size = new System.Drawing.Size(100, 100);
            cpaIndoorMgr_Prop.Tag = 30026;
            cpaIndoorMgr_Prop.Text = "Property";
            Infragistics.Win.UltraWinDock.DockablePaneBase[] dockablePanes3 = new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            cpaIndoorMgr_Space,
            cpaIndoorMgr_Prop};
            cpeIndoorMgr_DockAreaRight.Panes.AddRange(dockablePanes3);
            cpeIndoorMgr_DockAreaRight.Size = new System.Drawing.Size(325, 597);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            ampIndoorMgr_IndoorMgrDockGrp,
            cpeIndoorMgr_DockAreaRight});
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.ShowCloseButton = false;
            this.ultraDockManager1.ShowMenuButton = Infragistics.Win.DefaultableBoolean.False;
            this.ultraDockManager1.UseDefaultContextMenus = false;
            this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.RowsAlwaysFixedSizeColsCanAutoHide;
            this._IndoorMgrUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._IndoorMgrUnpinnedTabAreaLeft.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._IndoorMgrUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 24);
            this._IndoorMgrUnpinnedTabAreaLeft.Name = "_IndoorMgrUnpinnedTabAreaLeft";
            this._IndoorMgrUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._IndoorMgrUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 597);
            this._IndoorMgrUnpinnedTabAreaLeft.TabIndex = 2;
            this._IndoorMgrUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._IndoorMgrUnpinnedTabAreaRight.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._IndoorMgrUnpinnedTabAreaRight.Location = new System.Drawing.Point(998, 24);
            this._IndoorMgrUnpinnedTabAreaRight.Name = "_IndoorMgrUnpinnedTabAreaRight";
            this._IndoorMgrUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._IndoorMgrUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 597);
            this._IndoorMgrUnpinnedTabAreaRight.TabIndex = 3;
            this._IndoorMgrUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._IndoorMgrUnpinnedTabAreaTop.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._IndoorMgrUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 24);
            this._IndoorMgrUnpinnedTabAreaTop.Name = "_IndoorMgrUnpinnedTabAreaTop";
            this._IndoorMgrUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._IndoorMgrUnpinnedTabAreaTop.Size = new System.Drawing.Size(998, 0);
            this._IndoorMgrUnpinnedTabAreaTop.TabIndex = 4;
            this._IndoorMgrUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._IndoorMgrUnpinnedTabAreaBottom.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._IndoorMgrUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 621);
            this._IndoorMgrUnpinnedTabAreaBottom.Name = "_IndoorMgrUnpinnedTabAreaBottom";
            this._IndoorMgrUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._IndoorMgrUnpinnedTabAreaBottom.Size = new System.Drawing.Size(998, 0);
            this._IndoorMgrUnpinnedTabAreaBottom.TabIndex = 5;
            this._IndoorMgrAutoHideControl.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this._IndoorMgrAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._IndoorMgrAutoHideControl.Name = "_IndoorMgrAutoHideControl";
            this._IndoorMgrAutoHideControl.Owner = this.ultraDockManager1;
            this._IndoorMgrAutoHideControl.Size = new System.Drawing.Size(0, 0);
            this._IndoorMgrAutoHideControl.TabIndex = 6;
            this.utabBuilding.Controls.Add(this.ultraTabSharedControlsPage1);
            this.utabBuilding.Controls.Add(this.ultraTabPageControl1);
            this.utabBuilding.Controls.Add(this.ultraTabPageControl2);
            this.utabBuilding.Dock = System.Windows.Forms.DockStyle.Fill;
            this.utabBuilding.Location = new System.Drawing.Point(290, 24);
            this.utabBuilding.Name = "utabBuilding";
            this.utabBuilding.SharedControls.AddRange(new System.Windows.Forms.Control[] {
            this.panel6});
            this.utabBuilding.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.utabBuilding.Size = new System.Drawing.Size(378, 597);
        }

        #endregion Designer generated code
    }
}
