/*
 * Fills a Word template with chiller data parsed from an XML string and saves the result as a Word
 * document. Export stores the XML and the target path, then runs ExportWord. ExportWord reads the
 * sections from an XmlParser and has GetExcelChart draw the pressure-drop curve in a hidden Excel
 * instance, exported as a PNG. It then picks a template by Word version and report flags, replaces
 * MERGEFIELD fields in the footers and then the body, builds the part-load table, inserts the
 * chart image and saves. PartLoadPerform holds the part-load rows as parallel lists that are
 * indexed together when the table is built.
 */
using NetOffice;

using NetOffice.WordApi.Enums;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
namespace DVMChillerReport
{
    /// <summary>
    /// The fields carry state from Export into ExportWord. Each Export call overwrites m_strXml,
    /// m_filePath and parser, so one instance handles one export at a time.
    /// </summary>
    public class Report
    {
        /// <summary>
        /// Typed as object so it can be passed directly to Documents.Add. ExportWord sets it from
        /// the Word version and the report flags.
        /// </summary>
        private object oTemplatePath;
        /// <summary>
        /// Directory part of the executable path, cut at the last separator. For example,
        /// "C:\App\Chiller.exe" becomes "C:\App".
        /// </summary>
        public string m_AppPath = Application.ExecutablePath.Substring(0, Application.ExecutablePath.LastIndexOf(Path.DirectorySeparatorChar));
        private string m_filePath = "";
        private string m_strXml = "";
        private XmlParser parser;
        /// <summary>
        /// Set by the DROPIMAGE case so the shared TypeText after the switch is skipped once for
        /// that field. It is reset right after the skip.
        /// </summary>
        private bool IsDropChart = false;
        public Report()
        {

        }
       /// <summary>
       /// Entry point that runs the whole export synchronously. ExportWord catches its own
       /// exceptions and reports them through MsgManager, so callers get no exception back.
       /// </summary>
       public void Export(string strXml, string filePath)
        {
            m_strXml = strXml;
            m_filePath = filePath;
            ExportWord();
        }
        /// <summary>
        /// Returns the full path of the exported PNG chart. It returns "" when there is no data or
        /// when any step of the Excel automation throws.
        /// </summary>
        string GetExcelChart(PressureDrop pressDrop)
        {
            // With no pressure-drop points, Excel is never started. The empty path later makes
            // ExportWord skip the image.
            if (pressDrop.dicPressDrop.Count == 0)
                return "";

            string str = "";
            try
            {
                object missing = Missing.Value;

                //To create the object of Excel application
                NetOffice.ExcelApi.Application excelAppliaction = new NetOffice.ExcelApi.Application();
                excelAppliaction.Visible = false;
                NetOffice.ExcelApi.Workbook workbook = excelAppliaction.Workbooks.Add();
               
                //Worksheet to enter the data to plot chart later
                NetOffice.ExcelApi.Worksheet worksheetData = (NetOffice.ExcelApi.Worksheet)workbook.Worksheets[1];

                // Column A gets the dictionary keys and column B the values. B1 holds the header
                // text, and A1 stays empty.
                worksheetData.Cells[1, 2].Value = "Water flow rate" + " (" + pressDrop.flowUnit + ")";

                // Data starts below the header row. After the loop, row is one past the last
                // filled row, hence row - 1 in the range. For example, three entries fill rows 2
                // to 4, so row ends at 5 and the range is A1:B4.
                int row = 2;
                foreach (var item in pressDrop.dicPressDrop)
                {
                    worksheetData.Cells[row, 1].Value = item.Key;
                    worksheetData.Cells[row, 2].Value = item.Value;
                    row++;
                }

                //Get the range that needs to be selected to plot.
                NetOffice.ExcelApi.Range chartRange = worksheetData.Range("A1", "B" + (row - 1));

                //Get the collection of chart objects(graphs) in the sheet and add them to the collection
                NetOffice.ExcelApi.ChartObjects xlCharts = (NetOffice.ExcelApi.ChartObjects)worksheetData.ChartObjects(Type.Missing);
                // Arguments are left, top, width and height in points. They set the size of the
                // exported picture.
                NetOffice.ExcelApi.ChartObject chartObject = xlCharts.Add(10, 80, 520, 260);

                //Create chart inside the chart object.
                NetOffice.ExcelApi.Chart chartPage = chartObject.Chart;

                //Once the chart is created, set the source data for the chart

                chartPage.SetSourceData(chartRange);

                //Setting the chart type to a smooth scatter chart without markers
                chartPage.ChartType = NetOffice.ExcelApi.Enums.XlChartType.xlXYScatterSmoothNoMarkers;

                //Hide legend and chart title, then set the titles of both axes.

                chartPage.HasLegend = false;
                chartPage.HasTitle = false;
                NetOffice.ExcelApi.Axis xlAxis;

                xlAxis = (NetOffice.ExcelApi.Axis)chartPage.Axes(NetOffice.ExcelApi.Enums.XlAxisType.xlValue, NetOffice.ExcelApi.Enums.XlAxisGroup.xlPrimary);
                xlAxis.HasTitle = true;
                // IsPump picks the "ESP" label instead of "Pressure Drop". This matches the
                // heading the PRESSURE field produces in the document.
                if (!pressDrop.IsPump)
                    xlAxis.AxisTitle.Text = "Pressure Drop" + " (" + pressDrop.pressUnit + ")";
                else
                    xlAxis.AxisTitle.Text = "ESP" + " (" + pressDrop.pressUnit + ")";
                xlAxis.AxisTitle.Orientation = NetOffice.WordApi.Enums.XlOrientation.xlUpward;
                
                NetOffice.ExcelApi.Axis xlAxisX;
                xlAxisX = (NetOffice.ExcelApi.Axis)chartPage.Axes(NetOffice.ExcelApi.Enums.XlAxisType.xlCategory, NetOffice.ExcelApi.Enums.XlAxisGroup.xlPrimary);
                xlAxisX.HasTitle = true;
                xlAxisX.AxisTitle.Text = "Water flow rate" + " (" + pressDrop.flowUnit + ")";
                //save
                str = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\pressDrop.png";
                chartPage.Export(str);

                //Now close the workbook and release excel object.
                workbook.Close(false);
                // The workbook was closed with false, so nothing is saved and no prompt appears.
                // Quit and Dispose then end the hidden Excel process.
                excelAppliaction.Quit();
                excelAppliaction.Dispose();
                excelAppliaction = null;
                // Forcing a collection and waiting for finalizers releases any COM proxies still
                // held for Excel objects.
                GC.Collect(); // force final cleanup!
                GC.WaitForPendingFinalizers();
            }
            catch (Exception ex)
            {
                // Any Excel failure yields "", so the Word report is still produced, just without
                // the chart.
                return "";
            }
            return str;
        }
        /// <summary>
        /// Order matters here. Data is parsed first, and the chart is made before Word opens the
        /// template. Footer fields are filled before body fields, and the file is saved last. The
        /// method returns early without saving when the parser gives no chiller object or the
        /// template file is missing.
        /// </summary>
        void ExportWord()
        {
            //Word Application 인스턴스 생성
            NetOffice.WordApi.Application wordApp = new NetOffice.WordApi.Application();
            // With alerts off, SaveAs, Close and Quit cannot stop on a dialog in the hidden Word
            // instance.
            wordApp.DisplayAlerts = WdAlertLevel.wdAlertsNone;
            NetOffice.WordApi.Document document = null;
            wordApp.Visible = false; // true 는 워드가 보이고, false 는 워드가 숨겨짐.
            try
            {
                // XmlParser builds all report sections from the XML. The locals below just pick
                // them off the parser.
                parser = new XmlParser(m_strXml);

                FileDataInfo dataInfo = parser.fileDataInfo;
                AirCooledChiller airChiller = parser.airCooledChiller;
                GeneralInfo generalInfo = parser.generalInfo;
                EvaporatorInfo evaporInfo = parser.evaporatorInfo;
                CondenserInfo condensInfo = parser.condenserInfo;
                CompressorInfo comprInfo = parser.compressorInfo;
                ElectricalInfo electInfo = parser.electricalInfo;
                PartLoadPerform partLoadInfo = parser.partLoadPerform;
                List<string> liWaterDrop = parser.waterPressureDrop;

                PressureDrop pressDrop = parser.pressDrop;

                // Without the chiller section there is nothing to fill, so no chart is made and no
                // document is created.
                if (airChiller == null)
                    return;

                // Counts every body field visited, not document pages.
                int page = 0;

                object missing = Missing.Value;

                // The chart is exported before the document exists. An empty path means the
                // DROPIMAGE field gets only a space.
                string strPath = GetExcelChart(pressDrop);
                //Office 버전에 따라 Template Path 저장
                double wordVer = Convert.ToDouble(wordApp.Version, System.Globalization.CultureInfo.InvariantCulture);
                if (wordVer >= 12)
                {
                    // useAHRIReport picks the US templates, and IsUnits chooses between the two US
                    // file names.
                    if (dataInfo.useAHRIReport)
                    {
                        if (airChiller.IsUnits)
                            oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample_US_units.dotx";
                        else
                            oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample_US_unit.dotx";
                    }
                    else
                    {
                        oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample.dotx";
                    }
                }
                else
                {
                    if (dataInfo.useAHRIReport)
                    {
                        if (airChiller.IsUnits)
                            oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample_US_units.dot";
                        else
                            oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample_US_unit.dot";
                    }
                    else
                    {
                        oTemplatePath = Application.StartupPath + "\\Resources\\DVM Chiller Report Sample.dot";
                    }
                }
                // A missing template ends the export with an error message before any document is
                // created.
                if (!File.Exists(oTemplatePath.ToString()))
                {
                    string msg;
                    msg = "templete file does not exist";
                    MsgManager.MsgError(msg);
                    return;
                }

                // Documents.Add creates a new document based on the template, so the template file
                // itself is not changed.
                document = (NetOffice.WordApi.Document)wordApp.Documents.Add(oTemplatePath);
                // Overtype is switched off so each TypeText replaces the selected field instead of
                // overwriting text after it.
                wordApp.Options.Overtype = false;

                // Footers are handled separately because document.Fields covers the main body
                // only. In footers only SWNAME, SWVERNUM and TODAYDATE are replaced; other fields
                // stay as they are.
                foreach (NetOffice.WordApi.Section section in document.Sections)
                {
                    NetOffice.WordApi.HeadersFooters headerFooters = section.Footers;
                    foreach (NetOffice.WordApi.HeaderFooter headerFooter in headerFooters)
                    {
                        foreach (NetOffice.WordApi.Field field in headerFooter.Range.Fields)
                        {
                            NetOffice.WordApi.Range rangeCode = field.Code;
                            String fieldText = rangeCode.Text;
                            fieldText = fieldText.Trim();
                            if (fieldText.StartsWith("MERGEFIELD"))
                            {
                                // A field code looks like "MERGEFIELD MODEL \* MERGEFORMAT". The
                                // name runs from index 11, just after "MERGEFIELD ", to the first
                                // backslash. Here the backslash is at 17, so Substring(11, 6)
                                // gives "MODEL ", which trims to "MODEL". A code with no backslash
                                // makes Substring throw, which ends in the outer catch.
                                Int32 endMerge = fieldText.IndexOf("\\");
                                Int32 fieldNameLength = fieldText.Length;
                                String fieldName = fieldText.Substring(11, endMerge - 11);
                                fieldName = fieldName.Trim();

                                // These if statements will actually replace the fields
                                field.Select();
                                // Selecting the field first makes TypeText replace the whole field
                                // with the value.
                                if (fieldName == "SWNAME")
                                {
                                    wordApp.Selection.TypeText(airChiller.SWNAME);
                                }
                                else if (fieldName == "SWVERNUM")
                                {
                                    wordApp.Selection.TypeText(airChiller.SWVERNUM);
                                }
                                else if (fieldName == "TODAYDATE")
                                {
                                    // The date uses the local clock in year-month-day form, for
                                    // example 2024-03-05.
                                    wordApp.Selection.TypeText(DateTime.Now.ToString("yyyy-MM-dd"));
                                }
                            }
                        }
                    }
                }

                // Body pass. Every MERGEFIELD here is selected and replaced by the text chosen in
                // the switch. Names with no case fall to default and end up as a single space.
                foreach (NetOffice.WordApi.Field field in document.Fields)
                {
                    
                    page++;
                    NetOffice.WordApi.Range rangeCode = field.Code;
                    String fieldText = rangeCode.Text;
                    fieldText = fieldText.Trim();
                    if (fieldText.StartsWith("MERGEFIELD"))
                    {
                        Int32 endMerge = fieldText.IndexOf("\\");
                        Int32 fieldNameLength = fieldText.Length;
                        // Same name extraction as in the footer pass: from index 11 up to the
                        // first backslash, then trimmed.
                        String fieldName = fieldText.Substring(11, endMerge - 11);
                        fieldName = fieldName.Trim();

                        // These if statements will actually replace the fields
                        field.Select();
                        // An empty value becomes a space after the switch, so the field is still
                        // removed even when the parser gave no text.
                        string replacedText = "";
                        switch (fieldName)
                        {
                            case "MODEL":
                                replacedText = airChiller.MODEL;
                                break;
                            case "QUANTITY":
                                replacedText = airChiller.QUANTITY;
                                break;
                            case "SWNAME":
                                replacedText = airChiller.SWNAME;
                                break;
                            case "SWVERNUM":
                                replacedText = airChiller.SWVERNUM;
                                break;
                            case "UNITNOMTON":
                                replacedText = airChiller.UNITNOMTON;
                                break;
                            case "UNITTYPE":
                                replacedText = airChiller.UNITTYPE;
                                break;
                            case "COOLCAPA":
                                replacedText = generalInfo.COOLCAPA;
                                break;
                            case "HEATCAPA":
                                replacedText = generalInfo.HEATCAPA;
                                break;
                            // The POWERCOOL and POWERHEAT field names map to the TOTALCOOL and
                            // TOTALHEAT parser values.
                            case "POWERCOOL":
                                replacedText = generalInfo.TOTALCOOL;
                                break;
                            case "POWERHEAT":
                                replacedText = generalInfo.TOTALHEAT;
                                break;
                            case "COOLEER":
                                replacedText = generalInfo.COOLEER;
                                break;
                            case "HEATCOP":
                                replacedText = generalInfo.HEATCOP;
                                break;
                            case "IPLV":
                                replacedText = generalInfo.IPLV;
                                break;
                            // IPLVNAME takes its text from the part-load section, not from
                            // generalInfo.
                            case "IPLVNAME":
                                replacedText = partLoadInfo.PARTLOADTYPE;
                                break;
                            case "REFRITYPE":
                                replacedText = generalInfo.REFRITYPE;
                                break;
                            case "REFRICHARG":
                                replacedText = generalInfo.REFRICHARG;
                                break;
                            case "ALT":
                                replacedText = generalInfo.ALT;
                                break;
                            case "IPLV2":
                                replacedText = generalInfo.IPLV2;
                                break;
                            case "IPLVNAME2":
                                replacedText = generalInfo.IPLV2TYPE;
                                break;
                            case "LEAVINGCOOL":
                                replacedText = evaporInfo.LEAVINGCOOL;
                                break;
                            case "ENTERINGCOOL":
                                replacedText = evaporInfo.ENTERINGCOOL;
                                break;
                            case "LEAVINGHEAT":
                                replacedText = evaporInfo.LEAVINGHEAT;
                                break;
                            case "ENTERINGHEAT":
                                replacedText = evaporInfo.ENTERINGHEAT;
                                break;
                            case "FLOWCOOL":
                                replacedText = evaporInfo.FLOWCOOL;
                                break;
                            case "FLOWHEAT":
                                replacedText = evaporInfo.FLOWHEAT;
                                break;
                            case "DROPCOOL":
                                replacedText = evaporInfo.DROPCOOL;
                                break;
                            case "DROPHEAT":
                                replacedText = evaporInfo.DROPHEAT;
                                break;
                            case "MINWATERFLOW":
                                replacedText = evaporInfo.MINWATERFLOW;
                                break;
                            case "MAXWATERFLOW":
                                replacedText = evaporInfo.MAXWATERFLOW;
                                break;
                            case "MINFLOWRATE":
                                replacedText = evaporInfo.MINFLOWRATE;
                                break;
                            case "MAXFLOWRATE":
                                replacedText = evaporInfo.MAXFLOWRATE;
                                break;
                            case "DROPHEADER":
                                replacedText = evaporInfo.DROPHEADER;
                                break;
                            case "AMBIENTCOOL":
                                replacedText = condensInfo.AMBIENTCOOL;
                                break;
                            case "AMBIENTHEAT":
                                replacedText = condensInfo.AMBIENTHEAT;
                                break;
                            case "AMBIENTWBHEAT":
                                replacedText = condensInfo.AMBIENTWBHEAT;
                                break;
                            case "MOTORPOWER":
                                replacedText = condensInfo.MOTORPOWER;
                                break;
                            case "CONDENSERUNIT":
                                replacedText = condensInfo.CONDENSERUNIT;
                                break;
                            case "AIRFLOW":
                                replacedText = condensInfo.AIRFLOW;
                                break;
                            case "TYPE":
                                replacedText = comprInfo.TYPE;
                                break;
                            case "OUTQUANTITY":
                                replacedText = comprInfo.OUTQUANTITY;
                                break;
                            case "COMPRESSORUNIT":
                                replacedText = comprInfo.COMPRESSORUNIT;
                                break;
                            case "TOTALOUTPUT":
                                replacedText = comprInfo.TOTALOUTPUT;
                                break;
                            case "MODELNAME":
                                replacedText = comprInfo.MODELNAME;
                                break;
                            case "OILTYPE":
                                replacedText = comprInfo.OILTYPE;
                                break;
                            case "UNITVOLT":
                                replacedText = electInfo.UNITVOLT;
                                break;
                            case "UNITHERZ":
                                replacedText = electInfo.UNITHERZ;
                                break;
                            case "UNITPOWER":
                                replacedText = electInfo.UNITPOWER;
                                break;
                            case "MCA":
                                replacedText = electInfo.MCA;
                                break;
                            case "MOP":
                                replacedText = electInfo.MOP;
                                break;
                            case "MCANAME":
                                replacedText = electInfo.MCANAME;
                                break;
                            case "MOPNAME":
                                replacedText = electInfo.MOPNAME;
                                break;

                            case "IPLVTABLE":
                                // With no part-load rows, no table is built and the field becomes
                                // a single space.
                                if (partLoadInfo.PARTLOAD.Count == 0) //table 대신 글씨넣기
                                {
                                    replacedText = " ";
                                    break;
                                }


                                    // Typing a paragraph replaces the selected field. The table
                                    // then goes at the field's code range and starts with 2 rows
                                    // (title and column headings) and 8 columns.
                                    wordApp.Selection.TypeParagraph();
                                    NetOffice.WordApi.Table t = document.Tables.Add(rangeCode, 2, 8);

                                    t.Columns.AutoFit();
                                    //설정해놓은 표 구분선 Style로 바꿔준다.
                                    string styleName = "표 구분선";
                                    // Applies the template's table style by name as direct
                                    // formatting. The name must match a style known to this Word
                                    // instance.
                                    t.ApplyStyleDirectFormatting(styleName);
                                    // The title sits in cell (1,1) for now. It is merged across
                                    // all 8 columns only at the end, so the Columns[n] width calls
                                    // below run while every row still has 8 cells.
                                    SetLeftHeadings(t.Cell(1, 1), "Part Load Performance (" + partLoadInfo.PARTLOADTYPE + ")", 8);
                                    SetHeadings(t.Cell(2, 1), "% Load", 8);
                                    t.Columns[1].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 2), "Cap." + "\n" + "(" + partLoadInfo.CPCTUNIT + ")", 8);

                                    int iTemp = t.Cell(2, 2).Range.Text.IndexOf("R");
                                    int iTemp2 = t.Cell(2, 2).Range.Text.IndexOf(")");
                                    NetOffice.WordApi.Range range = t.Cell(2, 2).Range;
                                    // For a "tonR" capacity unit, only the R is made subscript.
                                    // The range start moves to the first capital R in the cell
                                    // text; "Cap." contains none, so it lands in "tonR". The end
                                    // is then set one character later.
                                    if (range.Text.Contains("tonR"))
                                    {
                                        range.Start += range.Text.IndexOf("R");
                                        range.End = range.Start + 1;
                                        range.Font.Subscript = 1;
                                    }
                                    t.Columns[2].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 3), "LWT" + "\n" + "(" + partLoadInfo.TEMPUNIT + ")", 8);
                                    t.Columns[3].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 4), "EWT" + "\n" + "(" + partLoadInfo.TEMPUNIT + ")", 8);
                                    t.Columns[4].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 5), "Flow Rate" + "\n" + "(" + partLoadInfo.WFLOWUNIT + ")", 8);
                                    t.Columns[5].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 6), "Ambient" + "\n" + "Temperature" + "\n" + "(" + partLoadInfo.TEMPUNIT + ")", 8);
                                    t.Columns[6].SetWidth(85, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 7), "Power Input\n(kW)", 8);
                                    t.Columns[7].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    SetHeadings(t.Cell(2, 8), "Efficiency" + "\n" + "(" + partLoadInfo.IPLVUNIT + ")", 8);
                                    t.Columns[8].SetWidth(65, WdRulerStyle.wdAdjustNone);

                                    // The heading row is made taller, at 30 points, because the
                                    // headings span two or three lines.
                                    t.Rows[2].Height = 30;


                                    // TotRow tracks the index of the last row. It starts at 2 for
                                    // the heading row and grows by one for each data row and for
                                    // the summary row. With 4 part-load entries it ends at 7, the
                                    // summary row.
                                    int TotRow = 2;
                                    // All eight PART lists are read with the same index j, so each
                                    // must have at least PARTLOAD.Count entries. AddList keeps
                                    // them the same length.
                                    for (int j = 0; j < partLoadInfo.PARTLOAD.Count; j++)
                                    {

                                        // Shading, bold and alignment are set explicitly on each
                                        // new row so data rows get a white, normal-weight,
                                        // centered look instead of the heading look.
                                        NetOffice.WordApi.Row row = t.Rows.Add();
                                        row.Shading.BackgroundPatternColor = (WdColor)ColorTranslator.ToOle(Color.FromArgb(255, 255, 255));
                                        row.Range.Font.Bold = 0;
                                        row.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
                                        row.Cells[1].Range.Text = partLoadInfo.PARTLOAD[j];
                                        row.Cells[2].Range.Text = partLoadInfo.PARTCAP[j];
                                        row.Cells[3].Range.Text = partLoadInfo.PARTLWT[j];
                                        row.Cells[4].Range.Text = partLoadInfo.PARTEWT[j];
                                        row.Cells[5].Range.Text = partLoadInfo.PARTFLOW[j];
                                        row.Cells[6].Range.Text = partLoadInfo.PARTAMBIENT[j];
                                        row.Cells[7].Range.Text = partLoadInfo.PARTPOWER[j];
                                        row.Cells[8].Range.Text = partLoadInfo.PARTEFFI[j];
                                        row.Height = 15;
                                        TotRow++;
                                    }
                                    //Part Load Type
                                    NetOffice.WordApi.Row rowIplv = t.Rows.Add();
                                    rowIplv.Shading.BackgroundPatternColor = (WdColor)ColorTranslator.ToOle(Color.FromArgb(255, 255, 255));
                                    rowIplv.Cells[1].Range.Text = partLoadInfo.PARTLOADTYPE;
                                    rowIplv.Cells[3].Range.Text = partLoadInfo.PARTIPLV;
                                    rowIplv.Height = 15;
                                    TotRow++;

                                    // Only the label cell of the summary row gets the heading
                                    // shade.
                                    t.Cell(TotRow, 1).Shading.BackgroundPatternColor = (WdColor)ColorTranslator.ToOle(Color.FromArgb(204, 192, 217));

                                    // Cells 3 to 8 are merged before cells 1 and 2. Merging 1 and
                                    // 2 first would renumber the row, and Cell(TotRow, 3) would
                                    // then point at the original fourth cell.
                                    t.Cell(TotRow, 3).Merge(t.Cell(TotRow, 8));
                                    t.Cell(TotRow, 1).Merge(t.Cell(TotRow, 2));
                                    // The title row is merged last, after all per-column width
                                    // settings are done.
                                    t.Cell(1, 1).Merge(t.Cell(1, 8));

                                    t.Rows[1].Alignment = WdRowAlignment.wdAlignRowLeft;
                                
                                
                                break;
                            case "PRESSURE":
                                // IsPump chooses the same wording split as the chart axis title.
                                if(pressDrop.IsPump)
                                    replacedText = "Water External Static Pressure";
                                else
                                    replacedText = "Water Pressure Drop";
                                break;
                            // A space is typed over the field, and the picture is inserted at the
                            // resulting selection. The PNG is deleted right after insertion. The
                            // image is added only when the path is non-empty, the file exists and
                            // there are pressure-drop points.
                            case "DROPIMAGE":
                                
                                replacedText = " ";
                                // Setting the flag stops the shared code after the switch from
                                // typing the space a second time.
                                IsDropChart = true;
                                wordApp.Selection.TypeText(replacedText);
                                if (!string.IsNullOrEmpty(strPath))
                                {
                                    FileInfo fileInfo = new FileInfo(strPath);
                                    if (fileInfo.Exists)
                                    {
                                        if(pressDrop.dicPressDrop.Count != 0)
                                        {
                                            NetOffice.WordApi.Range currentRange = wordApp.Selection.Range;
                                            NetOffice.WordApi.InlineShape inlineImage = document.InlineShapes.AddPicture(strPath, missing, missing, currentRange);
                                            fileInfo.Delete();
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        // An empty result is turned into a space so TypeText still removes the
                        // field.
                        if (replacedText == "")
                            replacedText = " ";
                        // Font size 8 is set on the selection so the typed value takes that size.
                        wordApp.Selection.Range.Font.Size = 8;
                        if(!IsDropChart)
                            wordApp.Selection.TypeText(replacedText);
                        else
                            IsDropChart = false;
                    }
                }

                // The extension follows the Word version. A path without ".docx" gets ".doc" or
                // ".docx" appended; for example "C:\out\report" on Word 16 becomes
                // "C:\out\report.docx". A path already containing ".docx" is switched to ".doc" on
                // Word older than 12.
                if (!m_filePath.Contains(".docx"))
                {
                    if (wordVer < 12)
                    {
                        m_filePath += ".doc";
                    }
                    else
                    {
                        m_filePath += ".docx";
                    }
                }
                else
                {
                    if (wordVer < 12)
                    {
                        m_filePath = m_filePath.Replace(".docx", ".doc");
                    }
                }
                object filePathObj = m_filePath;
                document.SaveAs(filePathObj);
                wordApp.Documents.Close();
                // Marking Normal as saved stops Quit from asking to save the global template.
                wordApp.Documents.Application.NormalTemplate.Saved = true;
                wordApp.Documents.Application.Quit();

            }
            catch (Exception ex)
            {
                // On any failure the open documents are closed and Word quits, so nothing is
                // saved. The exception text is then shown to the user.
                wordApp.Documents.Close();
                wordApp.Documents.Application.Quit();
                MsgManager.MsgError(ex.Message);
            }
        }
        #region Word report util method
        /// <summary>
        /// Starts a separate Word instance only to read its version. It returns ".docx" for version
        /// 12 and above and ".doc" otherwise, using the same threshold as ExportWord.
        /// </summary>
        private string VersionFileName()
        {
            string extension = ".docx";
            NetOffice.WordApi.Application wordAppVerCheck = new NetOffice.WordApi.Application();
            double wordVer = Convert.ToDouble(wordAppVerCheck.Version, System.Globalization.CultureInfo.InvariantCulture);
            if (wordVer >= 12)
            {
                extension = ".docx";
            }
            else
            {
                extension = ".doc";
            }
            wordAppVerCheck.Dispose();
            wordAppVerCheck = null;
            return extension;
        }
        /// <summary>
        /// Formats a column-heading cell: bold, vertically and horizontally centered, with the
        /// light purple shade also used for the summary label. ColorTranslator.ToOle gives the BGR
        /// integer that WdColor expects.
        /// </summary>
        private static void SetHeadings(NetOffice.WordApi.Cell tblCell, string text, float FontSize)
        {
            tblCell.Range.Text = text;
            tblCell.Range.Font.Size = FontSize;
            tblCell.Range.Font.Bold = 1;
            tblCell.Shading.BackgroundPatternColor = (WdColor)ColorTranslator.ToOle(Color.FromArgb(204, 192, 217));
            tblCell.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
            tblCell.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphCenter;
        }
        /// <summary>
        /// Same as SetHeadings but with a blue shade and left alignment. It is used for the table
        /// title in row 1.
        /// </summary>
        private static void SetLeftHeadings(NetOffice.WordApi.Cell tblCell, string text, float FontSize)
        {
            tblCell.Range.Text = text;
            tblCell.Range.Font.Size = FontSize;
            tblCell.Range.Font.Bold = 1;
            tblCell.Shading.BackgroundPatternColor = (WdColor)ColorTranslator.ToOle(Color.FromArgb(147, 179, 226));
            tblCell.VerticalAlignment = WdCellVerticalAlignment.wdCellAlignVerticalCenter;
            tblCell.Range.ParagraphFormat.Alignment = WdParagraphAlignment.wdAlignParagraphLeft;
        }
        #endregion
    }

    /// <summary>
    /// Holds the part-load section of the report. Scalar fields default to a single space so a
    /// value missing from the XML still renders as a blank in the document.
    /// </summary>
    public class PartLoadPerform
    {
        public PartLoadPerform()
        {

        }
        /// <summary>
        /// Appends one blank entry to each of the eight lists. This keeps them the same length,
        /// which the table loop relies on when it indexes them all by the same position.
        /// </summary>
        public void AddList()
        {
            PARTLOAD.Add(" ");
            PARTCAP.Add(" ");
            PARTLWT.Add(" ");
            PARTEWT.Add(" ");
            PARTFLOW.Add(" ");
            PARTAMBIENT.Add(" ");
            PARTPOWER.Add(" ");
            PARTEFFI.Add(" ");
        }

        /// <summary>
        /// Label and unit strings used in the table title and the column headings.
        /// </summary>
        public string PARTLOADTYPE = " ";
        public string CPCTUNIT = " ";
        public string TEMPUNIT = " ";
        public string WFLOWUNIT = " ";
        public string IPLVUNIT = " ";
        /// <summary>
        /// Parallel lists: entry j of each list forms row j of the part-load table, in column order
        /// load, capacity, leaving and entering water temperature, flow, ambient, power and
        /// efficiency.
        /// </summary>
        public List<string> PARTLOAD = new List<string>();
        public List<string> PARTCAP = new List<string>();
        public List<string> PARTLWT = new List<string>();
        public List<string> PARTEWT = new List<string>();
        public List<string> PARTFLOW = new List<string>();
        public List<string> PARTAMBIENT = new List<string>();
        public List<string> PARTPOWER = new List<string>();
        public List<string> PARTEFFI = new List<string>();
        /// <summary>
        /// Value shown in the merged right-hand cell of the table's summary row.
        /// </summary>
        public string PARTIPLV = " ";
    }
}
