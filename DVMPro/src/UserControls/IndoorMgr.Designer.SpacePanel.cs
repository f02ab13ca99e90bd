/*
 * Builds the floor/room/unit bands of the space data source, wires its edit events, docks the
 * panels, and nests the indoor grid's columns inside header groups using a group row layout.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using LateBindingApi.Core;
using System.Data.SQLite;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using System.Security.Policy;
using Ionic.Zip;

namespace DVMPro.UserControls
{
    /// <summary>
    /// 실관리자
    /// </summary>
    public partial class IndoorMgr : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Each ParentGroupIndex is that group's position in the Groups array, so index 4 is
        /// "NewGroup1"; reordering groups means updating every index.
        /// </summary>
        private void InitializeComponentPart4()
        {
            global::System.ComponentModel.ComponentResourceManager resources = new global::System.ComponentModel.ComponentResourceManager(typeof(IndoorMgr));
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand7 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("room");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand8 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("rIndoor");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn60 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn61 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn62 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand9 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("rOutdoor");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn63 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn64 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn65 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn66 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn67 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn68 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("area");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn69 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cutc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn70 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ctc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn71 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("cshc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn72 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("hutc");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn73 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("htc");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand10 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("fIndoor");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn74 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn75 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn76 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataBand ultraDataBand11 = new Infragistics.Win.UltraWinDataSource.UltraDataBand("fOutdoor");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn77 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn78 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("dbid");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn79 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn80 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn81 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("code");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn82 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("name");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn83 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("height");
            Infragistics.Win.UltraWinDataSource.UltraDataColumn ultraDataColumn84 = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("ceilOffset");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("indoor", -1);
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn155 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn156 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("odid");
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn157 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorID");
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn158 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("odName");
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn159 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("odModelNM");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn160 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn161 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inName");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn162 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inModelNM");
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn163 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn164 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingSHC");
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn165 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn166 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingTC");
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn167 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingSHC");
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn168 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sHeatingTC");
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn169 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("roomID");
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn170 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("roomNM");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn171 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rCoolingTC");
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn172 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rCoolingSHC");
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn173 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rHeatingTC");
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn174 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("outdoorClass1BCD");
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup1 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("outdoorGroup", 1854315751);
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup2 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("indoorCoolingGroup", 1854315752);
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup3 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("indoorHeatingGroup", 1854315753);
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup4 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup0", 1854315754);
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup5 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup1", 1854315755);
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup6 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup2", 1854315756);
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup7 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup3", 1854315757);
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup8 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup4", 1854315758);
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup9 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup5", 1854315759);
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup10 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup6", 1854315760);
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup11 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup7", 1854315761);
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridGroup ultraGridGroup12 = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup8", 1854315762);
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.RowLayout rowLayout1 = new Infragistics.Win.UltraWinGrid.RowLayout("New DVM-Pro Indoor List Layout");
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo6 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "id", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo7 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "odid", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo8 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "outdoorID", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo9 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "odName", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo10 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "odModelNM", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo11 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "indoorID", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo12 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "inName", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo13 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "inModelNM", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo14 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "coolingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo15 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "coolingSHC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo16 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "heatingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo17 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "sCoolingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo18 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "sCoolingSHC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo19 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "sHeatingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo20 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "roomID", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo21 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "roomNM", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo22 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "rCoolingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo23 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "rCoolingSHC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo24 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "rHeatingTC", -1, Infragistics.Win.DefaultableBoolean.False);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo25 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Column, "outdoorClass1BCD", -1, Infragistics.Win.DefaultableBoolean.True);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo26 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "outdoorGroup", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo27 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "indoorCoolingGroup", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo28 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "indoorHeatingGroup", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo29 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup0", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo30 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup1", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo31 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup2", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo32 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup3", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo33 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup4", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo34 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup5", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo35 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup6", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo36 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup7", -1, Infragistics.Win.DefaultableBoolean.Default);
            Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo rowLayoutColumnInfo37 = new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo(Infragistics.Win.UltraWinGrid.RowLayoutColumnInfoContext.Group, "NewGroup8", -1, Infragistics.Win.DefaultableBoolean.Default);
            ultraDataBand8.Columns.AddRange(new object[] {
            ultraDataColumn60,
            ultraDataColumn61,
            ultraDataColumn62});
            ultraDataBand9.Columns.AddRange(new object[] {
            ultraDataColumn63,
            ultraDataColumn64,
            ultraDataColumn65});
            ultraDataBand7.ChildBands.AddRange(new Infragistics.Win.UltraWinDataSource.UltraDataBand[] {
            ultraDataBand8,
            ultraDataBand9});
            ultraDataBand7.Columns.AddRange(new object[] {
            ultraDataColumn66,
            ultraDataColumn67,
            ultraDataColumn68,
            ultraDataColumn69,
            ultraDataColumn70,
            ultraDataColumn71,
            ultraDataColumn72,
            ultraDataColumn73});
            ultraDataBand10.Columns.AddRange(new object[] {
            ultraDataColumn74,
            ultraDataColumn75,
            ultraDataColumn76});
            ultraDataBand11.Columns.AddRange(new object[] {
            ultraDataColumn77,
            ultraDataColumn78,
            ultraDataColumn79});
            this.udsSpace.Band.ChildBands.AddRange(new Infragistics.Win.UltraWinDataSource.UltraDataBand[] {
            ultraDataBand7,
            ultraDataBand10,
            ultraDataBand11});
            ultraDataColumn83.DataType = typeof(double);
            ultraDataColumn84.DataType = typeof(double);
            this.udsSpace.Band.Columns.AddRange(new object[] {
            ultraDataColumn80,
            ultraDataColumn81,
            ultraDataColumn82,
            ultraDataColumn83,
            ultraDataColumn84});
            this.udsSpace.Band.Key = "floor";
            this.udsSpace.CellDataUpdated += new Infragistics.Win.UltraWinDataSource.CellDataUpdatedEventHandler(this.udsSpace_CellDataUpdated);
            this.udsSpace.RowAdded += new Infragistics.Win.UltraWinDataSource.RowAddedEventHandler(this.udsSpace_RowAdded);
            this.udsSpace.RowDeleting += new Infragistics.Win.UltraWinDataSource.RowDeletingEventHandler(this.udsSpace_RowDeleting);
            this.panel5.Controls.Add(this.btnEditSpace);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 514);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(325, 31);
            this.panel5.TabIndex = 0;
            // 
            // btnEditSpace
            // 
            this.btnEditSpace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEditSpace.Location = new System.Drawing.Point(268, 3);
            this.btnEditSpace.Name = "btnEditSpace";
            this.btnEditSpace.Size = new System.Drawing.Size(54, 25);
            this.btnEditSpace.TabIndex = 0;
            this.btnEditSpace.Tag = "30059";
            this.btnEditSpace.Text = "Edit";
            this.btnEditSpace.UseVisualStyleBackColor = true;
            this.btnEditSpace.Click += new System.EventHandler(this.btnEditSpace_Click);
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.Controls.Add(this.specBrowser);
            this.pnlBrowser.Location = new System.Drawing.Point(0, 26);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new System.Drawing.Size(325, 569);
            this.pnlBrowser.TabIndex = 12;
            // 
            // specBrowser
            // 
            this.specBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specBrowser.IsWebBrowserContextMenuEnabled = false;
            this.specBrowser.Location = new System.Drawing.Point(0, 0);
            this.specBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.specBrowser.Name = "specBrowser";
            this.specBrowser.Size = new System.Drawing.Size(325, 569);
            this.specBrowser.TabIndex = 14;
            // 
            // ultraTabPageControl1
            // 
            ultraTabPageControl1.Controls.Add(this.panel6);
            ultraTabPageControl1.Location = new System.Drawing.Point(2, 2);
            ultraTabPageControl1.Name = "ultraTabPageControl1";
            ultraTabPageControl1.Size = new System.Drawing.Size(374, 574);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.pnlSPCDoors);
            this.panel6.Controls.Add(this.pnlChillerMain);
            this.panel6.Controls.Add(this.pnlERV);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel6.Location = new System.Drawing.Point(0, 0);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(374, 574);
            this.panel6.TabIndex = 13;
            // 
            // pnlSPCDoors
            // 
            this.pnlSPCDoors.Controls.Add(this.spcDoors);
            this.pnlSPCDoors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSPCDoors.Location = new System.Drawing.Point(0, 0);
            this.pnlSPCDoors.Name = "pnlSPCDoors";
            this.pnlSPCDoors.Size = new System.Drawing.Size(374, 574);
            this.pnlSPCDoors.TabIndex = 12;
            // 
            // spcDoors
            // 
            this.spcDoors.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spcDoors.Location = new System.Drawing.Point(0, 0);
            this.spcDoors.Name = "spcDoors";
            this.spcDoors.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // spcDoors.Panel1
            // 
            this.spcDoors.Panel1.Controls.Add(this.ugrdIndoors);
            // 
            // spcDoors.Panel2
            // 
            this.spcDoors.Panel2.Controls.Add(this.ugrdOutdoor);
            this.spcDoors.Size = new System.Drawing.Size(374, 574);
            this.spcDoors.SplitterDistance = 323;
            this.spcDoors.TabIndex = 13;
            // 
            // ugrdIndoors
            // 
            this.ugrdIndoors.AllowDrop = true;
            this.ugrdIndoors.ContextMenuStrip = this.cms_info_paste_indoor;
            this.ugrdIndoors.DataSource = this.udsIndoor;
            appearance21.BackColor = System.Drawing.SystemColors.Window;
            appearance21.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.ugrdIndoors.DisplayLayout.Appearance = appearance21;
            appearance22.TextHAlignAsString = "Center";
            appearance22.TextVAlignAsString = "Middle";
            ultraGridColumn155.CellAppearance = appearance22;
            appearance23.TextHAlignAsString = "Center";
            appearance23.TextVAlignAsString = "Middle";
            ultraGridColumn155.Header.Appearance = appearance23;
            ultraGridColumn155.Header.Fixed = true;
            ultraGridColumn155.Header.VisiblePosition = 8;
            ultraGridColumn155.Hidden = true;
            ultraGridColumn156.Header.Fixed = true;
            ultraGridColumn156.Header.VisiblePosition = 18;
            ultraGridColumn156.Hidden = true;
            ultraGridColumn157.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance24.TextHAlignAsString = "Center";
            appearance24.TextVAlignAsString = "Middle";
            ultraGridColumn157.CellAppearance = appearance24;
            appearance25.TextHAlignAsString = "Center";
            appearance25.TextVAlignAsString = "Middle";
            ultraGridColumn157.Header.Appearance = appearance25;
            ultraGridColumn157.Header.Fixed = true;
            ultraGridColumn157.Header.VisiblePosition = 0;
            ultraGridColumn157.Hidden = true;
            ultraGridColumn158.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance26.TextHAlignAsString = "Center";
            appearance26.TextVAlignAsString = "Middle";
            ultraGridColumn158.CellAppearance = appearance26;
            appearance27.TextHAlignAsString = "Center";
            appearance27.TextVAlignAsString = "Middle";
            ultraGridColumn158.Header.Appearance = appearance27;
            ultraGridColumn158.Header.Caption = "이름";
            ultraGridColumn158.Header.Fixed = true;
            ultraGridColumn158.Header.Tag = 30035;
            ultraGridColumn158.Header.VisiblePosition = 1;
            ultraGridColumn158.Hidden = true;
            appearance28.TextVAlignAsString = "Middle";
            ultraGridColumn158.MergedCellAppearance = appearance28;
            ultraGridColumn158.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn158.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 23);
            ultraGridColumn158.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 48);
            ultraGridColumn158.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn158.RowLayoutColumnInfo.SpanY = 6;
            ultraGridColumn158.Width = 56;
            ultraGridColumn159.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance29.TextHAlignAsString = "Center";
            appearance29.TextVAlignAsString = "Middle";
            ultraGridColumn159.CellAppearance = appearance29;
            appearance30.TextHAlignAsString = "Center";
            appearance30.TextVAlignAsString = "Middle";
            ultraGridColumn159.Header.Appearance = appearance30;
            ultraGridColumn159.Header.Caption = "모델명";
            ultraGridColumn159.Header.Fixed = true;
            ultraGridColumn159.Header.Tag = 30036;
            ultraGridColumn159.Header.VisiblePosition = 2;
            ultraGridColumn159.Hidden = true;
            ultraGridColumn159.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn159.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 23);
            ultraGridColumn159.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 48);
            ultraGridColumn159.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn159.RowLayoutColumnInfo.SpanY = 6;
            ultraGridColumn159.Width = 61;
            appearance31.TextHAlignAsString = "Center";
            appearance31.TextVAlignAsString = "Middle";
            ultraGridColumn160.CellAppearance = appearance31;
            appearance32.TextHAlignAsString = "Center";
            appearance32.TextVAlignAsString = "Middle";
            ultraGridColumn160.Header.Appearance = appearance32;
            ultraGridColumn160.Header.Fixed = true;
            ultraGridColumn160.Header.VisiblePosition = 9;
            ultraGridColumn160.Hidden = true;
            appearance33.Image = ((object)(resources.GetObject("appearance41.Image")));
            appearance33.TextVAlignAsString = "Middle";
            ultraGridColumn161.CellAppearance = appearance33;
            appearance34.TextHAlignAsString = "Center";
            appearance34.TextVAlignAsString = "Middle";
            ultraGridColumn161.Header.Appearance = appearance34;
            ultraGridColumn161.Header.Caption = "이름";
            ultraGridColumn161.Header.Fixed = true;
            ultraGridColumn161.Header.Tag = 30035;
            ultraGridColumn161.Header.VisiblePosition = 3;
            appearance35.TextVAlignAsString = "Middle";
            ultraGridColumn161.MergedCellAppearance = appearance35;
            ultraGridColumn161.RowLayoutColumnInfo.LabelSpan = 3;
            ultraGridColumn161.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn161.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn161.RowLayoutColumnInfo.ParentGroupIndex = 4;
            ultraGridColumn161.RowLayoutColumnInfo.ParentGroupKey = "NewGroup1";
            ultraGridColumn161.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(88, 10);
            ultraGridColumn161.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn161.RowLayoutColumnInfo.SpanY = 3;
            ultraGridColumn161.Width = 61;
            ultraGridColumn162.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance36.Image = ((object)(resources.GetObject("appearance44.Image")));
            appearance36.TextVAlignAsString = "Middle";
            ultraGridColumn162.CellAppearance = appearance36;
            appearance37.TextHAlignAsString = "Center";
            appearance37.TextVAlignAsString = "Middle";
            ultraGridColumn162.Header.Appearance = appearance37;
            ultraGridColumn162.Header.Caption = "모델명";
            ultraGridColumn162.Header.Fixed = true;
            ultraGridColumn162.Header.Tag = 30036;
            ultraGridColumn162.Header.VisiblePosition = 4;
            ultraGridColumn162.RowLayoutColumnInfo.LabelSpan = 3;
            ultraGridColumn162.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn162.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn162.RowLayoutColumnInfo.ParentGroupIndex = 4;
            ultraGridColumn162.RowLayoutColumnInfo.ParentGroupKey = "NewGroup1";
            ultraGridColumn162.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(89, 0);
            ultraGridColumn162.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn162.RowLayoutColumnInfo.SpanY = 3;
            ultraGridColumn162.Width = 61;
            ultraGridColumn163.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance38.TextHAlignAsString = "Right";
            appearance38.TextVAlignAsString = "Middle";
            ultraGridColumn163.CellAppearance = appearance38;
            ultraGridColumn163.Format = "0.00";
            appearance39.TextHAlignAsString = "Center";
            appearance39.TextVAlignAsString = "Middle";
            ultraGridColumn163.Header.Appearance = appearance39;
            ultraGridColumn163.Header.Caption = "TC (%kW%)";
            ultraGridColumn163.Header.Fixed = true;
            ultraGridColumn163.Header.Tag = 30419;
            ultraGridColumn163.Header.VisiblePosition = 5;
            ultraGridColumn163.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn163.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn163.RowLayoutColumnInfo.ParentGroupIndex = 1;
            ultraGridColumn163.RowLayoutColumnInfo.ParentGroupKey = "indoorCoolingGroup";
            ultraGridColumn163.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(64, 17);
            ultraGridColumn163.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn163.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn163.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn163.Width = 61;
            ultraGridColumn164.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance40.TextHAlignAsString = "Right";
            appearance40.TextVAlignAsString = "Middle";
            ultraGridColumn164.CellAppearance = appearance40;
            ultraGridColumn164.Format = "0.00";
            appearance41.TextHAlignAsString = "Center";
            appearance41.TextVAlignAsString = "Middle";
            ultraGridColumn164.Header.Appearance = appearance41;
            ultraGridColumn164.Header.Caption = "SHC (%kW%)";
            ultraGridColumn164.Header.Fixed = true;
            ultraGridColumn164.Header.Tag = 30420;
            ultraGridColumn164.Header.VisiblePosition = 6;
            ultraGridColumn164.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn164.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn164.RowLayoutColumnInfo.ParentGroupIndex = 1;
            ultraGridColumn164.RowLayoutColumnInfo.ParentGroupKey = "indoorCoolingGroup";
            ultraGridColumn164.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(67, 17);
            ultraGridColumn164.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn164.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn164.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn164.Width = 61;
            ultraGridColumn165.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
            appearance42.TextHAlignAsString = "Right";
            appearance42.TextVAlignAsString = "Middle";
            ultraGridColumn165.CellAppearance = appearance42;
            ultraGridColumn165.Format = "0.00";
            appearance43.TextHAlignAsString = "Center";
            appearance43.TextVAlignAsString = "Middle";
            ultraGridColumn165.Header.Appearance = appearance43;
            ultraGridColumn165.Header.Caption = "TC (%kW%)";
            ultraGridColumn165.Header.Fixed = true;
            ultraGridColumn165.Header.Tag = 30419;
            ultraGridColumn165.Header.VisiblePosition = 7;
            ultraGridColumn165.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn165.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn165.RowLayoutColumnInfo.ParentGroupIndex = 2;
            ultraGridColumn165.RowLayoutColumnInfo.ParentGroupKey = "indoorHeatingGroup";
            ultraGridColumn165.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(67, 17);
            ultraGridColumn165.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn165.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn165.RowLayoutColumnInfo.SpanY = 1;
            ultraGridColumn165.Width = 61;
            appearance44.TextHAlignAsString = "Right";
            appearance44.TextVAlignAsString = "Middle";
            ultraGridColumn166.CellAppearance = appearance44;
            ultraGridColumn166.Format = "0.00";
            appearance45.TextHAlignAsString = "Center";
            appearance45.TextVAlignAsString = "Middle";
            ultraGridColumn166.Header.Appearance = appearance45;
            ultraGridColumn166.Header.Caption = "TC (%kW%)";
            ultraGridColumn166.Header.Fixed = true;
            ultraGridColumn166.Header.Tag = 30419;
            ultraGridColumn166.Header.VisiblePosition = 10;
            ultraGridColumn166.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn166.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn166.RowLayoutColumnInfo.ParentGroupIndex = 5;
            ultraGridColumn166.RowLayoutColumnInfo.ParentGroupKey = "NewGroup2";
            ultraGridColumn166.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(59, 17);
            ultraGridColumn166.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn166.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn166.RowLayoutColumnInfo.SpanY = 1;
            appearance46.TextHAlignAsString = "Right";
            appearance46.TextVAlignAsString = "Middle";
            ultraGridColumn167.CellAppearance = appearance46;
            ultraGridColumn167.Format = "0.00";
            appearance47.TextHAlignAsString = "Center";
            appearance47.TextVAlignAsString = "Middle";
            ultraGridColumn167.Header.Appearance = appearance47;
            ultraGridColumn167.Header.Caption = "SHC (%kW%)";
            ultraGridColumn167.Header.Fixed = true;
            ultraGridColumn167.Header.Tag = 30420;
            ultraGridColumn167.Header.VisiblePosition = 11;
            ultraGridColumn167.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn167.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn167.RowLayoutColumnInfo.ParentGroupIndex = 5;
            ultraGridColumn167.RowLayoutColumnInfo.ParentGroupKey = "NewGroup2";
            ultraGridColumn167.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(73, 17);
            ultraGridColumn167.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn167.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn167.RowLayoutColumnInfo.SpanY = 1;
            appearance48.TextHAlignAsString = "Right";
            appearance48.TextVAlignAsString = "Middle";
            ultraGridColumn168.CellAppearance = appearance48;
            ultraGridColumn168.Format = "0.00";
            appearance49.TextHAlignAsString = "Center";
            appearance49.TextVAlignAsString = "Middle";
            ultraGridColumn168.Header.Appearance = appearance49;
            ultraGridColumn168.Header.Caption = "TC (%kW%)";
            ultraGridColumn168.Header.Fixed = true;
            ultraGridColumn168.Header.Tag = 30419;
            ultraGridColumn168.Header.VisiblePosition = 12;
            ultraGridColumn168.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn168.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn168.RowLayoutColumnInfo.ParentGroupIndex = 6;
            ultraGridColumn168.RowLayoutColumnInfo.ParentGroupKey = "NewGroup3";
            ultraGridColumn168.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 17);
            ultraGridColumn168.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn168.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn168.RowLayoutColumnInfo.SpanY = 1;
            appearance50.TextHAlignAsString = "Center";
            appearance50.TextVAlignAsString = "Middle";
            ultraGridColumn169.Header.Appearance = appearance50;
            ultraGridColumn169.Header.Fixed = true;
            ultraGridColumn169.Header.VisiblePosition = 13;
            ultraGridColumn169.Hidden = true;
            appearance51.TextVAlignAsString = "Middle";
            ultraGridColumn170.CellAppearance = appearance51;
            ultraGridColumn170.Format = "";
            appearance52.TextHAlignAsString = "Center";
            appearance52.TextVAlignAsString = "Middle";
            ultraGridColumn170.Header.Appearance = appearance52;
            ultraGridColumn170.Header.Fixed = true;
            ultraGridColumn170.Header.Tag = 30035;
            ultraGridColumn170.Header.VisiblePosition = 14;
            appearance53.TextVAlignAsString = "Middle";
            ultraGridColumn170.MergedCellAppearance = appearance53;
            ultraGridColumn170.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn170.RowLayoutColumnInfo.LabelSpan = 3;
            ultraGridColumn170.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn170.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn170.RowLayoutColumnInfo.ParentGroupIndex = 8;
            ultraGridColumn170.RowLayoutColumnInfo.ParentGroupKey = "NewGroup5";
            ultraGridColumn170.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(80, 10);
            ultraGridColumn170.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 76);
            ultraGridColumn170.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn170.RowLayoutColumnInfo.SpanY = 3;
            appearance54.TextHAlignAsString = "Right";
            appearance54.TextVAlignAsString = "Middle";
            ultraGridColumn171.CellAppearance = appearance54;
            ultraGridColumn171.Format = "0.00";
            appearance55.TextHAlignAsString = "Center";
            appearance55.TextVAlignAsString = "Middle";
            ultraGridColumn171.Header.Appearance = appearance55;
            ultraGridColumn171.Header.Caption = "TC (%kW%)";
            ultraGridColumn171.Header.Fixed = true;
            ultraGridColumn171.Header.Tag = 30419;
            ultraGridColumn171.Header.VisiblePosition = 15;
            appearance56.TextVAlignAsString = "Middle";
            ultraGridColumn171.MergedCellAppearance = appearance56;
            ultraGridColumn171.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn171.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn171.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn171.RowLayoutColumnInfo.ParentGroupIndex = 9;
            ultraGridColumn171.RowLayoutColumnInfo.ParentGroupKey = "NewGroup6";
            ultraGridColumn171.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(64, 10);
            ultraGridColumn171.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn171.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn171.RowLayoutColumnInfo.SpanY = 3;
            appearance57.TextHAlignAsString = "Right";
            appearance57.TextVAlignAsString = "Middle";
            ultraGridColumn172.CellAppearance = appearance57;
            ultraGridColumn172.Format = "0.00";
            appearance58.TextHAlignAsString = "Center";
            appearance58.TextVAlignAsString = "Middle";
            ultraGridColumn172.Header.Appearance = appearance58;
            ultraGridColumn172.Header.Caption = "SHC (%kW%)";
            ultraGridColumn172.Header.Fixed = true;
            ultraGridColumn172.Header.Tag = 30420;
            ultraGridColumn172.Header.VisiblePosition = 16;
            appearance59.TextVAlignAsString = "Middle";
            ultraGridColumn172.MergedCellAppearance = appearance59;
            ultraGridColumn172.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn172.RowLayoutColumnInfo.OriginX = 2;
            ultraGridColumn172.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn172.RowLayoutColumnInfo.ParentGroupIndex = 9;
            ultraGridColumn172.RowLayoutColumnInfo.ParentGroupKey = "NewGroup6";
            ultraGridColumn172.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(71, 10);
            ultraGridColumn172.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn172.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn172.RowLayoutColumnInfo.SpanY = 3;
            appearance60.TextHAlignAsString = "Right";
            appearance60.TextVAlignAsString = "Middle";
            ultraGridColumn173.CellAppearance = appearance60;
            ultraGridColumn173.Format = "0.00";
            appearance61.TextHAlignAsString = "Center";
            appearance61.TextVAlignAsString = "Middle";
            ultraGridColumn173.Header.Appearance = appearance61;
            ultraGridColumn173.Header.Caption = "TC (%kW%)";
            ultraGridColumn173.Header.Fixed = true;
            ultraGridColumn173.Header.Tag = 30419;
            ultraGridColumn173.Header.VisiblePosition = 17;
            appearance62.TextVAlignAsString = "Middle";
            ultraGridColumn173.MergedCellAppearance = appearance62;
            ultraGridColumn173.MergedCellStyle = Infragistics.Win.UltraWinGrid.MergedCellStyle.Always;
            ultraGridColumn173.RowLayoutColumnInfo.OriginX = 0;
            ultraGridColumn173.RowLayoutColumnInfo.OriginY = 0;
            ultraGridColumn173.RowLayoutColumnInfo.ParentGroupIndex = 10;
            ultraGridColumn173.RowLayoutColumnInfo.ParentGroupKey = "NewGroup7";
            ultraGridColumn173.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(69, 10);
            ultraGridColumn173.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridColumn173.RowLayoutColumnInfo.SpanX = 2;
            ultraGridColumn173.RowLayoutColumnInfo.SpanY = 3;
            ultraGridColumn174.Header.Fixed = true;
            ultraGridColumn174.Header.VisiblePosition = 19;
            ultraGridColumn174.Hidden = true;
            ultraGridBand7.Columns.AddRange(new object[] {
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
            ultraGridColumn174});
            appearance63.TextHAlignAsString = "Center";
            ultraGridGroup1.Header.Appearance = appearance63;
            ultraGridGroup1.Header.Caption = "실외기";
            ultraGridGroup1.Header.Tag = 30014;
            ultraGridGroup1.Hidden = true;
            ultraGridGroup1.Key = "outdoorGroup";
            ultraGridGroup1.RowLayoutGroupInfo.LabelSpan = 1;
            appearance64.TextHAlignAsString = "Center";
            appearance64.TextVAlignAsString = "Middle";
            ultraGridGroup2.Header.Appearance = appearance64;
            ultraGridGroup2.Header.Caption = "냉방";
            ultraGridGroup2.Header.Tag = 30033;
            ultraGridGroup2.Key = "indoorCoolingGroup";
            ultraGridGroup2.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup2.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup2.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup2.RowLayoutGroupInfo.ParentGroupIndex = 3;
            ultraGridGroup2.RowLayoutGroupInfo.ParentGroupKey = "NewGroup0";
            ultraGridGroup2.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup2.RowLayoutGroupInfo.SpanX = 4;
            ultraGridGroup2.RowLayoutGroupInfo.SpanY = 2;
            appearance65.TextHAlignAsString = "Center";
            appearance65.TextVAlignAsString = "Middle";
            ultraGridGroup3.Header.Appearance = appearance65;
            ultraGridGroup3.Header.Caption = "난방";
            ultraGridGroup3.Header.Tag = 30034;
            ultraGridGroup3.Key = "indoorHeatingGroup";
            ultraGridGroup3.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup3.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup3.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup3.RowLayoutGroupInfo.ParentGroupIndex = 3;
            ultraGridGroup3.RowLayoutGroupInfo.ParentGroupKey = "NewGroup0";
            ultraGridGroup3.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup3.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup3.RowLayoutGroupInfo.SpanY = 2;
            appearance66.TextHAlignAsString = "Center";
            appearance66.TextVAlignAsString = "Middle";
            ultraGridGroup4.Header.Appearance = appearance66;
            ultraGridGroup4.Header.Caption = "정격";
            ultraGridGroup4.Header.Tag = 30060;
            ultraGridGroup4.Key = "NewGroup0";
            ultraGridGroup4.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup4.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup4.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup4.RowLayoutGroupInfo.ParentGroupIndex = 4;
            ultraGridGroup4.RowLayoutGroupInfo.ParentGroupKey = "NewGroup1";
            ultraGridGroup4.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
            ultraGridGroup4.RowLayoutGroupInfo.SpanX = 6;
            ultraGridGroup4.RowLayoutGroupInfo.SpanY = 3;
            appearance67.TextHAlignAsString = "Center";
            appearance67.TextVAlignAsString = "Middle";
            ultraGridGroup5.Header.Appearance = appearance67;
            ultraGridGroup5.Header.Caption = "실내기";
            ultraGridGroup5.Header.Tag = 30108;
            ultraGridGroup5.Key = "NewGroup1";
            ultraGridGroup5.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup5.RowLayoutGroupInfo.OriginX = 8;
            ultraGridGroup5.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup5.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup5.RowLayoutGroupInfo.SpanX = 16;
            ultraGridGroup5.RowLayoutGroupInfo.SpanY = 4;
            appearance68.TextHAlignAsString = "Center";
            appearance68.TextVAlignAsString = "Middle";
            ultraGridGroup6.Header.Appearance = appearance68;
            ultraGridGroup6.Header.Caption = "냉방";
            ultraGridGroup6.Header.Tag = 30033;
            ultraGridGroup6.Key = "NewGroup2";
            ultraGridGroup6.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup6.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup6.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup6.RowLayoutGroupInfo.ParentGroupIndex = 7;
            ultraGridGroup6.RowLayoutGroupInfo.ParentGroupKey = "NewGroup4";
            ultraGridGroup6.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup6.RowLayoutGroupInfo.SpanX = 4;
            ultraGridGroup6.RowLayoutGroupInfo.SpanY = 2;
            appearance69.TextHAlignAsString = "Center";
            appearance69.TextVAlignAsString = "Middle";
            ultraGridGroup7.Header.Appearance = appearance69;
            ultraGridGroup7.Header.Caption = "난방";
            ultraGridGroup7.Header.Tag = 30034;
            ultraGridGroup7.Key = "NewGroup3";
            ultraGridGroup7.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup7.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup7.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup7.RowLayoutGroupInfo.ParentGroupIndex = 7;
            ultraGridGroup7.RowLayoutGroupInfo.ParentGroupKey = "NewGroup4";
            ultraGridGroup7.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup7.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup7.RowLayoutGroupInfo.SpanY = 2;
            appearance70.TextHAlignAsString = "Center";
            appearance70.TextVAlignAsString = "Middle";
            ultraGridGroup8.Header.Appearance = appearance70;
            ultraGridGroup8.Header.Caption = "시뮬레이션";
            ultraGridGroup8.Header.Tag = 30061;
            ultraGridGroup8.Key = "NewGroup4";
            ultraGridGroup8.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup8.RowLayoutGroupInfo.OriginX = 10;
            ultraGridGroup8.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup8.RowLayoutGroupInfo.ParentGroupIndex = 4;
            ultraGridGroup8.RowLayoutGroupInfo.ParentGroupKey = "NewGroup1";
            ultraGridGroup8.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
            ultraGridGroup8.RowLayoutGroupInfo.SpanX = 6;
            ultraGridGroup8.RowLayoutGroupInfo.SpanY = 3;
            appearance71.TextHAlignAsString = "Center";
            appearance71.TextVAlignAsString = "Middle";
            ultraGridGroup9.Header.Appearance = appearance71;
            ultraGridGroup9.Header.Caption = "실";
            ultraGridGroup9.Header.Tag = 30107;
            ultraGridGroup9.Key = "NewGroup5";
            ultraGridGroup9.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup9.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup9.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup9.RowLayoutGroupInfo.SpanX = 8;
            ultraGridGroup9.RowLayoutGroupInfo.SpanY = 6;
            appearance72.TextHAlignAsString = "Center";
            appearance72.TextVAlignAsString = "Middle";
            ultraGridGroup10.Header.Appearance = appearance72;
            ultraGridGroup10.Header.Caption = "냉방";
            ultraGridGroup10.Header.Tag = 30033;
            ultraGridGroup10.Key = "NewGroup6";
            ultraGridGroup10.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup10.RowLayoutGroupInfo.OriginX = 0;
            ultraGridGroup10.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup10.RowLayoutGroupInfo.ParentGroupIndex = 11;
            ultraGridGroup10.RowLayoutGroupInfo.ParentGroupKey = "NewGroup8";
            ultraGridGroup10.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup10.RowLayoutGroupInfo.SpanX = 4;
            ultraGridGroup10.RowLayoutGroupInfo.SpanY = 4;
            appearance73.TextHAlignAsString = "Center";
            appearance73.TextVAlignAsString = "Middle";
            ultraGridGroup11.Header.Appearance = appearance73;
            ultraGridGroup11.Header.Caption = "난방";
            ultraGridGroup11.Header.Tag = 30034;
            ultraGridGroup11.Key = "NewGroup7";
            ultraGridGroup11.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup11.RowLayoutGroupInfo.OriginX = 4;
            ultraGridGroup11.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup11.RowLayoutGroupInfo.ParentGroupIndex = 11;
            ultraGridGroup11.RowLayoutGroupInfo.ParentGroupKey = "NewGroup8";
            ultraGridGroup11.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
            ultraGridGroup11.RowLayoutGroupInfo.SpanX = 2;
            ultraGridGroup11.RowLayoutGroupInfo.SpanY = 4;
            appearance74.TextHAlignAsString = "Center";
            appearance74.TextVAlignAsString = "Middle";
            ultraGridGroup12.Header.Appearance = appearance74;
            ultraGridGroup12.Header.Caption = "요구부하";
            ultraGridGroup12.Header.Tag = 30064;
            ultraGridGroup12.Key = "NewGroup8";
            ultraGridGroup12.RowLayoutGroupInfo.LabelSpan = 1;
            ultraGridGroup12.RowLayoutGroupInfo.OriginX = 2;
            ultraGridGroup12.RowLayoutGroupInfo.OriginY = 0;
            ultraGridGroup12.RowLayoutGroupInfo.ParentGroupIndex = 8;
            ultraGridGroup12.RowLayoutGroupInfo.ParentGroupKey = "NewGroup5";
            ultraGridGroup12.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 26);
            ultraGridGroup12.RowLayoutGroupInfo.SpanX = 6;
            ultraGridGroup12.RowLayoutGroupInfo.SpanY = 5;
            ultraGridBand7.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            ultraGridGroup1,
            ultraGridGroup2,
            ultraGridGroup3,
            ultraGridGroup4,
            ultraGridGroup5,
            ultraGridGroup6,
            ultraGridGroup7,
            ultraGridGroup8,
            ultraGridGroup9,
            ultraGridGroup10,
            ultraGridGroup11,
            ultraGridGroup12});
            appearance75.TextHAlignAsString = "Center";
            appearance75.TextVAlignAsString = "Middle";
            ultraGridBand7.Header.Appearance = appearance75;
            rowLayoutColumnInfo9.OriginX = 0;
            rowLayoutColumnInfo9.OriginY = 0;
            rowLayoutColumnInfo9.ParentGroupIndex = 0;
            rowLayoutColumnInfo9.ParentGroupKey = "outdoorGroup";
            rowLayoutColumnInfo9.PreferredCellSize = new System.Drawing.Size(0, 23);
            rowLayoutColumnInfo9.PreferredLabelSize = new System.Drawing.Size(0, 48);
            rowLayoutColumnInfo9.SpanX = 2;
            rowLayoutColumnInfo9.SpanY = 6;
            rowLayoutColumnInfo10.OriginX = 2;
            rowLayoutColumnInfo10.OriginY = 0;
            rowLayoutColumnInfo10.ParentGroupIndex = 0;
            rowLayoutColumnInfo10.ParentGroupKey = "outdoorGroup";
            rowLayoutColumnInfo10.PreferredCellSize = new System.Drawing.Size(0, 23);
            rowLayoutColumnInfo10.PreferredLabelSize = new System.Drawing.Size(0, 48);
            rowLayoutColumnInfo10.SpanX = 2;
            rowLayoutColumnInfo10.SpanY = 6;
            rowLayoutColumnInfo12.OriginX = 0;
            rowLayoutColumnInfo12.OriginY = 0;
            rowLayoutColumnInfo12.ParentGroupIndex = 4;
            rowLayoutColumnInfo12.ParentGroupKey = "NewGroup1";
            rowLayoutColumnInfo12.PreferredCellSize = new System.Drawing.Size(88, 10);
            rowLayoutColumnInfo12.PreferredLabelSize = new System.Drawing.Size(0, 77);
            rowLayoutColumnInfo12.SpanX = 2;
            rowLayoutColumnInfo12.SpanY = 3;
            rowLayoutColumnInfo13.OriginX = 2;
            rowLayoutColumnInfo13.OriginY = 0;
            rowLayoutColumnInfo13.ParentGroupIndex = 4;
            rowLayoutColumnInfo13.ParentGroupKey = "NewGroup1";
            rowLayoutColumnInfo13.PreferredCellSize = new System.Drawing.Size(136, 10);
            rowLayoutColumnInfo13.PreferredLabelSize = new System.Drawing.Size(0, 77);
            rowLayoutColumnInfo13.SpanX = 2;
            rowLayoutColumnInfo13.SpanY = 3;
            rowLayoutColumnInfo14.OriginX = 0;
            rowLayoutColumnInfo14.OriginY = 0;
            rowLayoutColumnInfo14.ParentGroupIndex = 1;
            rowLayoutColumnInfo14.ParentGroupKey = "indoorCoolingGroup";
            rowLayoutColumnInfo14.PreferredCellSize = new System.Drawing.Size(64, 17);
            rowLayoutColumnInfo14.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo14.SpanX = 2;
            rowLayoutColumnInfo14.SpanY = 3;
            rowLayoutColumnInfo15.OriginX = 2;
            rowLayoutColumnInfo15.OriginY = 0;
            rowLayoutColumnInfo15.ParentGroupIndex = 1;
            rowLayoutColumnInfo15.ParentGroupKey = "indoorCoolingGroup";
            rowLayoutColumnInfo15.PreferredCellSize = new System.Drawing.Size(67, 17);
            rowLayoutColumnInfo15.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo15.SpanX = 2;
            rowLayoutColumnInfo15.SpanY = 3;
            rowLayoutColumnInfo16.OriginX = 0;
            rowLayoutColumnInfo16.OriginY = 0;
            rowLayoutColumnInfo16.ParentGroupIndex = 2;
            rowLayoutColumnInfo16.ParentGroupKey = "indoorHeatingGroup";
            rowLayoutColumnInfo16.PreferredCellSize = new System.Drawing.Size(67, 17);
            rowLayoutColumnInfo16.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo16.SpanX = 2;
            rowLayoutColumnInfo16.SpanY = 3;
            rowLayoutColumnInfo17.OriginX = 0;
            rowLayoutColumnInfo17.OriginY = 0;
            rowLayoutColumnInfo17.ParentGroupIndex = 5;
            rowLayoutColumnInfo17.ParentGroupKey = "NewGroup2";
            rowLayoutColumnInfo17.PreferredCellSize = new System.Drawing.Size(59, 17);
            rowLayoutColumnInfo17.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo17.SpanX = 2;
            rowLayoutColumnInfo17.SpanY = 3;
            rowLayoutColumnInfo18.OriginX = 2;
            rowLayoutColumnInfo18.OriginY = 0;
            rowLayoutColumnInfo18.ParentGroupIndex = 5;
            rowLayoutColumnInfo18.ParentGroupKey = "NewGroup2";
            rowLayoutColumnInfo18.PreferredCellSize = new System.Drawing.Size(73, 17);
            rowLayoutColumnInfo18.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo18.SpanX = 2;
            rowLayoutColumnInfo18.SpanY = 3;
            rowLayoutColumnInfo19.OriginX = 0;
            rowLayoutColumnInfo19.OriginY = 0;
            rowLayoutColumnInfo19.ParentGroupIndex = 6;
            rowLayoutColumnInfo19.ParentGroupKey = "NewGroup3";
            rowLayoutColumnInfo19.PreferredCellSize = new System.Drawing.Size(60, 17);
            rowLayoutColumnInfo19.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo19.SpanX = 2;
            rowLayoutColumnInfo19.SpanY = 3;
            rowLayoutColumnInfo21.LabelSpan = 3;
            rowLayoutColumnInfo21.OriginX = 0;
            rowLayoutColumnInfo21.OriginY = 0;
            rowLayoutColumnInfo21.ParentGroupIndex = 8;
            rowLayoutColumnInfo21.ParentGroupKey = "NewGroup5";
            rowLayoutColumnInfo21.PreferredCellSize = new System.Drawing.Size(80, 10);
            rowLayoutColumnInfo21.PreferredLabelSize = new System.Drawing.Size(0, 77);
            rowLayoutColumnInfo21.SpanX = 2;
            rowLayoutColumnInfo21.SpanY = 3;
            rowLayoutColumnInfo22.OriginX = 0;
            rowLayoutColumnInfo22.OriginY = 0;
            rowLayoutColumnInfo22.ParentGroupIndex = 9;
            rowLayoutColumnInfo22.ParentGroupKey = "NewGroup6";
            rowLayoutColumnInfo22.PreferredCellSize = new System.Drawing.Size(64, 10);
            rowLayoutColumnInfo22.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo22.SpanX = 2;
            rowLayoutColumnInfo22.SpanY = 3;
            rowLayoutColumnInfo23.OriginX = 2;
            rowLayoutColumnInfo23.OriginY = 0;
            rowLayoutColumnInfo23.ParentGroupIndex = 9;
            rowLayoutColumnInfo23.ParentGroupKey = "NewGroup6";
            rowLayoutColumnInfo23.PreferredCellSize = new System.Drawing.Size(71, 10);
            rowLayoutColumnInfo23.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo23.SpanX = 2;
            rowLayoutColumnInfo23.SpanY = 3;
            rowLayoutColumnInfo24.OriginX = 0;
            rowLayoutColumnInfo24.OriginY = 0;
            rowLayoutColumnInfo24.ParentGroupIndex = 10;
            rowLayoutColumnInfo24.ParentGroupKey = "NewGroup7";
            rowLayoutColumnInfo24.PreferredCellSize = new System.Drawing.Size(69, 10);
            rowLayoutColumnInfo24.PreferredLabelSize = new System.Drawing.Size(0, 24);
            rowLayoutColumnInfo24.SpanX = 2;
            rowLayoutColumnInfo24.SpanY = 3;
            rowLayout1.ColumnInfos.AddRange(new Infragistics.Win.UltraWinGrid.RowLayoutColumnInfo[] {
            rowLayoutColumnInfo6,
            rowLayoutColumnInfo7,
            rowLayoutColumnInfo8,
            rowLayoutColumnInfo9,
            rowLayoutColumnInfo10,
            rowLayoutColumnInfo11,
            rowLayoutColumnInfo12,
            rowLayoutColumnInfo13,
            rowLayoutColumnInfo14,
            rowLayoutColumnInfo15,
            rowLayoutColumnInfo16,
            rowLayoutColumnInfo17,
            rowLayoutColumnInfo18,
            rowLayoutColumnInfo19,
            rowLayoutColumnInfo20,
            rowLayoutColumnInfo21,
            rowLayoutColumnInfo22,
            rowLayoutColumnInfo23,
            rowLayoutColumnInfo24,
            rowLayoutColumnInfo25,
            rowLayoutColumnInfo26,
            rowLayoutColumnInfo27,
            rowLayoutColumnInfo28,
            rowLayoutColumnInfo29,
            rowLayoutColumnInfo30,
            rowLayoutColumnInfo31,
            rowLayoutColumnInfo32,
            rowLayoutColumnInfo33,
            rowLayoutColumnInfo34,
            rowLayoutColumnInfo35,
            rowLayoutColumnInfo36,
            rowLayoutColumnInfo37});
            rowLayout1.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            ultraGridBand7.RowLayouts.AddRange(new Infragistics.Win.UltraWinGrid.RowLayout[] {
            rowLayout1});
            ultraGridBand7.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
            this.ugrdIndoors.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
        }
    }
}
