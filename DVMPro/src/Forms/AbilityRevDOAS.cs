/*
 * Lets the user run a capacity correction for one outdoor unit and its indoor units, then store
 * the results in the project XML. Load reads the layout and design data from the XML, looks up
 * catalogue values in the database, fills udsIndoor with one row per placed indoor unit, and keeps
 * the outdoor values in fields. btnCalc converts the shown values back to inner units and feeds a
 * new DvmCpctRevDoasWrapper in a fixed order: database, design conditions, piping, outdoor unit,
 * indoor units. It then revises and writes the results into the same rows. btnOK copies those rows
 * to the XML. The grid's filter drop-down sets airflowMode in bulk, and each airflowMode change is
 * written to the XML at once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;
using System.Xml.Linq;
using DVMPro.Resources;
using DVMPro.Data;
using Infragistics.Win;
using static DVMPro.Data.UnitWrapper;
using DVMPro.UI;
using DVMPro.UserControls;
using DvmCoreWrapper;

namespace DVMPro.Forms
{
	 /// <summary>
	 /// Dialog that sends the design conditions, the piping, one outdoor unit and its indoor units
	 /// to the capacity engine. It shows the corrected values per indoor unit and writes them to
	 /// the project XML on OK.
	 /// </summary>
	 public class AbilityRevDOAS : Form
	  {
      /// <summary>
      /// Layout id of the outdoor unit. It selects the unit in the XML in Load, is passed to the
      /// HTML builder, and locates the element again in btnOK.
      /// </summary>
      int _outdoorId = 0;
      /// <summary>
      /// The fields below are filled by Load from the outdoor DB row and read later by btnCalc
      /// (setOutdoorInfo) and btnOK, so Load must have run before either button works.
      /// </summary>
      int _odrDbId = 0;
      double _odrCtc = 0;
      double _odrHtc = 0;
      string _hvacTypeBCD = null;
      /// <summary>
      /// The whole outdoor DB row, kept so the HTML summary can show its model name and looked-up
      /// names.
      /// </summary>
      DataRow _rowOdr = null;
      /// <summary>
      /// Created lazily in InitializeLayout. Every later user (InitializeRow,
      /// BeforeRowFilterDropDown) relies on that having happened first.
      /// </summary>
      ValueList _highAirflowValueList;

      /// <summary>
      /// Both piping values are in inner units. The sign of pipingHeight selects the picture and is
      /// kept for the calculation.
      /// </summary>
      public AbilityRevDOAS(int outdoorId, double pipingLength, double pipingHeight)
      {
        InitializeComponent();

        // The constructor only stores the id and sets the piping editors. All XML and database
        // reads wait for Load.
        _outdoorId = outdoorId;

        // The length is converted to display units here, and btnCalc converts it back with
        // ToInnerPipeLength.
        unumPipingLength.Value = UnitsMan.ToDisplayPipeLength(pipingLength);
        // The height editor has MinValue 0, so only the magnitude is shown. The sign is kept in
        // the Tag and restored when calculating.
        unumPipingHeight.Value = System.Math.Abs(UnitsMan.ToDisplayPipeLength(pipingHeight));
        unumPipingHeight.Tag = pipingHeight < 0 ? "-" : "+";

        // A height of exactly 0 counts as positive and gets the plus picture and a "+" Tag.
        if (pipingHeight < 0)
          pictureBox1.BackgroundImage = Properties.Resources.headMinus;
        else
          pictureBox1.BackgroundImage = Properties.Resources.headPlus;
      }

      /// <summary>
      /// Applies the localized texts to the form's controls and grid headers, then extends one
      /// group caption with the current temperature unit.
      /// </summary>
      private void Localize()
      {
        LocalStrings.LocalizeControlText(this);
        LocalStrings.LocalizeGrid(ugrdIndoors);

        // 시뮬레이션 결과 컬럼에 온도단위 추가
        string unit = UnitsMan.GetTemperatureString();
        // This appends the temperature unit to the already localized caption. A second call would
        // append it again, so it runs once, from Load.
        string caption = ugrdIndoors.DisplayLayout.Bands[0].Groups["simTempGroup"].Header.Caption;
        // The caption and unit go on two lines, for example a caption "C" and unit "U" become
        // "C\r\n(U)".
        string str = string.Format("{0}\r\n({1})", caption, unit);
        ugrdIndoors.DisplayLayout.Bands[0].Groups["simTempGroup"].Header.Caption = str;
      }

      /// <summary>
      /// Load order: localize and style the grid, set the design fields, build the indoor rows from
      /// the XML and the DB, then read the outdoor row and render its HTML.
      /// </summary>
      private void AbilityRevDOAS_Load(object sender, EventArgs e)
      {
        Localize();

        DVMPro.UI.Appearance.SetUltraGridAppearance(ugrdIndoors);

        //
        // 냉/난방 설계조건 로드
        //
        var dsgn = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information")
          .Element(XmlHandler.DvmNameSpace + "designCondition");
        // Each Element call returns null if its child is missing, so a project without this exact
        // path throws a NullReferenceException here.
        txtCDBT.Tag = dsgn.Element(XmlHandler.DvmNameSpace + "cooling")
          .Element(XmlHandler.DvmNameSpace + "indoor")
          .Element(XmlHandler.DvmNameSpace + "WBT").Value;
        txtCRH.Tag = dsgn.Element(XmlHandler.DvmNameSpace + "cooling")
          .Element(XmlHandler.DvmNameSpace + "outdoor")
          .Element(XmlHandler.DvmNameSpace + "RHP").Value;
        txtHDBT.Tag = dsgn.Element(XmlHandler.DvmNameSpace + "cooling")
          .Element(XmlHandler.DvmNameSpace + "outdoor")
          .Element(XmlHandler.DvmNameSpace + "DBT").Value;
        txtHRH.Tag = dsgn.Element(XmlHandler.DvmNameSpace + "heating")
          .Element(XmlHandler.DvmNameSpace + "outdoor")
          .Element(XmlHandler.DvmNameSpace + "RHP").Value;

        //
        // 냉/난방 설계조건 화면에 출력
        //
        txtCDBT.Text = Units.ToDisplayTemperature(35.0).ToString();
        // Temperatures are given in inner units and converted for display; btnCalc converts them
        // back. Humidities are percentages and need no conversion.
        txtCRH.Text = "60";
        txtHDBT.Text = Units.ToDisplayTemperature(1.666667).ToString();
        txtHRH.Text = "65";

        // 기준동 정보
        var spc = XmlHandler.GetElementOfSpaceLayout();
        // 단위 배치도 실외기
        var o = XmlHandler.GetElementOfUnitLayout().Elements(XmlHandler.DvmNameSpace + "outdoor")
          .Where(o2 => o2.Attribute("id").Value == _outdoorId.ToString()).Single();

        // 공간배치도에 배치된 실내기와 단위배치도에 배치된 실내기 매핑
        var is1 = spc.Descendants(XmlHandler.DvmNameSpace + "indoor")
                    .Join(o.Elements(XmlHandler.DvmNameSpace + "indoor"),
                            i => i.Attribute("id").Value,
                            ui => ui.Attribute("id").Value,
                            (i, ui) => i);
        // 중복되는 DB ID 제거
        var iGrp = is1.GroupBy(i => i.Attribute("dbid").Value)
            .Select(g => g.Key);

        // Builds the comma-separated dbid list for the IN clause. If no dbid parses, dids stays
        // null, and string.Format writes that as an empty list.
        string dids = null;
        // iGrp is a lazy query, so enumerating it here runs the join over the XML again.
        foreach (var s in iGrp)
        {
          int dbidValue;
          // Only integer dbids go into the IN list, so a non-numeric dbid never reaches the SQL
          // text. Such units then match no row below and get no grid row. Example: dbids "12",
          // "40" give "12,40".
          if (!int.TryParse(s, out dbidValue)) continue;
          if (!string.IsNullOrEmpty(dids)) dids += ",";
          dids += s;
        }

        //
        // 실내기 목록
        //
        string q = string.Format("select indoorID, modelNM, coolingCpct, heatingCpct, fanAirflowHigh, outdoorClass1BCD, indoorClass2BCD " +
          "from IndoorDVM i where indoorID in ({0})", dids);

        // Only the first table of the returned set is used.
        DataTable tblICom = Globals.DBHandler.GetDataSet(q).Tables[0];
        // Each placed indoor element is joined to its DB row. Two units sharing a dbid therefore
        // still give two grid rows, even though the query list was deduplicated.
        var is2 = is1.Join(tblICom.AsEnumerable(), xi => xi.Attribute("dbid").Value,
                        ti => ti.Field<object>("indoorID").ToString(), (xi, ti) => new { xi, ti });

        // These locals are overwritten on every pass of the loop below and hold only the current
        // row's values.
        string inm = null; // Name
        string dbid = null; // DB ID
        string id = null; // Model ID
        object cTC = null; // Cooling TC
        object hTC = null; // Heating TC
        object airflowHigh = null; // High Airflow
        int airflowMode = 1; // Airflow Mode

        XElement x;
        DataRow t;
        // LINQ Join keeps the order of the outer sequence, so grid rows follow the order of indoor
        // elements in the space layout.
        foreach (var it in is2)
        {
          x = it.xi;
          t = it.ti;

          // id is the layout id (grid column "id") and dbid is the catalogue id (grid column
          // "indoorID"). Later code keys the engine and the XML by id.
          id = x.Attribute("id").Value;
          dbid = x.Attribute("dbid").Value;
          inm = x.Attribute("name").Value;
          // Capacities are stored in display units. btnCalc converts them back with
          // ToInnerCapacity. A null value stays DBNull.
          cTC = t.IsNull("coolingCpct") ? (object)DBNull.Value : Units.ToDisplayCapacity(Convert.ToDouble(t.Field<object>("coolingCpct")));
          hTC = t.IsNull("heatingCpct") ? (object)DBNull.Value : Units.ToDisplayCapacity(Convert.ToDouble(t.Field<object>("heatingCpct")));
          // The high airflow is stored as read from the DB, with no unit conversion, and btnCalc
          // passes it on as is.
          airflowHigh = t.IsNull("fanAirflowHigh") ? DBNull.Value : t.Field<object>("fanAirflowHigh");
          // If the layout has no airflowMode attribute, mode 1 is used.
          airflowMode = x.Attribute("airflowMode") == null ? 1 : Convert.ToInt32(x.Attribute("airflowMode").Value);

          // The values must follow the udsIndoor column order: id, indoorID, inName, inModelNM,
          // coolingTC, heatingTC, the three simulated capacities, airflowMode, fanAirflowHigh,
          // scdisc, shdisc.
          udsIndoor.Rows.Add(false, new object[] { id, dbid, inm, t.Field<string>("modelNM"), cTC, hTC,
            DBNull.Value, DBNull.Value, DBNull.Value, airflowMode, airflowHigh, DBNull.Value, DBNull.Value });
        }

        //
        // 실외기 정보
        //
        // DB ID
        _odrDbId = Int32.Parse(XmlHandler.GetElementOfOutdoor(_outdoorId.ToString()).Attribute("dbid").Value);
        // The two subqueries return the localized names for the class and HVAC type codes in the
        // current language.
        q = string.Format("select modelNM, coolingCpct, heatingCpct, " +
          "(SELECT name FROM BaseCodeNaming WHERE groupCD = '1501' AND baseCD = o.outdoorClass2BCD AND langBCD = '{0}') AS class2, " +
          "(SELECT name FROM BaseCodeNaming WHERE groupCD = '13' AND baseCD = o.hvacTypeBCD AND langBCD = '{0}') AS hvac, " +
          "hvacTypeBCD AS hvacTypeBCD " +
          "from OutdoorDVM o where outdoorID = {1}", LocalStrings.LanguageCode, _odrDbId);

        // The language code and the outdoor DB id are formatted straight into the SQL text. The
        // first table holds at most the one outdoor row read below.
        DataTable tblOdr = Globals.DBHandler.GetDataSet(q).Tables[0];

        // The outdoor DB row must exist; an empty result throws here.
        _rowOdr = tblOdr.Rows[0];
        // CTC
        _odrCtc = _rowOdr["coolingCpct"] is System.DBNull ? 0 : Convert.ToDouble(_rowOdr["coolingCpct"]);
        // HTC
        _odrHtc = _rowOdr["heatingCpct"] is System.DBNull ? 0 : Convert.ToDouble(_rowOdr["heatingCpct"]);
        // HVAC Type BCD
        _hvacTypeBCD = _rowOdr["hvacTypeBCD"] is System.DBNull ? "01" : Convert.ToString(_rowOdr["hvacTypeBCD"]);

        // 성능 웹브라우저에 운전조건과 모델명을 표시한다.
        string htm = HtmlHandler.GetAbilityRevDOASHtml(_rowOdr, _outdoorId);
        // Setting DocumentText loads the generated HTML into the embedded browser and replaces any
        // earlier content.
        webBrowser1.DocumentText = htm;
      }

      /// <summary>
      /// Runs one full calculation. If any step fails it stops early, and the grid keeps whatever
      /// results it had before.
      /// </summary>
      private void btnCalc_Click(object sender, EventArgs e)
      {
        // A new engine object is made on every click, so no input from an earlier click carries
        // over.
        DvmCpctRevDoasWrapper core = new DvmCpctRevDoasWrapper();
        // The engine gets the database path before any input. On failure nothing is calculated.
        DvmCapRevErr retErr = core.setDatabaseFile(Globals.DBPath);
        // The database step is checked with AbilityRevUtility.IsSuccess, while the revise step
        // below is checked against one exact code.
        if( AbilityRevUtility.IsSuccess(retErr) == false ) {
          ShowErrorMsg(retErr);
          return;
        }

        //
        // 냉난방 설계조건 입력
        //
        int indoorID = 0; // 실내기 ID
        // Shared by both row loops below and reset from each row's "id" and "indoorID" cells.
        int dbid = 0; // 실내기 DB ID
        double cDBT = 0.0, cRH = 0.0, hDBT = 0.0, hRH = 0.0; // 온습도 설계조건
        if (!string.IsNullOrEmpty(txtCDBT.Text))
        {
          // The text is parsed in the current culture. Empty text gives 0, and text that is not a
          // number throws.
          cDBT = Convert.ToDouble(txtCDBT.Text);
          cDBT = Convert.ToDouble(UnitsMan.ToInnerTemperature(cDBT));
        }
        else
          cDBT = 0;

        // No range check is made on humidity. Any number that parses, even a negative one, goes to
        // the engine.
        if (!string.IsNullOrEmpty(txtCRH.Text))
          cRH = Convert.ToDouble(txtCRH.Text);
        else
          cRH = 0;

        if (!string.IsNullOrEmpty(txtHDBT.Text))
        {
          hDBT = Convert.ToDouble(txtHDBT.Text);
          hDBT = Convert.ToDouble(UnitsMan.ToInnerTemperature(hDBT));
        }
        else
          hDBT = 0;

        // txtHRH is disabled in the designer, so this normally reads the value that Load put
        // there.
        if (!string.IsNullOrEmpty(txtHRH.Text))
          hRH = Convert.ToDouble(txtHRH.Text);
        else
          hRH = 0;

        double pipingHeight = 0.0; // 배관장
        double pipingLength = 0.0; // 배관고낙차

        // The length editor's value goes into pipingHeight, which becomes the first argument to
        // setLongPipeHead.
        pipingHeight = Convert.ToDouble(unumPipingLength.Value);
        // The sign stored in the Tag by the constructor is put back in front of the unsigned
        // editor value, so a Tag of "-" and a value of 12.5 parse to -12.5. This value goes second
        // to setLongPipeHead, after the value from unumPipingLength.
        pipingLength = Convert.ToDouble(unumPipingHeight.Tag.ToString() + unumPipingHeight.Value);

        // Both values go back to inner units after the sign is restored, so a negative value stays
        // negative after conversion.
        pipingHeight = UnitsMan.ToInnerPipeLength(pipingHeight);
        pipingLength = UnitsMan.ToInnerPipeLength(pipingLength);

        // The design conditions and the piping must be set on the engine before reviseCapacity
        // runs.
        core.setCoolingDesignOpt(cDBT, cRH);  // 냉방 설계 조건 설정
        core.setHeatingDesignOpt(hDBT, hRH);  // 난방 설계 조건 설정
        core.setLongPipeHead(pipingHeight, pipingLength); // 긴 배관과 낙차 설정
        
        // 실외기 설정
        core.setOutdoorInfo(0, _odrDbId, _hvacTypeBCD, _odrCtc, _odrHtc);

        //
        // 실내기 설정
        //
        foreach (UltraDataRow row in udsIndoor.Rows)
        {
          // The layout id is the key the engine uses. getIndoorRevCapacity below must get the same
          // value for each row.
          indoorID = Convert.ToInt32(row.GetCellValue("id"));
          dbid = Convert.ToInt32(row.GetCellValue("indoorID"));
          // The cooling capacity is turned back from the display units it got in Load.
          double cTC = Convert.ToDouble(Units.ToInnerCapacity(row.GetCellValue("coolingTC")));
          // A missing heating capacity or high airflow is sent to the engine as 0.
          double hTC = Convert.ToDouble(row.GetCellValue("heatingTC") is System.DBNull ? 0 : Units.ToInnerCapacity(row.GetCellValue("heatingTC")));

          // The airflow keeps the DB's own units and only becomes 0 when the cell is DBNull.
          double airflowHigh = Convert.ToDouble(row.GetCellValue("fanAirflowHigh") is System.DBNull? 0 : row.GetCellValue("fanAirflowHigh"));

          // The id passed here is the key used to read the results back after reviseCapacity.
          core.addIndoorInfo(indoorID, dbid, airflowHigh, cTC, hTC);
        }

        // 능력 보정
        retErr = core.reviseCapacity();
        // Only an exact CROK_NONAME counts as success here. Any other code shows a message and
        // leaves btnOK as it was.
        if (DvmCapRevErr.CROK_NONAME != retErr)
        {
          ShowErrorMsg(retErr);
          return;
        }

        // 이상이 없는지 검사한다.
        double revCTC = 0; // 보정된 냉방 능력
        // The three capacities and two temperatures come back in inner units through ref
        // parameters. They are reused for each row and converted for display before storing.
        double revCSHC = 0; // 보정된 냉방 SHC
        double revHTC = 0; // 보정된 난방 능력
        double cdisc = 0, hdisc = 0; // 토출 온습도

        // The rows are walked again in the same order. Each one is read by the same layout id that
        // was passed to addIndoorInfo.
        foreach (UltraDataRow row in udsIndoor.Rows)
        {
          // Indoor ID
          indoorID = Convert.ToInt32(row.GetCellValue("id"));
          // 능력보정
          core.getIndoorRevCapacity(indoorID, ref revCTC, ref revCSHC, ref revHTC);
          // The cooling and heating discharge temperatures for the same indoor unit.
          core.getIndoorDischargeAirTemp(indoorID, ref cdisc, ref hdisc);

          // The columns are typed as double, and these display values are what btnOK converts back
          // and saves.
          row.SetCellValue("sCoolingTC", Units.ToDisplayCapacity(revCTC));
          row.SetCellValue("sCoolingSHC", Units.ToDisplayCapacity(revCSHC));
          row.SetCellValue("sHeatingTC", Units.ToDisplayCapacity(revHTC));
          row.SetCellValue("scdisc", Units.ToDisplayTemperature(cdisc));
          row.SetCellValue("shdisc", Units.ToDisplayTemperature(hdisc));
        }

        // The engine is uninitialized only after all results have been read. Calling it earlier
        // would cut off the get calls above.
        core.uninitialize();
        // btnOK starts disabled in the designer and is enabled only here. Saving can happen only
        // after a calculation that passed both checks.
        btnOK.Enabled = true;
      }

      /// <summary>
      /// Turns an engine code into a localized message through AbilityRevUtility and shows it in a
      /// message box.
      /// </summary>
      private void ShowErrorMsg(DvmCapRevErr crState)
      {
        MessageBox.Show(AbilityRevUtility.GetAbilityRevMessage(crState));
      }

      /// <summary>
      /// Adds a fixed bottom sum for each capacity and discharge column, formatted with the
      /// unit-specific format string, and attaches the shared airflow value list.
      /// </summary>
      private void ugrdIndoors_InitializeLayout(object sender, InitializeLayoutEventArgs e)
      {
        #region 합계
        UltraGridBand band = ugrdIndoors.DisplayLayout.Bands[0];

        SummarySettings summ;
        // Cooling Total Capacity
        summ = band.Summaries.Add("coolingTC", SummaryType.Sum, band.Columns["coolingTC"], SummaryPosition.UseSummaryPositionColumn);
        // For example, a CapacityFormat of "0.00" gives "{0:0.00}", so a sum of 12.345 shows as
        // "12.35".
        summ.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        // BottomFixed keeps the totals row pinned under the rows while they scroll.
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
        // 난방
        summ = band.Summaries.Add("heatingTC", SummaryType.Sum, band.Columns["heatingTC"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
        // 시뮬레이션
        summ = band.Summaries.Add("sCoolingTC", SummaryType.Sum, band.Columns["sCoolingTC"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

        summ = band.Summaries.Add("sCoolingSHC", SummaryType.Sum, band.Columns["sCoolingSHC"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

        summ = band.Summaries.Add("sHeatingTC", SummaryType.Sum, band.Columns["sHeatingTC"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;
        // 토출 온습도
        summ = band.Summaries.Add("scdisc", SummaryType.Sum, band.Columns["scdisc"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.TempFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

        summ = band.Summaries.Add("shdisc", SummaryType.Sum, band.Columns["shdisc"], SummaryPosition.UseSummaryPositionColumn);
        summ.DisplayFormat = "{0:" + Units.TempFormat + "}";
        summ.Appearance.TextHAlign = HAlign.Right;
        summ.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

        // Summary footer name
        band.SummaryFooterCaption = "Totals";
        #endregion

        // High Airflow
        if (_highAirflowValueList == null)
          _highAirflowValueList = Globals.CreateHighAirflowValueListOnly();
        // Created once and shared by this column, every row in InitializeRow, and the filter
        // drop-down.
        e.Layout.Bands[0].Columns["airflowMode"].ValueList = _highAirflowValueList;
      }

      /// <summary>
      /// Saves the current grid values. It is reachable only after a calculation that passed both
      /// checks, because btnCalc is what enables btnOK.
      /// </summary>
      private void btnOK_Click(object sender, EventArgs e)
      {
        // 실외기
        XElement o = XmlHandler.GetElementOfOutdoor(_outdoorId.ToString());
        // The outdoor unit keeps its catalogue capacities as read in Load, not values from the
        // engine.
        o.Attribute("sctc").SetValue(_odrCtc);
        // XElement.Attribute returns null when the attribute is missing, so these two lines need
        // "sctc" and "shtc" to exist already. The indoor lines below use SetAttributeValue, which
        // creates the attribute.
        o.Attribute("shtc").SetValue(_odrHtc);

        // 실내기
        XElement i;
        // A row whose layout id has no matching element in the XML leaves i null, and the next
        // line throws.
        foreach (UltraDataRow row in udsIndoor.Rows)
        {
          // Rows are matched to XML by the layout id in the "id" column, not by the DB id in
          // "indoorID".
          i = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());
          // Actual Cooling Total Capacity
          i.SetAttributeValue("sctc", Units.ToInnerCapacity(row.GetCellValue("sCoolingTC")));
          // Actual Cooling SHC
          i.SetAttributeValue("scshc", Units.ToInnerCapacity(row.GetCellValue("sCoolingSHC")));
          // Actual Heating Total Capacity
          i.SetAttributeValue("shtc", Units.ToInnerCapacity(row.GetCellValue("sHeatingTC")));
          // Temperatures go back to inner units, the reverse of the display conversion made after
          // the calculation.
          i.SetAttributeValue("scdisc", Units.ToInnerTemperature(row.GetCellValue("scdisc")));
          // DBNull results, such as in a row the engine never filled, go through the same
          // conversion as real values.
          i.SetAttributeValue("shdisc", Units.ToInnerTemperature(row.GetCellValue("shdisc")));
        }

        // Setting DialogResult before Close tells a modal caller that the results were saved.
        DialogResult = DialogResult.OK;
        Close();
      }

      private void btnCancel_Click(object sender, EventArgs e)
      {
        // Airflow edits were already written to the XML by AfterCellUpdate, so Cancel does not
        // undo them. It only skips saving the calculated values.
        Close();
      }

      /// <summary>
      /// A click on empty grid space clears the active and selected cells. BeforeRowFilterChanged
      /// then applies its value to every row instead of to a selection.
      /// </summary>
      private void ugrdIndoors_MouseUp(object sender, MouseEventArgs e)
      {
        UltraGrid grd = sender as UltraGrid;
        // The mouse position is relative to the grid, which matches the grid's main UI element.
        Infragistics.Win.UIElement ele = grd.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
        if (ele == null) return; // 빈 곳 클릭시 null 리턴
        //  선택된 셀 반환
        var uGridCell = (UltraGridCell)ele.GetContext(typeof(UltraGridCell));
        var uGridColumn = (UltraGridColumn)ele.GetContext(typeof(UltraGridColumn));
        var uGridBand = (UltraGridBand)ele.GetContext(typeof(UltraGridBand));

        // 빈 곳 클릭시
        if (uGridCell == null && uGridColumn == null && uGridBand == null && ele.GetAncestor(typeof(RowScrollbarUIElement)) == null
          && ele.GetAncestor(typeof(ColScrollbarUIElement)) == null)
        {
          // Scrollbar clicks are excluded by the check above, so scrolling keeps the selection.
          grd.ActiveCell = null;
          grd.Selected.Cells.Clear();
        }
      }

      /// <summary>
      /// Replaces the grid's default filter choices with the airflow choices.
      /// </summary>
      private void ugrdIndoors_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
      {
        // The filter drop-down is refilled with the airflow choices. The chosen entry becomes the
        // value that BeforeRowFilterChanged applies as an edit instead of a filter.
        e.ValueList.Reset();
        // Only the value and display text are copied into the drop-down's own list. The shared
        // list itself is not modified.
        foreach (ValueListItem item in _highAirflowValueList.ValueListItems)
          e.ValueList.ValueListItems.Add(item.DataValue, item.DisplayText);
      }

      /// <summary>
      /// Runs after any cell change, whether made by the user or by code such as
      /// BeforeRowFilterChanged.
      /// </summary>
      private void ugrdIndoors_AfterCellUpdate(object sender, CellEventArgs e)
      {
        String colKey = e.Cell.Column.Key;
        // Only airflowMode edits are written to the project XML.
        if (!String.Equals(colKey, "airflowMode", StringComparison.OrdinalIgnoreCase))
          return;

        // A row without an id passes an empty string as the key.
        string rowIdx = e.Cell.Row.Cells["id"].Value == DBNull.Value ? string.Empty :
          e.Cell.Row.Cells["id"].Value.ToString();
        // The mode is passed as text, for example the integer 2 becomes "2", and a DBNull cell
        // becomes an empty string.
        string airflowMode = e.Cell.Row.Cells["airflowMode"].Value == DBNull.Value ? string.Empty :
          e.Cell.Row.Cells["airflowMode"].Value.ToString();

        // 실내기 풍량을 XML에 저장
        XmlHandler.UpdateAirflowMode(rowIdx, airflowMode);
      }

      /// <summary>
      /// Turns a filter choice on airflowMode into an edit. The filter is cancelled, and the chosen
      /// value is written to the selected rows, or to every row if nothing is selected.
      /// </summary>
      private void ugrdIndoors_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
      {
        // 필터링 작업 취소
        e.Cancel = true;

        // The sender is the grid that raised the event, and its selection decides which rows
        // change.
        UltraGrid grd = sender as UltraGrid;
        // select 된 셀을 먼저 check
        string filterValue = e.NewColumnFilter.FilterConditions.Count == 1 ?
            e.NewColumnFilter.FilterConditions[0].CompareValue.ToString() : "";

        // 선택된 셀이 없으면 전체 로우 반영
        if (grd.Selected.Cells.Count == 0)
        {
          // grd.Rows holds the top-level rows, which is every indoor row here because the band has
          // no children.
          foreach (UltraGridRow row in grd.Rows)
          {
            // Only the values "1", "2" and "3" change rows. Any other value leaves the rows as
            // they are, including the empty string used when there is not exactly one condition.
            if (filterValue == "1")
              row.Cells["airflowMode"].Value = 1;
            else if (filterValue == "2")
              row.Cells["airflowMode"].Value = 2;
            else if (filterValue == "3")
              row.Cells["airflowMode"].Value = 3;
          }
        }
        else // 선택된 셀에 값 반영
        {
          // Cells in any column count. The value goes to that row's airflowMode, so a row with
          // several selected cells is set once per cell.
          foreach (UltraGridCell cell in grd.Selected.Cells)
          {
            // Each assignment to the cell value leads to AfterCellUpdate, which writes the mode to
            // the XML for that row.
            if (filterValue == "1")
              cell.Row.Cells["airflowMode"].Value = 1;
            else if (filterValue == "2")
              cell.Row.Cells["airflowMode"].Value = 2;
            else if (filterValue == "3")
              cell.Row.Cells["airflowMode"].Value = 3;
          }
        }
      }

      /// <summary>
      /// Runs when a row is first created and again on refresh. The existing comment explains why
      /// only the first run sets values.
      /// </summary>
      private void ugrdIndoors_InitializeRow(object sender, InitializeRowEventArgs e)
      {
        // The default of 1 is set only on the first initialization, so later re-initializations
        // keep the chosen mode.
        if (!e.ReInitialize)
        {
          // Any exception while binding the list or setting the value is ignored, and the row
          // stays as it was.
          try
          {
            // This per-cell list is the same instance that InitializeLayout assigned to the
            // column.
            e.Row.Cells["airflowMode"].ValueList = _highAirflowValueList;
            e.Row.Cells["airflowMode"].Value = 1;
          }
          catch (Exception)
          {
          }
        }
      }

      /// <summary>
      /// Frees the container's components, such as udsIndoor, before the base form disposes its
      /// controls.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.GroupBox groupBox2;
      private System.Windows.Forms.GroupBox groupBox3;
      private System.Windows.Forms.TextBox txtCRH;
      private System.Windows.Forms.TextBox txtCDBT;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.PictureBox pictureBox1;
      private System.Windows.Forms.GroupBox groupBox4;
      private System.Windows.Forms.TextBox txtHRH;
      private System.Windows.Forms.TextBox txtHDBT;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label2;
      private Infragistics.Win.UltraWinGrid.UltraGrid ugrdIndoors;
      private Infragistics.Win.UltraWinDataSource.UltraDataSource udsIndoor;
      private System.Windows.Forms.Button btnCancel;
      private System.Windows.Forms.Button btnOK;
      private System.Windows.Forms.Button btnCalc;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.WebBrowser webBrowser1;
      private Infragistics.Win.UltraWinEditors.UltraNumericEditor unumPipingHeight;
      private Infragistics.Win.UltraWinEditors.UltraNumericEditor unumPipingLength;

      /// <summary>
      /// The udsIndoor columns defined here match, in order, the object array that Load adds for
      /// each row. Only the capacity and temperature columns are typed double, and btnOK starts
      /// disabled.
      /// </summary>
      private void InitializeComponent()
      {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.Appearance gridAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridBand bandIndoor = new Infragistics.Win.UltraWinGrid.UltraGridBand("indoor", -1);
        Infragistics.Win.UltraWinGrid.UltraGridColumn colId = new Infragistics.Win.UltraWinGrid.UltraGridColumn("id");
        Infragistics.Win.Appearance colIdCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colIdHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colIndoorID = new Infragistics.Win.UltraWinGrid.UltraGridColumn("indoorID");
        Infragistics.Win.Appearance colIndoorIDCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colIndoorIDHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colInName = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inName");
        Infragistics.Win.Appearance colInNameCellAppearance = new Infragistics.Win.Appearance();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AbilityRevDOAS));
        Infragistics.Win.Appearance colInNameHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colInNameMergedAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colInModelNM = new Infragistics.Win.UltraWinGrid.UltraGridColumn("inModelNM");
        Infragistics.Win.Appearance colInModelNMCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colInModelNMHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("coolingTC");
        Infragistics.Win.Appearance colCoolingTCCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colCoolingTCHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("heatingTC");
        Infragistics.Win.Appearance colHeatingTCCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colHeatingTCHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colSCoolingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingTC");
        Infragistics.Win.Appearance colSCoolingTCCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colSCoolingTCHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colSCoolingSHC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sCoolingSHC");
        Infragistics.Win.Appearance colSCoolingSHCCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colSCoolingSHCHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colSHeatingTC = new Infragistics.Win.UltraWinGrid.UltraGridColumn("sHeatingTC");
        Infragistics.Win.Appearance colSHeatingTCCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colSHeatingTCHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colAirflowMode = new Infragistics.Win.UltraWinGrid.UltraGridColumn("airflowMode");
        Infragistics.Win.Appearance colAirflowModeCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colAirflowModeHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colFanAirflowHigh = new Infragistics.Win.UltraWinGrid.UltraGridColumn("fanAirflowHigh");
        Infragistics.Win.UltraWinGrid.UltraGridColumn colScdisc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("scdisc");
        Infragistics.Win.Appearance colScdiscCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colScdiscHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridColumn colShdisc = new Infragistics.Win.UltraWinGrid.UltraGridColumn("shdisc");
        Infragistics.Win.Appearance colShdiscCellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance colShdiscHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridGroup groupCooling = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup2", 1163362);
        Infragistics.Win.Appearance groupCoolingAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridGroup groupHeating = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup3", 1163363);
        Infragistics.Win.Appearance groupHeatingAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridGroup groupSimulation = new Infragistics.Win.UltraWinGrid.UltraGridGroup("NewGroup4", 1163364);
        Infragistics.Win.Appearance groupSimulationAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinGrid.UltraGridGroup groupSimTemp = new Infragistics.Win.UltraWinGrid.UltraGridGroup("simTempGroup", 1163365);
        Infragistics.Win.Appearance groupSimTempAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance bandHeaderAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance groupByBoxAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance groupByBoxBandLabelAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance groupByBoxPromptAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance cardAreaAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance cellAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance groupByRowAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance headerAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance rowAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.Appearance templateAddRowAppearance = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColId = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("id");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColIndoorID = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("indoorID");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColInName = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inName");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColInModelNM = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("inModelNM");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("coolingTC");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("heatingTC");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColSCoolingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingTC");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColSCoolingSHC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sCoolingSHC");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColSHeatingTC = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("sHeatingTC");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColAirflowMode = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("airflowMode");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColFanAirflowHigh = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("fanAirflowHigh");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColScdisc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("scdisc");
        Infragistics.Win.UltraWinDataSource.UltraDataColumn dataColShdisc = new Infragistics.Win.UltraWinDataSource.UltraDataColumn("shdisc");
        this.groupBox1 = new System.Windows.Forms.GroupBox();
        this.label8 = new System.Windows.Forms.Label();
        this.label7 = new System.Windows.Forms.Label();
        this.txtCRH = new System.Windows.Forms.TextBox();
        this.txtCDBT = new System.Windows.Forms.TextBox();
        this.label4 = new System.Windows.Forms.Label();
        this.label3 = new System.Windows.Forms.Label();
        this.groupBox2 = new System.Windows.Forms.GroupBox();
        this.webBrowser1 = new System.Windows.Forms.WebBrowser();
        this.groupBox3 = new System.Windows.Forms.GroupBox();
        this.ugrdIndoors = new Infragistics.Win.UltraWinGrid.UltraGrid();
        this.udsIndoor = new Infragistics.Win.UltraWinDataSource.UltraDataSource(this.components);
        this.groupBox4 = new System.Windows.Forms.GroupBox();
        this.unumPipingHeight = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        this.unumPipingLength = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
        this.label10 = new System.Windows.Forms.Label();
        this.label12 = new System.Windows.Forms.Label();
        this.label11 = new System.Windows.Forms.Label();
        this.label9 = new System.Windows.Forms.Label();
        this.txtHRH = new System.Windows.Forms.TextBox();
        this.txtHDBT = new System.Windows.Forms.TextBox();
        this.label6 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.btnCancel = new System.Windows.Forms.Button();
        this.btnOK = new System.Windows.Forms.Button();
        this.btnCalc = new System.Windows.Forms.Button();
        this.pictureBox1 = new System.Windows.Forms.PictureBox();
        this.groupBox1.SuspendLayout();
        this.groupBox2.SuspendLayout();
        this.groupBox3.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).BeginInit();
        this.groupBox4.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.unumPipingHeight)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.unumPipingLength)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
        this.SuspendLayout();
        //
        // groupBox1
        //
        this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.groupBox1.Controls.Add(this.label8);
        this.groupBox1.Controls.Add(this.label7);
        this.groupBox1.Controls.Add(this.txtCRH);
        this.groupBox1.Controls.Add(this.txtCDBT);
        this.groupBox1.Controls.Add(this.label4);
        this.groupBox1.Controls.Add(this.label3);
        this.groupBox1.Location = new System.Drawing.Point(12, 16);
        this.groupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox1.Name = "groupBox1";
        this.groupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox1.Size = new System.Drawing.Size(589, 60);
        this.groupBox1.TabIndex = 0;
        this.groupBox1.TabStop = false;
        this.groupBox1.Tag = "30616";
        this.groupBox1.Text = "냉방 설계조건";
        //
        // label8
        //
        this.label8.AutoSize = true;
        this.label8.Location = new System.Drawing.Point(414, 28);
        this.label8.Name = "label8";
        this.label8.Size = new System.Drawing.Size(18, 15);
        this.label8.TabIndex = 4;
        this.label8.Tag = "";
        this.label8.Text = "%";
        //
        // label7
        //
        this.label7.AutoSize = true;
        this.label7.Location = new System.Drawing.Point(171, 28);
        this.label7.Name = "label7";
        this.label7.Size = new System.Drawing.Size(21, 15);
        this.label7.TabIndex = 4;
        this.label7.Tag = "30421";
        this.label7.Text = "°C";
        //
        // txtCRH
        //
        this.txtCRH.BackColor = System.Drawing.Color.White;
        this.txtCRH.Location = new System.Drawing.Point(360, 25);
        this.txtCRH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtCRH.Name = "txtCRH";
        this.txtCRH.Size = new System.Drawing.Size(51, 21);
        this.txtCRH.TabIndex = 3;
        this.txtCRH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        //
        // txtCDBT
        //
        this.txtCDBT.BackColor = System.Drawing.Color.White;
        this.txtCDBT.Location = new System.Drawing.Point(122, 25);
        this.txtCDBT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtCDBT.Name = "txtCDBT";
        this.txtCDBT.Size = new System.Drawing.Size(46, 21);
        this.txtCDBT.TabIndex = 3;
        this.txtCDBT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        //
        // label4
        //
        this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label4.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label4.Location = new System.Drawing.Point(244, 24);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(110, 20);
        this.label4.TabIndex = 2;
        this.label4.Tag = "30615";
        this.label4.Text = "상대습도";
        this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // label3
        //
        this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label3.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label3.Location = new System.Drawing.Point(5, 24);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(111, 20);
        this.label3.TabIndex = 2;
        this.label3.Tag = "30056";
        this.label3.Text = "건구온도";
        this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // groupBox2
        //
        this.groupBox2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.groupBox2.Controls.Add(this.webBrowser1);
        this.groupBox2.Location = new System.Drawing.Point(12, 181);
        this.groupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox2.Name = "groupBox2";
        this.groupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox2.Size = new System.Drawing.Size(738, 103);
        this.groupBox2.TabIndex = 0;
        this.groupBox2.TabStop = false;
        this.groupBox2.Tag = "30014";
        this.groupBox2.Text = "실외기";
        //
        // webBrowser1
        //
        this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
        this.webBrowser1.Location = new System.Drawing.Point(3, 18);
        this.webBrowser1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 25);
        this.webBrowser1.Name = "webBrowser1";
        this.webBrowser1.ScrollBarsEnabled = false;
        this.webBrowser1.Size = new System.Drawing.Size(732, 81);
        this.webBrowser1.TabIndex = 0;
        //
        // groupBox3
        //
        this.groupBox3.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.groupBox3.Controls.Add(this.ugrdIndoors);
        this.groupBox3.Location = new System.Drawing.Point(12, 309);
        this.groupBox3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox3.Name = "groupBox3";
        this.groupBox3.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox3.Size = new System.Drawing.Size(738, 185);
        this.groupBox3.TabIndex = 0;
        this.groupBox3.TabStop = false;
        this.groupBox3.Tag = "30013";
        this.groupBox3.Text = "실내기";
        //
        // ugrdIndoors
        //
        this.ugrdIndoors.AllowDrop = true;
        this.ugrdIndoors.DataSource = this.udsIndoor;
        gridAppearance.BackColor = System.Drawing.SystemColors.Window;
        gridAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
        this.ugrdIndoors.DisplayLayout.Appearance = gridAppearance;
        this.ugrdIndoors.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
        colId.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colIdCellAppearance.TextHAlignAsString = "Center";
        colIdCellAppearance.TextVAlignAsString = "Middle";
        colId.CellAppearance = colIdCellAppearance;
        colIdHeaderAppearance.TextHAlignAsString = "Center";
        colIdHeaderAppearance.TextVAlignAsString = "Middle";
        colId.Header.Appearance = colIdHeaderAppearance;
        colId.Header.Fixed = true;
        colId.Header.VisiblePosition = 4;
        colId.Hidden = true;
        colId.RowLayoutColumnInfo.OriginX = 20;
        colId.RowLayoutColumnInfo.OriginY = 0;
        colId.RowLayoutColumnInfo.SpanX = 2;
        colId.RowLayoutColumnInfo.SpanY = 2;
        colIndoorID.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colIndoorIDCellAppearance.TextHAlignAsString = "Center";
        colIndoorIDCellAppearance.TextVAlignAsString = "Middle";
        colIndoorID.CellAppearance = colIndoorIDCellAppearance;
        colIndoorIDHeaderAppearance.TextHAlignAsString = "Center";
        colIndoorIDHeaderAppearance.TextVAlignAsString = "Middle";
        colIndoorID.Header.Appearance = colIndoorIDHeaderAppearance;
        colIndoorID.Header.Fixed = true;
        colIndoorID.Header.VisiblePosition = 5;
        colIndoorID.Hidden = true;
        colIndoorID.RowLayoutColumnInfo.OriginX = 18;
        colIndoorID.RowLayoutColumnInfo.OriginY = 0;
        colIndoorID.RowLayoutColumnInfo.SpanX = 2;
        colIndoorID.RowLayoutColumnInfo.SpanY = 2;
        colInName.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colInName.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colInNameCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colInNameCellAppearance.BorderColor = System.Drawing.Color.Black;
        colInNameCellAppearance.Image = resources.GetObject("appearance5.Image");
        colInNameCellAppearance.TextVAlignAsString = "Middle";
        colInName.CellAppearance = colInNameCellAppearance;
        colInNameHeaderAppearance.TextHAlignAsString = "Center";
        colInNameHeaderAppearance.TextVAlignAsString = "Middle";
        colInName.Header.Appearance = colInNameHeaderAppearance;
        colInName.Header.Caption = "이름";
        colInName.Header.Fixed = true;
        colInName.Header.Tag = 30035;
        colInName.Header.VisiblePosition = 0;
        colInNameMergedAppearance.TextVAlignAsString = "Middle";
        colInName.MergedCellAppearance = colInNameMergedAppearance;
        colInName.RowLayoutColumnInfo.OriginX = 0;
        colInName.RowLayoutColumnInfo.OriginY = 0;
        colInName.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(108, 27);
        colInName.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 72);
        colInName.RowLayoutColumnInfo.SpanX = 2;
        colInName.RowLayoutColumnInfo.SpanY = 4;
        colInName.Width = 61;
        colInModelNM.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colInModelNM.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colInModelNMCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colInModelNMCellAppearance.BorderColor = System.Drawing.Color.Black;
        colInModelNMCellAppearance.TextVAlignAsString = "Middle";
        colInModelNM.CellAppearance = colInModelNMCellAppearance;
        colInModelNMHeaderAppearance.TextHAlignAsString = "Center";
        colInModelNMHeaderAppearance.TextVAlignAsString = "Middle";
        colInModelNM.Header.Appearance = colInModelNMHeaderAppearance;
        colInModelNM.Header.Caption = "모델명";
        colInModelNM.Header.Fixed = true;
        colInModelNM.Header.Tag = 30036;
        colInModelNM.Header.VisiblePosition = 1;
        colInModelNM.RowLayoutColumnInfo.OriginX = 2;
        colInModelNM.RowLayoutColumnInfo.OriginY = 0;
        colInModelNM.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(107, 27);
        colInModelNM.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 72);
        colInModelNM.RowLayoutColumnInfo.SpanX = 2;
        colInModelNM.RowLayoutColumnInfo.SpanY = 4;
        colInModelNM.Width = 61;
        colCoolingTC.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colCoolingTCCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colCoolingTCCellAppearance.BorderColor = System.Drawing.Color.Black;
        colCoolingTCCellAppearance.TextHAlignAsString = "Right";
        colCoolingTCCellAppearance.TextVAlignAsString = "Middle";
        colCoolingTC.CellAppearance = colCoolingTCCellAppearance;
        colCoolingTC.Format = "0.00";
        colCoolingTCHeaderAppearance.TextHAlignAsString = "Center";
        colCoolingTCHeaderAppearance.TextVAlignAsString = "Middle";
        colCoolingTC.Header.Appearance = colCoolingTCHeaderAppearance;
        colCoolingTC.Header.Caption = "TC";
        colCoolingTC.Header.Fixed = true;
        colCoolingTC.Header.Tag = 30419;
        colCoolingTC.Header.VisiblePosition = 2;
        colCoolingTC.Hidden = true;
        colCoolingTC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(60, 27);
        colCoolingTC.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        colCoolingTC.RowLayoutColumnInfo.SpanX = 2;
        colCoolingTC.RowLayoutColumnInfo.SpanY = 1;
        colCoolingTC.Width = 61;
        colHeatingTC.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colHeatingTCCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colHeatingTCCellAppearance.BorderColor = System.Drawing.Color.Black;
        colHeatingTCCellAppearance.TextHAlignAsString = "Right";
        colHeatingTCCellAppearance.TextVAlignAsString = "Middle";
        colHeatingTC.CellAppearance = colHeatingTCCellAppearance;
        colHeatingTC.Format = "0.00";
        colHeatingTCHeaderAppearance.TextHAlignAsString = "Center";
        colHeatingTCHeaderAppearance.TextVAlignAsString = "Middle";
        colHeatingTC.Header.Appearance = colHeatingTCHeaderAppearance;
        colHeatingTC.Header.Caption = "TC";
        colHeatingTC.Header.Fixed = true;
        colHeatingTC.Header.Tag = 30419;
        colHeatingTC.Header.VisiblePosition = 3;
        colHeatingTC.Hidden = true;
        colHeatingTC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(55, 27);
        colHeatingTC.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        colHeatingTC.RowLayoutColumnInfo.SpanX = 2;
        colHeatingTC.RowLayoutColumnInfo.SpanY = 2;
        colHeatingTC.Width = 61;
        colSCoolingTC.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colSCoolingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colSCoolingTCCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colSCoolingTCCellAppearance.BorderColor = System.Drawing.Color.Black;
        colSCoolingTCCellAppearance.TextHAlignAsString = "Right";
        colSCoolingTCCellAppearance.TextVAlignAsString = "Middle";
        colSCoolingTC.CellAppearance = colSCoolingTCCellAppearance;
        colSCoolingTC.Format = "0.00";
        colSCoolingTCHeaderAppearance.TextHAlignAsString = "Center";
        colSCoolingTCHeaderAppearance.TextVAlignAsString = "Middle";
        colSCoolingTC.Header.Appearance = colSCoolingTCHeaderAppearance;
        colSCoolingTC.Header.Caption = "TC";
        colSCoolingTC.Header.Fixed = true;
        colSCoolingTC.Header.Tag = 30419;
        colSCoolingTC.Header.VisiblePosition = 6;
        colSCoolingTC.RowLayoutColumnInfo.OriginX = 0;
        colSCoolingTC.RowLayoutColumnInfo.OriginY = 0;
        colSCoolingTC.RowLayoutColumnInfo.ParentGroupIndex = 0;
        colSCoolingTC.RowLayoutColumnInfo.ParentGroupKey = "NewGroup2";
        colSCoolingTC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(81, 27);
        colSCoolingTC.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        colSCoolingTC.RowLayoutColumnInfo.SpanX = 2;
        colSCoolingTC.RowLayoutColumnInfo.SpanY = 2;
        colSCoolingSHC.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colSCoolingSHC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colSCoolingSHCCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colSCoolingSHCCellAppearance.BorderColor = System.Drawing.Color.Black;
        colSCoolingSHCCellAppearance.TextHAlignAsString = "Right";
        colSCoolingSHCCellAppearance.TextVAlignAsString = "Middle";
        colSCoolingSHC.CellAppearance = colSCoolingSHCCellAppearance;
        colSCoolingSHC.Format = "0.00";
        colSCoolingSHCHeaderAppearance.TextHAlignAsString = "Center";
        colSCoolingSHCHeaderAppearance.TextVAlignAsString = "Middle";
        colSCoolingSHC.Header.Appearance = colSCoolingSHCHeaderAppearance;
        colSCoolingSHC.Header.Caption = "SHC";
        colSCoolingSHC.Header.Fixed = true;
        colSCoolingSHC.Header.Tag = 30420;
        colSCoolingSHC.Header.VisiblePosition = 7;
        colSCoolingSHC.RowLayoutColumnInfo.OriginX = 2;
        colSCoolingSHC.RowLayoutColumnInfo.OriginY = 0;
        colSCoolingSHC.RowLayoutColumnInfo.ParentGroupIndex = 0;
        colSCoolingSHC.RowLayoutColumnInfo.ParentGroupKey = "NewGroup2";
        colSCoolingSHC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(84, 27);
        colSCoolingSHC.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        colSCoolingSHC.RowLayoutColumnInfo.SpanX = 2;
        colSCoolingSHC.RowLayoutColumnInfo.SpanY = 2;
        colSHeatingTC.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colSHeatingTC.CellActivation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
        colSHeatingTCCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colSHeatingTCCellAppearance.BorderColor = System.Drawing.Color.Black;
        colSHeatingTCCellAppearance.TextHAlignAsString = "Right";
        colSHeatingTCCellAppearance.TextVAlignAsString = "Middle";
        colSHeatingTC.CellAppearance = colSHeatingTCCellAppearance;
        colSHeatingTC.Format = "0.00";
        colSHeatingTCHeaderAppearance.TextHAlignAsString = "Center";
        colSHeatingTCHeaderAppearance.TextVAlignAsString = "Middle";
        colSHeatingTC.Header.Appearance = colSHeatingTCHeaderAppearance;
        colSHeatingTC.Header.Caption = "TC";
        colSHeatingTC.Header.Fixed = true;
        colSHeatingTC.Header.Tag = 30419;
        colSHeatingTC.Header.VisiblePosition = 8;
        colSHeatingTC.RowLayoutColumnInfo.OriginX = 0;
        colSHeatingTC.RowLayoutColumnInfo.OriginY = 0;
        colSHeatingTC.RowLayoutColumnInfo.ParentGroupIndex = 1;
        colSHeatingTC.RowLayoutColumnInfo.ParentGroupKey = "NewGroup3";
        colSHeatingTC.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(83, 27);
        colSHeatingTC.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        colSHeatingTC.RowLayoutColumnInfo.SpanX = 2;
        colSHeatingTC.RowLayoutColumnInfo.SpanY = 2;
        colAirflowMode.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
        colAirflowMode.ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
        colAirflowModeCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colAirflowModeCellAppearance.BorderColor = System.Drawing.Color.Black;
        colAirflowModeCellAppearance.TextHAlignAsString = "Center";
        colAirflowModeCellAppearance.TextVAlignAsString = "Middle";
        colAirflowMode.CellAppearance = colAirflowModeCellAppearance;
        colAirflowModeHeaderAppearance.TextHAlignAsString = "Center";
        colAirflowModeHeaderAppearance.TextVAlignAsString = "Middle";
        colAirflowMode.Header.Appearance = colAirflowModeHeaderAppearance;
        colAirflowMode.Header.Caption = "풍량";
        colAirflowMode.Header.Tag = 30039;
        colAirflowMode.Header.VisiblePosition = 9;
        colAirflowMode.RowLayoutColumnInfo.OriginX = 4;
        colAirflowMode.RowLayoutColumnInfo.OriginY = 0;
        colAirflowMode.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(62, 0);
        colAirflowMode.RowLayoutColumnInfo.PreferredLabelSize = new System.Drawing.Size(0, 72);
        colAirflowMode.RowLayoutColumnInfo.SpanX = 2;
        colAirflowMode.RowLayoutColumnInfo.SpanY = 4;
        colAirflowMode.Style = Infragistics.Win.UltraWinGrid.ColumnStyle.DropDownList;
        colFanAirflowHigh.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colFanAirflowHigh.Header.VisiblePosition = 10;
        colFanAirflowHigh.Hidden = true;
        colScdisc.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colScdiscCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colScdiscCellAppearance.BorderColor = System.Drawing.Color.Black;
        colScdiscCellAppearance.TextHAlignAsString = "Right";
        colScdiscCellAppearance.TextVAlignAsString = "Middle";
        colScdisc.CellAppearance = colScdiscCellAppearance;
        colScdisc.Format = "0.0";
        colScdiscHeaderAppearance.TextHAlignAsString = "Center";
        colScdisc.Header.Appearance = colScdiscHeaderAppearance;
        colScdisc.Header.Caption = "냉방";
        colScdisc.Header.Tag = 30033;
        colScdisc.Header.VisiblePosition = 11;
        colScdisc.RowLayoutColumnInfo.OriginX = 0;
        colScdisc.RowLayoutColumnInfo.OriginY = 0;
        colScdisc.RowLayoutColumnInfo.ParentGroupIndex = 3;
        colScdisc.RowLayoutColumnInfo.ParentGroupKey = "simTempGroup";
        colScdisc.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 0);
        colScdisc.RowLayoutColumnInfo.SpanX = 2;
        colScdisc.RowLayoutColumnInfo.SpanY = 2;
        colScdisc.Tag = 30033;
        colShdisc.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
        colShdiscCellAppearance.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
        colShdiscCellAppearance.BorderColor = System.Drawing.Color.Black;
        colShdiscCellAppearance.TextHAlignAsString = "Right";
        colShdiscCellAppearance.TextVAlignAsString = "Middle";
        colShdisc.CellAppearance = colShdiscCellAppearance;
        colShdisc.Format = "0.0";
        colShdiscHeaderAppearance.TextHAlignAsString = "Center";
        colShdisc.Header.Appearance = colShdiscHeaderAppearance;
        colShdisc.Header.Caption = "난방";
        colShdisc.Header.Tag = 30034;
        colShdisc.Header.VisiblePosition = 12;
        colShdisc.RowLayoutColumnInfo.OriginX = 2;
        colShdisc.RowLayoutColumnInfo.OriginY = 0;
        colShdisc.RowLayoutColumnInfo.ParentGroupIndex = 3;
        colShdisc.RowLayoutColumnInfo.ParentGroupKey = "simTempGroup";
        colShdisc.RowLayoutColumnInfo.PreferredCellSize = new System.Drawing.Size(75, 0);
        colShdisc.RowLayoutColumnInfo.SpanX = 2;
        colShdisc.RowLayoutColumnInfo.SpanY = 2;
        bandIndoor.Columns.AddRange(new object[] {
            colId,
            colIndoorID,
            colInName,
            colInModelNM,
            colCoolingTC,
            colHeatingTC,
            colSCoolingTC,
            colSCoolingSHC,
            colSHeatingTC,
            colAirflowMode,
            colFanAirflowHigh,
            colScdisc,
            colShdisc});
        groupCoolingAppearance.TextHAlignAsString = "Center";
        groupCoolingAppearance.TextVAlignAsString = "Middle";
        groupCooling.Header.Appearance = groupCoolingAppearance;
        groupCooling.Header.Caption = "냉방";
        groupCooling.Header.Tag = 30033;
        groupCooling.Key = "NewGroup2";
        groupCooling.RowLayoutGroupInfo.LabelSpan = 1;
        groupCooling.RowLayoutGroupInfo.OriginX = 0;
        groupCooling.RowLayoutGroupInfo.OriginY = 0;
        groupCooling.RowLayoutGroupInfo.ParentGroupIndex = 2;
        groupCooling.RowLayoutGroupInfo.ParentGroupKey = "NewGroup4";
        groupCooling.RowLayoutGroupInfo.SpanX = 4;
        groupCooling.RowLayoutGroupInfo.SpanY = 3;
        groupHeatingAppearance.TextHAlignAsString = "Center";
        groupHeatingAppearance.TextVAlignAsString = "Middle";
        groupHeating.Header.Appearance = groupHeatingAppearance;
        groupHeating.Header.Caption = "난방";
        groupHeating.Header.Tag = 30034;
        groupHeating.Key = "NewGroup3";
        groupHeating.RowLayoutGroupInfo.LabelSpan = 1;
        groupHeating.RowLayoutGroupInfo.OriginX = 4;
        groupHeating.RowLayoutGroupInfo.OriginY = 0;
        groupHeating.RowLayoutGroupInfo.ParentGroupIndex = 2;
        groupHeating.RowLayoutGroupInfo.ParentGroupKey = "NewGroup4";
        groupHeating.RowLayoutGroupInfo.SpanX = 2;
        groupHeating.RowLayoutGroupInfo.SpanY = 3;
        groupSimulationAppearance.TextHAlignAsString = "Center";
        groupSimulationAppearance.TextVAlignAsString = "Middle";
        groupSimulation.Header.Appearance = groupSimulationAppearance;
        groupSimulation.Header.Caption = "시뮬레이션";
        groupSimulation.Header.Tag = 30061;
        groupSimulation.Key = "NewGroup4";
        groupSimulation.RowLayoutGroupInfo.LabelSpan = 1;
        groupSimulation.RowLayoutGroupInfo.OriginX = 6;
        groupSimulation.RowLayoutGroupInfo.OriginY = 0;
        groupSimulation.RowLayoutGroupInfo.PreferredLabelSize = new System.Drawing.Size(0, 24);
        groupSimulation.RowLayoutGroupInfo.SpanX = 6;
        groupSimulation.RowLayoutGroupInfo.SpanY = 4;
        groupSimTempAppearance.TextHAlignAsString = "Center";
        groupSimTemp.Header.Appearance = groupSimTempAppearance;
        groupSimTemp.Header.Caption = "토출온도 시뮬레이션";
        groupSimTemp.Header.Tag = 30618;
        groupSimTemp.Key = "simTempGroup";
        groupSimTemp.RowLayoutGroupInfo.OriginX = 12;
        groupSimTemp.RowLayoutGroupInfo.OriginY = 0;
        groupSimTemp.RowLayoutGroupInfo.SpanX = 4;
        groupSimTemp.RowLayoutGroupInfo.SpanY = 4;
        bandIndoor.Groups.AddRange(new Infragistics.Win.UltraWinGrid.UltraGridGroup[] {
            groupCooling,
            groupHeating,
            groupSimulation,
            groupSimTemp});
        bandHeaderAppearance.TextHAlignAsString = "Center";
        bandHeaderAppearance.TextVAlignAsString = "Middle";
        bandIndoor.Header.Appearance = bandHeaderAppearance;
        bandIndoor.RowLayoutStyle = Infragistics.Win.UltraWinGrid.RowLayoutStyle.GroupLayout;
        this.ugrdIndoors.DisplayLayout.BandsSerializer.Add(bandIndoor);
        this.ugrdIndoors.DisplayLayout.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ugrdIndoors.DisplayLayout.CaptionVisible = Infragistics.Win.DefaultableBoolean.False;
        this.ugrdIndoors.DisplayLayout.FilterDropDownButtonImage = ((System.Drawing.Image)(resources.GetObject("ugrdIndoors.DisplayLayout.FilterDropDownButtonImage")));
        groupByBoxAppearance.BackColor = System.Drawing.SystemColors.ActiveBorder;
        groupByBoxAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
        groupByBoxAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
        groupByBoxAppearance.BorderColor = System.Drawing.SystemColors.Window;
        this.ugrdIndoors.DisplayLayout.GroupByBox.Appearance = groupByBoxAppearance;
        groupByBoxBandLabelAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ugrdIndoors.DisplayLayout.GroupByBox.BandLabelAppearance = groupByBoxBandLabelAppearance;
        this.ugrdIndoors.DisplayLayout.GroupByBox.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
        this.ugrdIndoors.DisplayLayout.GroupByBox.Hidden = true;
        groupByBoxPromptAppearance.BackColor = System.Drawing.SystemColors.ControlLightLight;
        groupByBoxPromptAppearance.BackColor2 = System.Drawing.SystemColors.Control;
        groupByBoxPromptAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        groupByBoxPromptAppearance.ForeColor = System.Drawing.SystemColors.GrayText;
        this.ugrdIndoors.DisplayLayout.GroupByBox.PromptAppearance = groupByBoxPromptAppearance;
        this.ugrdIndoors.DisplayLayout.MaxColScrollRegions = 1;
        this.ugrdIndoors.DisplayLayout.MaxRowScrollRegions = 1;
        this.ugrdIndoors.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
        this.ugrdIndoors.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
        this.ugrdIndoors.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
        this.ugrdIndoors.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
        this.ugrdIndoors.DisplayLayout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.Dotted;
        this.ugrdIndoors.DisplayLayout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.Dotted;
        cardAreaAppearance.BackColor = System.Drawing.SystemColors.Window;
        this.ugrdIndoors.DisplayLayout.Override.CardAreaAppearance = cardAreaAppearance;
        cellAppearance.BorderColor = System.Drawing.Color.Silver;
        cellAppearance.TextTrimming = Infragistics.Win.TextTrimming.EllipsisCharacter;
        this.ugrdIndoors.DisplayLayout.Override.CellAppearance = cellAppearance;
        this.ugrdIndoors.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.EditAndSelectText;
        this.ugrdIndoors.DisplayLayout.Override.CellPadding = 0;
        groupByRowAppearance.BackColor = System.Drawing.SystemColors.Control;
        groupByRowAppearance.BackColor2 = System.Drawing.SystemColors.ControlDark;
        groupByRowAppearance.BackGradientAlignment = Infragistics.Win.GradientAlignment.Element;
        groupByRowAppearance.BackGradientStyle = Infragistics.Win.GradientStyle.Horizontal;
        groupByRowAppearance.BorderColor = System.Drawing.SystemColors.Window;
        this.ugrdIndoors.DisplayLayout.Override.GroupByRowAppearance = groupByRowAppearance;
        headerAppearance.TextHAlignAsString = "Left";
        this.ugrdIndoors.DisplayLayout.Override.HeaderAppearance = headerAppearance;
        this.ugrdIndoors.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
        this.ugrdIndoors.DisplayLayout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.WindowsXPCommand;
        rowAppearance.BackColor = System.Drawing.SystemColors.Window;
        rowAppearance.BorderColor = System.Drawing.Color.Silver;
        this.ugrdIndoors.DisplayLayout.Override.RowAppearance = rowAppearance;
        this.ugrdIndoors.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
        this.ugrdIndoors.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
        this.ugrdIndoors.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.SingleAutoDrag;
        templateAddRowAppearance.BackColor = System.Drawing.SystemColors.ControlLight;
        this.ugrdIndoors.DisplayLayout.Override.TemplateAddRowAppearance = templateAddRowAppearance;
        this.ugrdIndoors.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
        this.ugrdIndoors.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
        this.ugrdIndoors.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
        this.ugrdIndoors.Dock = System.Windows.Forms.DockStyle.Fill;
        this.ugrdIndoors.Font = new System.Drawing.Font("굴림", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
        this.ugrdIndoors.Location = new System.Drawing.Point(3, 18);
        this.ugrdIndoors.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.ugrdIndoors.Name = "ugrdIndoors";
        this.ugrdIndoors.Size = new System.Drawing.Size(732, 163);
        this.ugrdIndoors.TabIndex = 11;
        this.ugrdIndoors.Text = "Indoor List";
        this.ugrdIndoors.AfterCellUpdate += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ugrdIndoors_AfterCellUpdate);
        this.ugrdIndoors.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ugrdIndoors_InitializeLayout);
        this.ugrdIndoors.InitializeRow += new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.ugrdIndoors_InitializeRow);
        this.ugrdIndoors.BeforeRowFilterChanged += new Infragistics.Win.UltraWinGrid.BeforeRowFilterChangedEventHandler(this.ugrdIndoors_BeforeRowFilterChanged);
        this.ugrdIndoors.BeforeRowFilterDropDown += new Infragistics.Win.UltraWinGrid.BeforeRowFilterDropDownEventHandler(this.ugrdIndoors_BeforeRowFilterDropDown);
        this.ugrdIndoors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ugrdIndoors_MouseUp);
        //
        // udsIndoor
        //
        dataColCoolingTC.DataType = typeof(double);
        dataColHeatingTC.DataType = typeof(double);
        dataColSCoolingTC.DataType = typeof(double);
        dataColSCoolingSHC.DataType = typeof(double);
        dataColSHeatingTC.DataType = typeof(double);
        dataColScdisc.DataType = typeof(double);
        dataColShdisc.DataType = typeof(double);
        this.udsIndoor.Band.Columns.AddRange(new object[] {
            dataColId,
            dataColIndoorID,
            dataColInName,
            dataColInModelNM,
            dataColCoolingTC,
            dataColHeatingTC,
            dataColSCoolingTC,
            dataColSCoolingSHC,
            dataColSHeatingTC,
            dataColAirflowMode,
            dataColFanAirflowHigh,
            dataColScdisc,
            dataColShdisc});
        this.udsIndoor.Band.Key = "indoor";
        //
        // groupBox4
        //
        this.groupBox4.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.groupBox4.Controls.Add(this.unumPipingHeight);
        this.groupBox4.Controls.Add(this.unumPipingLength);
        this.groupBox4.Controls.Add(this.label10);
        this.groupBox4.Controls.Add(this.label12);
        this.groupBox4.Controls.Add(this.label11);
        this.groupBox4.Controls.Add(this.label9);
        this.groupBox4.Controls.Add(this.txtHRH);
        this.groupBox4.Controls.Add(this.txtHDBT);
        this.groupBox4.Controls.Add(this.label6);
        this.groupBox4.Controls.Add(this.label1);
        this.groupBox4.Controls.Add(this.label5);
        this.groupBox4.Controls.Add(this.label2);
        this.groupBox4.Location = new System.Drawing.Point(12, 84);
        this.groupBox4.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox4.Name = "groupBox4";
        this.groupBox4.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.groupBox4.Size = new System.Drawing.Size(589, 89);
        this.groupBox4.TabIndex = 0;
        this.groupBox4.TabStop = false;
        this.groupBox4.Tag = "30617";
        this.groupBox4.Text = "난방 설계조건";
        //
        // unumPipingHeight
        //
        this.unumPipingHeight.Location = new System.Drawing.Point(360, 54);
        this.unumPipingHeight.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.unumPipingHeight.MaskInput = "{LOC}nnn.nn";
        this.unumPipingHeight.MinValue = 0;
        this.unumPipingHeight.Name = "unumPipingHeight";
        this.unumPipingHeight.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.unumPipingHeight.PromptChar = ' ';
        this.unumPipingHeight.Size = new System.Drawing.Size(51, 22);
        this.unumPipingHeight.TabIndex = 6;
        this.unumPipingHeight.Value = 123.4;
        //
        // unumPipingLength
        //
        this.unumPipingLength.Location = new System.Drawing.Point(121, 54);
        this.unumPipingLength.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.unumPipingLength.MaskInput = "{LOC}nnn.nn";
        this.unumPipingLength.MinValue = 0;
        this.unumPipingLength.Name = "unumPipingLength";
        this.unumPipingLength.NumericType = Infragistics.Win.UltraWinEditors.NumericType.Double;
        this.unumPipingLength.PromptChar = ' ';
        this.unumPipingLength.Size = new System.Drawing.Size(48, 22);
        this.unumPipingLength.TabIndex = 6;
        this.unumPipingLength.Value = 123.4;
        //
        // label10
        //
        this.label10.AutoSize = true;
        this.label10.Location = new System.Drawing.Point(414, 28);
        this.label10.Name = "label10";
        this.label10.Size = new System.Drawing.Size(18, 15);
        this.label10.TabIndex = 4;
        this.label10.Tag = "";
        this.label10.Text = "%";
        //
        // label12
        //
        this.label12.AutoSize = true;
        this.label12.Location = new System.Drawing.Point(417, 58);
        this.label12.Name = "label12";
        this.label12.Size = new System.Drawing.Size(18, 15);
        this.label12.TabIndex = 4;
        this.label12.Tag = "30422";
        this.label12.Text = "m";
        //
        // label11
        //
        this.label11.AutoSize = true;
        this.label11.Location = new System.Drawing.Point(175, 58);
        this.label11.Name = "label11";
        this.label11.Size = new System.Drawing.Size(18, 15);
        this.label11.TabIndex = 4;
        this.label11.Tag = "30422";
        this.label11.Text = "m";
        //
        // label9
        //
        this.label9.AutoSize = true;
        this.label9.Location = new System.Drawing.Point(171, 28);
        this.label9.Name = "label9";
        this.label9.Size = new System.Drawing.Size(21, 15);
        this.label9.TabIndex = 4;
        this.label9.Tag = "30421";
        this.label9.Text = "°C";
        //
        // txtHRH
        //
        this.txtHRH.BackColor = System.Drawing.Color.White;
        this.txtHRH.Enabled = false;
        this.txtHRH.Location = new System.Drawing.Point(360, 25);
        this.txtHRH.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtHRH.Name = "txtHRH";
        this.txtHRH.Size = new System.Drawing.Size(51, 21);
        this.txtHRH.TabIndex = 3;
        this.txtHRH.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        //
        // txtHDBT
        //
        this.txtHDBT.BackColor = System.Drawing.Color.White;
        this.txtHDBT.Location = new System.Drawing.Point(121, 25);
        this.txtHDBT.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.txtHDBT.Name = "txtHDBT";
        this.txtHDBT.Size = new System.Drawing.Size(47, 21);
        this.txtHDBT.TabIndex = 3;
        this.txtHDBT.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        //
        // label6
        //
        this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label6.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label6.Location = new System.Drawing.Point(244, 57);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(110, 20);
        this.label6.TabIndex = 2;
        this.label6.Tag = "30106";
        this.label6.Text = "고낙차";
        this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // label1
        //
        this.label1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label1.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label1.Location = new System.Drawing.Point(244, 24);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(110, 20);
        this.label1.TabIndex = 2;
        this.label1.Tag = "30615";
        this.label1.Text = "상대습도";
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // label5
        //
        this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label5.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label5.Location = new System.Drawing.Point(5, 57);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(110, 20);
        this.label5.TabIndex = 2;
        this.label5.Tag = "30105";
        this.label5.Text = "장배관";
        this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // label2
        //
        this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.label2.ImageAlign = System.Drawing.ContentAlignment.TopRight;
        this.label2.Location = new System.Drawing.Point(5, 24);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(110, 20);
        this.label2.TabIndex = 2;
        this.label2.Tag = "30056";
        this.label2.Text = "건구온도";
        this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
        //
        // btnCancel
        //
        this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCancel.Location = new System.Drawing.Point(640, 504);
        this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.btnCancel.Name = "btnCancel";
        this.btnCancel.Size = new System.Drawing.Size(110, 45);
        this.btnCancel.TabIndex = 17;
        this.btnCancel.Tag = "30053";
        this.btnCancel.Text = "취 소";
        this.btnCancel.UseVisualStyleBackColor = true;
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        //
        // btnOK
        //
        this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnOK.Enabled = false;
        this.btnOK.Location = new System.Drawing.Point(524, 504);
        this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(110, 45);
        this.btnOK.TabIndex = 16;
        this.btnOK.Tag = "30052";
        this.btnOK.Text = "확 인";
        this.btnOK.UseVisualStyleBackColor = true;
        this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
        //
        // btnCalc
        //
        this.btnCalc.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
        this.btnCalc.Location = new System.Drawing.Point(408, 504);
        this.btnCalc.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.btnCalc.Name = "btnCalc";
        this.btnCalc.Size = new System.Drawing.Size(110, 45);
        this.btnCalc.TabIndex = 16;
        this.btnCalc.Tag = "30098";
        this.btnCalc.Text = "성능 계산";
        this.btnCalc.UseVisualStyleBackColor = true;
        this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
        //
        // pictureBox1
        //
        this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.pictureBox1.BackColor = System.Drawing.Color.Black;
        this.pictureBox1.BackgroundImage = DVMPro.Properties.Resources.headPlus;
        this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
        this.pictureBox1.Location = new System.Drawing.Point(616, 25);
        this.pictureBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.pictureBox1.Name = "pictureBox1";
        this.pictureBox1.Size = new System.Drawing.Size(134, 148);
        this.pictureBox1.TabIndex = 1;
        this.pictureBox1.TabStop = false;
        //
        // AbilityRevDOAS
        //
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.BackColor = System.Drawing.Color.White;
        this.ClientSize = new System.Drawing.Size(762, 558);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnCalc);
        this.Controls.Add(this.btnOK);
        this.Controls.Add(this.pictureBox1);
        this.Controls.Add(this.groupBox3);
        this.Controls.Add(this.groupBox2);
        this.Controls.Add(this.groupBox4);
        this.Controls.Add(this.groupBox1);
        this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
        this.Name = "AbilityRevDOAS";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Tag = "30099";
        this.Text = "능력 보정";
        this.Load += new System.EventHandler(this.AbilityRevDOAS_Load);
        this.groupBox1.ResumeLayout(false);
        this.groupBox1.PerformLayout();
        this.groupBox2.ResumeLayout(false);
        this.groupBox3.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.ugrdIndoors)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.udsIndoor)).EndInit();
        this.groupBox4.ResumeLayout(false);
        this.groupBox4.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.unumPipingHeight)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.unumPipingLength)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
        this.ResumeLayout(false);
      }
  }
}
