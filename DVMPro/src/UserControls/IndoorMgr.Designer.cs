namespace DVMPro.UserControls
{
    partial class IndoorMgr
    {
            private void InitializeComponentPart2()
            {
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand3 = new Infragistics.Win.UltraWinGrid.UltraGridBand("floor", -1);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn16 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn17 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("code");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn18 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn19 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("height");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn20 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ceilOffset");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn21 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("room");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn22 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fIndoor");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn23 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fOutdoor");
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand4 = new Infragistics.Win.UltraWinGrid.UltraGridBand("room", 0);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn24 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn25 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn26 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("area");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn27 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cutc");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn28 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("ctc");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn29 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("cshc");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn30 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("hutc");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn31 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("htc");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn32 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rIndoor");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn33 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("rOutdoor");
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand5 = new Infragistics.Win.UltraWinGrid.UltraGridBand("rIndoor", 1);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn34 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn35 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dbid");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn36 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand6 = new Infragistics.Win.UltraWinGrid.UltraGridBand("rOutdoor", 1);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn37 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn38 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dbid");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn39 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand7 = new Infragistics.Win.UltraWinGrid.UltraGridBand("fIndoor", 0);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn40 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn41 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dbid");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn42 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
                Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand8 = new Infragistics.Win.UltraWinGrid.UltraGridBand("fOutdoor", 0);
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn43 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn44 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("dbid");
                Infragistics.Win.UltraWinGrid.UltraGridColumn ultraGridColumn45 = new Infragistics.Win.UltraWinGrid.UltraGridColumn("name");
                Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
                Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
                //
                // ultraGridBand3
                //
                ultraGridBand3.ColHeadersVisible = false;
                ultraGridColumn16.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance5.TextVAlignAsString = "Middle";
                ultraGridColumn16.Header.Appearance = appearance5;
                ultraGridColumn16.Header.VisiblePosition = 4;
                ultraGridColumn16.Hidden = true;
                ultraGridColumn17.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn17.Header.Tag = 30147;
                ultraGridColumn17.Header.VisiblePosition = 0;
                ultraGridColumn17.Hidden = true;
                ultraGridColumn18.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance6.Image = global::DVMPro.Properties.Resources.Ladder16;
                appearance6.TextVAlignAsString = "Middle";
                ultraGridColumn18.CellAppearance = appearance6;
                appearance7.TextVAlignAsString = "Middle";
                ultraGridColumn18.Header.Appearance = appearance7;
                ultraGridColumn18.Header.Tag = 30035;
                ultraGridColumn18.Header.VisiblePosition = 1;
                ultraGridColumn18.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn18.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn18.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 28);
                ultraGridColumn18.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn18.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn19.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn19.Header.Tag = 30146;
                ultraGridColumn19.Header.VisiblePosition = 2;
                ultraGridColumn19.Hidden = true;
                ultraGridColumn20.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn20.Header.Tag = 30174;
                ultraGridColumn20.Header.VisiblePosition = 3;
                ultraGridColumn20.Hidden = true;
                ultraGridColumn21.Header.VisiblePosition = 5;
                ultraGridColumn22.Header.VisiblePosition = 6;
                ultraGridColumn23.Header.VisiblePosition = 7;
                ultraGridBand3.Columns.AddRange(new object[] {
            ultraGridColumn16,
            ultraGridColumn17,
            ultraGridColumn18,
            ultraGridColumn19,
            ultraGridColumn20,
            ultraGridColumn21,
            ultraGridColumn22,
            ultraGridColumn23});
                ultraGridBand3.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand3.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand3.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
                ultraGridBand3.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                //
                // ultraGridBand4
                //
                ultraGridBand4.ColHeadersVisible = false;
                ultraGridColumn24.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn24.Header.VisiblePosition = 7;
                ultraGridColumn24.Hidden = true;
                ultraGridColumn25.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance8.Image = global::DVMPro.Properties.Resources.floor;
                appearance8.TextVAlignAsString = "Middle";
                ultraGridColumn25.CellAppearance = appearance8;
                appearance9.TextVAlignAsString = "Middle";
                ultraGridColumn25.Header.Appearance = appearance9;
                ultraGridColumn25.Header.VisiblePosition = 0;
                ultraGridColumn25.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn25.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn25.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 22);
                ultraGridColumn25.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn25.RowLayoutColumnInfo.SpanY = 2;
                ultraGridColumn26.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn26.Header.VisiblePosition = 1;
                ultraGridColumn26.Hidden = true;
                ultraGridColumn27.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn27.Header.VisiblePosition = 2;
                ultraGridColumn27.Hidden = true;
                ultraGridColumn28.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn28.Header.VisiblePosition = 3;
                ultraGridColumn28.Hidden = true;
                ultraGridColumn29.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn29.Header.VisiblePosition = 4;
                ultraGridColumn29.Hidden = true;
                ultraGridColumn30.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn30.Header.VisiblePosition = 5;
                ultraGridColumn30.Hidden = true;
                ultraGridColumn31.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn31.Header.VisiblePosition = 6;
                ultraGridColumn31.Hidden = true;
                ultraGridColumn32.Header.VisiblePosition = 8;
                ultraGridColumn33.Header.VisiblePosition = 9;
                ultraGridBand4.Columns.AddRange(new object[] {
            ultraGridColumn24,
            ultraGridColumn25,
            ultraGridColumn26,
            ultraGridColumn27,
            ultraGridColumn28,
            ultraGridColumn29,
            ultraGridColumn30,
            ultraGridColumn31,
            ultraGridColumn32,
            ultraGridColumn33});
                ultraGridBand4.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand4.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand4.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
                ultraGridBand4.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                //
                // ultraGridBand5
                //
                ultraGridBand5.ColHeadersVisible = false;
                ultraGridColumn34.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn34.Header.VisiblePosition = 0;
                ultraGridColumn34.Hidden = true;
                ultraGridColumn35.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn35.Header.VisiblePosition = 1;
                ultraGridColumn35.Hidden = true;
                ultraGridColumn36.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance10.Image = global::DVMPro.Properties.Resources.indoor;
                appearance10.TextVAlignAsString = "Middle";
                ultraGridColumn36.CellAppearance = appearance10;
                appearance11.TextVAlignAsString = "Middle";
                ultraGridColumn36.Header.Appearance = appearance11;
                ultraGridColumn36.Header.VisiblePosition = 2;
                ultraGridColumn36.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn36.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn36.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 22);
                ultraGridColumn36.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn36.RowLayoutColumnInfo.SpanY = 2;
                ultraGridBand5.Columns.AddRange(new object[] {
            ultraGridColumn34,
            ultraGridColumn35,
            ultraGridColumn36});
                ultraGridBand5.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand5.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand5.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
                ultraGridBand5.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                //
                // ultraGridBand6
                //
                ultraGridBand6.ColHeadersVisible = false;
                ultraGridColumn37.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn37.Header.VisiblePosition = 0;
                ultraGridColumn37.Hidden = true;
                ultraGridColumn38.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn38.Header.VisiblePosition = 1;
                ultraGridColumn38.Hidden = true;
                ultraGridColumn39.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance12.TextVAlignAsString = "Middle";
                ultraGridColumn39.CellAppearance = appearance12;
                appearance13.TextVAlignAsString = "Middle";
                ultraGridColumn39.Header.Appearance = appearance13;
                ultraGridColumn39.Header.VisiblePosition = 2;
                ultraGridColumn39.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn39.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn39.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 22);
                ultraGridColumn39.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn39.RowLayoutColumnInfo.SpanY = 2;
                ultraGridBand6.Columns.AddRange(new object[] {
            ultraGridColumn37,
            ultraGridColumn38,
            ultraGridColumn39});
                ultraGridBand6.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand6.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand6.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
                ultraGridBand6.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                //
                // ultraGridBand7
                //
                ultraGridBand7.ColHeadersVisible = false;
                ultraGridColumn40.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn40.Header.VisiblePosition = 0;
                ultraGridColumn40.Hidden = true;
                ultraGridColumn41.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn41.Header.VisiblePosition = 2;
                ultraGridColumn41.Hidden = true;
                ultraGridColumn42.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance14.Image = global::DVMPro.Properties.Resources.indoor;
                appearance14.TextVAlignAsString = "Middle";
                ultraGridColumn42.CellAppearance = appearance14;
                appearance15.TextVAlignAsString = "Middle";
                ultraGridColumn42.Header.Appearance = appearance15;
                ultraGridColumn42.Header.VisiblePosition = 1;
                ultraGridColumn42.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn42.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn42.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 22);
                ultraGridColumn42.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn42.RowLayoutColumnInfo.SpanY = 2;
                ultraGridBand7.Columns.AddRange(new object[] {
            ultraGridColumn40,
            ultraGridColumn41,
            ultraGridColumn42});
                ultraGridBand7.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand7.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand7.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
                ultraGridBand7.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                //
                // ultraGridBand8
                //
                ultraGridBand8.ColHeadersVisible = false;
                ultraGridColumn43.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn43.Header.VisiblePosition = 0;
                ultraGridColumn43.Hidden = true;
                ultraGridColumn44.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                ultraGridColumn44.Header.VisiblePosition = 1;
                ultraGridColumn44.Hidden = true;
                ultraGridColumn45.CellActivation = Infragistics.Win.UltraWinGrid.Activation.NoEdit;
                appearance16.Image = global::DVMPro.Properties.Resources.outdoor;
                appearance16.TextVAlignAsString = "Middle";
                ultraGridColumn45.CellAppearance = appearance16;
                appearance17.TextVAlignAsString = "Middle";
                ultraGridColumn45.Header.Appearance = appearance17;
                ultraGridColumn45.Header.VisiblePosition = 2;
                ultraGridColumn45.RowLayoutColumnInfo.OriginX = 0;
                ultraGridColumn45.RowLayoutColumnInfo.OriginY = 0;
                ultraGridColumn45.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(0, 22);
                ultraGridColumn45.RowLayoutColumnInfo.SpanX = 2;
                ultraGridColumn45.RowLayoutColumnInfo.SpanY = 2;
                ultraGridBand8.Columns.AddRange(new object[] {
            ultraGridColumn43,
            ultraGridColumn44,
            ultraGridColumn45});
                ultraGridBand8.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand8.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
                ultraGridBand8.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
                ultraGridBand8.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand3);
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand4);
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand5);
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand6);
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand7);
                this.ugrdSpace.DisplayLayout.BandsSerializer.Add(ultraGridBand8);
                this.ugrdSpace.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                this.ugrdSpace.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
                appearance18.BackColor = System.Drawing.SystemColors.ActiveBorder;
                appearance18.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance18.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
                appearance18.BorderColor = System.Drawing.SystemColors.Window;
                this.ugrdSpace.DisplayLayout.GroupByBox.Appearance = appearance18;
                appearance19.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugrdSpace.DisplayLayout.GroupByBox.BandLabelAppearance = appearance19;
                this.ugrdSpace.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
                appearance20.BackColor = System.Drawing.SystemColors.ControlLightLight;
                appearance20.BackColor2 = System.Drawing.SystemColors.Control;
                appearance20.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance20.ForeColor = System.Drawing.SystemColors.GrayText;
                this.ugrdSpace.DisplayLayout.GroupByBox.PromptAppearance = appearance20;
                this.ugrdSpace.DisplayLayout.MaxColScrollRegions = 1;
                this.ugrdSpace.DisplayLayout.MaxRowScrollRegions = 1;
                appearance21.BackColor = System.Drawing.SystemColors.Highlight;
                appearance21.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
                this.ugrdSpace.DisplayLayout.Override.ActiveCellAppearance = appearance21;
                appearance22.BackColor = System.Drawing.SystemColors.Highlight;
                appearance22.ForeColor = System.Drawing.SystemColors.HighlightText;
                this.ugrdSpace.DisplayLayout.Override.ActiveRowAppearance = appearance22;
                this.ugrdSpace.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
                this.ugrdSpace.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.Free;
                this.ugrdSpace.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.True;
                this.ugrdSpace.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
                this.ugrdSpace.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
                this.ugrdSpace.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
                appearance23.BackColor = System.Drawing.SystemColors.Window;
                this.ugrdSpace.DisplayLayout.Override.CardAreaAppearance = appearance23;
                appearance24.BorderColor = System.Drawing.Color.Transparent;
                appearance24.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
                this.ugrdSpace.DisplayLayout.Override.CellAppearance = appearance24;
                this.ugrdSpace.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
                this.ugrdSpace.DisplayLayout.Override.CellPadding = 0;
                appearance25.BackColor = System.Drawing.SystemColors.Control;
                appearance25.BackColor2 = System.Drawing.SystemColors.ControlDark;
                appearance25.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
                appearance25.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
                appearance25.BorderColor = System.Drawing.SystemColors.Window;
                this.ugrdSpace.DisplayLayout.Override.GroupByRowAppearance = appearance25;
                appearance26.TextHAlignAsString = "Left";
                this.ugrdSpace.DisplayLayout.Override.HeaderAppearance = appearance26;
                this.ugrdSpace.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
                this.ugrdSpace.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
                appearance27.BackColor = System.Drawing.SystemColors.Window;
                appearance27.BorderColor = System.Drawing.Color.Silver;
                this.ugrdSpace.DisplayLayout.Override.RowAppearance = appearance27;
                this.ugrdSpace.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
                this.ugrdSpace.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
                this.ugrdSpace.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.Extended;
                appearance28.BackColor = System.Drawing.SystemColors.ControlLight;
                this.ugrdSpace.DisplayLayout.Override.TemplateAddRowAppearance = appearance28;
                this.ugrdSpace.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
                this.ugrdSpace.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
                this.ugrdSpace.Dock = System.Windows.Forms.DockStyle.Fill;
                this.ugrdSpace.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnlIndoor;
        private System.Windows.Forms.Panel pnlIDUSel;
        private System.Windows.Forms.CheckBox chkUseIDUPrefix;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugModel;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.ListView lvindoor;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ComboBox cmbOdrClass1;
        private System.Windows.Forms.Panel pnlButton;
        private System.Windows.Forms.SplitContainer splitButtonMaster;
        private System.Windows.Forms.SplitContainer splitButton;
        private System.Windows.Forms.Button btnAddIndoor;
        private System.Windows.Forms.Button btnModifyIndoor;
        private System.Windows.Forms.Button btnModifyOutdoor;
        private System.Windows.Forms.Panel pnlChiller;
        private System.Windows.Forms.Button btnAddFCU;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugFCUModel;
        internal DVMPro.UserControls.Accessory accessory1;
        private System.Windows.Forms.Panel panel4;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdSpace;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsSpace;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnEditSpace;
        private System.Windows.Forms.Panel pnlBrowser;
        private System.Windows.Forms.WebBrowser specBrowser;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel pnlSPCDoors;
        private System.Windows.Forms.SplitContainer spcDoors;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdIndoors;
        private System.Windows.Forms.ContextMenuStrip cms_info_paste_indoor;
        private System.Windows.Forms.ToolStripMenuItem cms_paste_indoor;
        private System.Windows.Forms.ToolStripMenuItem cms_modify_indoor;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsIndoor;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdOutdoor;
        private System.Windows.Forms.ContextMenuStrip cms_outdoor;
        private System.Windows.Forms.ToolStripMenuItem cms_modify_outdoor;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsOutdoor;
        private System.Windows.Forms.Panel pnlChillerMain;
        private System.Windows.Forms.SplitContainer splitChiller;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugFCUList;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsFCU;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugChiller;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsChiller;
        private System.Windows.Forms.Panel pnlERV;
        private Infragistics.Win.UltraWinGrid.UltraGrid ugrdERV;
        private Infragistics.Win.UltraWinDataSource.UltraDataSource udsERV;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndoorMgrUnpinnedTabAreaLeft;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndoorMgrUnpinnedTabAreaRight;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndoorMgrUnpinnedTabAreaTop;
        private Infragistics.Win.UltraWinDock.UnpinnedTabArea _IndoorMgrUnpinnedTabAreaBottom;
        private Infragistics.Win.UltraWinDock.AutoHideControl _IndoorMgrAutoHideControl;
        internal Infragistics.Win.UltraWinTabControl.UltraTabControl utabBuilding;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private System.Windows.Forms.ContextMenuStrip cmsBuilding;
        private System.Windows.Forms.ToolStripMenuItem renameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.TextBox txtTabRename;
        private System.Windows.Forms.ToolTip indoorSelTip;
        private System.Windows.Forms.ContextMenuStrip cms_space_copy;
        private System.Windows.Forms.ToolStripMenuItem cms_copy;
        private System.Windows.Forms.ToolStripMenuItem cms_paste;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
        private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow3;
        private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
        private System.Windows.Forms.ToolTip ttPrefix;
    }
}
