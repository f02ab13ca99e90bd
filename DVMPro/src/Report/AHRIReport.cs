/*
 * Builds one chiller report per chiller in the loaded project layout that has a matching element.
 * SetData walks the chiller elements under layout/unitLayout. For each one it calls InitializeData
 * to reset the display fields. It then fills them from the chiller's project attributes and from
 * its database row, compressor, power spec, IPLV and pressure-drop tables. Finally it hands the
 * XML produced by GetXmlData to DVMChillerReport.Report.Export under a file name not yet taken.
 * The string fields are the shared state between SetData and GetXmlData, so GetXmlData only
 * reflects a chiller after SetData has filled its fields. Numbers go through UnitsMan display
 * conversions before being formatted as text with their unit labels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

using System.Data.Common;
using System.Data.SQLite;

using System.IO;
using Excel = LateBindingApi.Excel;
using DVMPro.Data;
using static DVMPro.Data.UnitWrapper;
using System.Xml;
using System.Xml.Linq;


namespace DVMPro.Report
{
    /// <summary>
    /// Holds one chiller's report values as ready-to-print strings. A single instance is reused for
    /// every chiller in a SetData run, so values must be reset between chillers.
    /// </summary>
    public class AHRIReport
    {
        /// <summary>
        /// Report에서 사용할 데이터 초기화
        /// </summary>
        private void InitializeData()
        {
            // 기본정보
            modelNM = "-";
            // InitializeData puts "-" into every display value so that anything the current
            // chiller cannot supply prints as a dash rather than the previous chiller's text.
            // SetData calls it at the top of each loop pass, before any field is filled.
            modelQty = "-";
            nominalTon = "-";

            // 냉방
            infoCoolingCpct = "-";
            // The heating values are reset here as well because the heating block in SetData only
            // overwrites them when the mode is not "02".
            infoHeatingCpct = "-";

            // 냉방
            infoCoolingPower = "-";

            // 난방
            infoHeatingPower = "-";

            // 냉방
            coolingEER = "-";

            // 난방
            heatingCOP = "-";

            // IPLV
            infoIPLV = "-";
            // infoIPLV2 and infoIPLV2Type come from the energyGrade2 and energyGradeBCD2 columns
            // and keep "-" when those cannot be parsed or looked up.
            infoIPLV2 = "-";
            infoIPLV2Type = "-";

            // Refrigerant values are only replaced when the matching database columns are
            // non-empty, so "-" survives for chillers without that data.
            refriType = "-";
            refriCharging = "-";

            // altitude is only replaced when the project element carries a non-empty alt
            // attribute.
            altitude = "-";

            // 증발기 정보
            // 냉방
            coolingLWT = "-";

            // 냉방
            coolingEWT = "-";

            // 난방
            heatingLWT = "-";

            // 난방
            heatingEWT = "-";

            // 냉방
            coolingFlowRate = "-";

            // 난방
            heatingFlowRate = "-";

            // 냉방
            pressDropCooling = "-";

            // 난방
            pressDropHeating = "-";

            // pressDropHeader is overwritten for every chiller that has an element, choosing
            // between the pump and no-pump label.
            pressDropHeader = "-";

            // The min/max flow and pressure values stay "-" when the database columns are empty or
            // the pressure-drop table has no rows.
            flowRateMin = "-";

            flowRateMax = "-";

            pressDropMin = "-";

            pressDropMax = "-";

            // 응축기 정보
            // 냉방 Amb
            ambCoolingTemp = "-";

            // 난방 Amb
            ambHeatingTemp = "-";

            // 난방 Amb WB
            ambHeatingWBTemp = "-";

            // Fan Power
            fanPower = "-";

            // 실외기 대수
            unitQty = "-";

            // 팬 소비전력
            totalFanPower = "-";

            // Compressor Informaiton
            // Type
            infoCompType = "-";

            // Comp NM
            infoCompNM = "-";

            // Output
            infoCompOutput = "-";

            // 오일 종류
            infoCompOilType = "-";

            // Compressor 수량
            infoCompQty = "-";

            // Total 용량
            infoCompTotalOutput = "-";

            // Electrical Data
            // 전압
            elecVoltage = "-";

            // 주파수
            elecHerz = "-";

            // 소비 전력
            elecUnitPower = "-";

            // MCA
            elecMCA = "-";

            // MOP
            elecMOP = "-";

            // MCA의 괄호 안의 텍스트
            elecMCANAME = "-";

            // MOP의 괄호 안의 텍스트
            elecMOPNAME = "-";

            // IPLV Table
            // Type
            type = "-";

            // capUnit (kW or Btu/h)
            capUnit = "-";

            // tempUnit (°C or °F)
            tempUnit = "-";

            // flowUnit (m? / s 또는 USGPM 또는 L/s)
            flowUnit = "-";

            // iplvUnit (EER 또는 W/W)
            iplvUnit = "-";

            // IPLV 산출 결과 (EER 또는 COP)
            result = "-";

            // Each chiller starts with empty tables; SetData replaces them with the converted IPLV
            // and pressure-drop query results before the XML is built.
            iplvDT = new DataTable();

            // pressUnit is empty until SetData copies the current static-pressure unit label into
            // it.
            pressUnit = "";

            // IsPump is kept as the text "true"/"false" because GetXmlData writes it unchanged as
            // an XML attribute.
            IsPump = "false";
            pressDropDT = new DataTable();



            // Chiller에서 사용하는 Data
            _OutVal = 0;

            // _nOutVal receives the parsed compressor id; _modelQty is reset to 0 so a missing qty
            // does not carry over.
            _nOutVal = 0;
            _modelQty = 0;
            // Mode "01" is the default; SetData fills both the cooling and the heating values for
            // it.
            _mode = "01";
            // useAHRIReport stays false unless the chiller's database row parses as true.
            useAHRIReport = false;

            // chillerPath is rebuilt per chiller from the target folder and the model name.
            chillerPath = "";


        }


        /// <summary>
        /// Scratch target for TryParse calls in both SetData and GetXmlData; its value is only
        /// meaningful right after the parse that wrote it.
        /// </summary>
        private double _OutVal;
        /// <summary>
        /// Holds the id parsed from cprs1ID, which selects the compressor row.
        /// </summary>
        private int _nOutVal;
        /// <summary>
        /// Parsed qty attribute of the chiller element; it multiplies the nominal tons, the total
        /// fan power and the total compressor output, and is 0 when qty does not parse as an
        /// integer.
        /// </summary>
        private int _modelQty;
        /// <summary>
        /// Written into fileInfo and decides whether the IPLV type gets a ".SI" or ".IP" suffix.
        /// </summary>
        private bool useAHRIReport;


        /// <summary>
        /// 쉼 기본정보
        /// </summary>
        private string modelNM = "";
        /// <summary>
        /// modelQty is the text form of _modelQty.
        /// </summary>
        private string modelQty = "";
        /// <summary>
        /// swVersion is not reset by InitializeData; SetData reads it once from the version file
        /// and every chiller in the run shares it.
        /// </summary>
        private string swVersion = "";
        /// <summary>
        /// nominalTon starts as the raw tons column and is rewritten with the quantity breakdown
        /// when it parses as a number.
        /// </summary>
        private string nominalTon = "";


        /// <summary>
        /// 일반 정보
        /// </summary>
        private string infoCoolingCpct = "";
        private string infoHeatingCpct = "";

        private string infoCoolingPower = "";

        private string infoHeatingPower = "";

        /// <summary>
        /// coolingEER is the ratio of the sctc and scpi attributes after display conversion.
        /// </summary>
        private string coolingEER = "";

        /// <summary>
        /// heatingCOP is the ratio of the shtc and shpi attributes after display conversion.
        /// </summary>
        private string heatingCOP = "";

        /// <summary>
        /// infoIPLV is also copied into result, which GetXmlData writes on the iplvTable element.
        /// </summary>
        private string infoIPLV = "";
        private string infoIPLV2 = "";
        private string infoIPLV2Type = "";

        private string refriType = "";
        private string refriCharging = "";
        /// <summary>
        /// altitude is converted with the pipe-length unit and printed as a whole number.
        /// </summary>
        private string altitude = "";


        /// <summary>
        /// 증발기 정보
        /// </summary>
        private string coolingLWT = "";

        private string coolingEWT = "";

        private string heatingLWT = "";

        private string heatingEWT = "";

        private string coolingFlowRate = "";

        private string heatingFlowRate = "";

        private string pressDropCooling = "";

        private string pressDropHeating = "";

        /// <summary>
        /// pressDropMin and pressDropMax come from the first and last rows of the pressure-drop
        /// table, which is sorted by flow rate.
        /// </summary>
        private string pressDropHeader = "";
        private string flowRateMin = "";
        private string flowRateMax = "";
        private string pressDropMin = "";
        private string pressDropMax = "";



        /// <summary>
        /// 응축기 정보
        /// </summary>
        private string ambCoolingTemp = "";

        /// <summary>
        /// The heating ambient temperatures are only filled when the mode is not "02".
        /// </summary>
        private string ambHeatingTemp = "";

        /// <summary>
        /// The wet-bulb temperature comes from the hRevWBTemp attribute.
        /// </summary>
        private string ambHeatingWBTemp = "";

        // kW
        private string fanPower = "";


        /// <summary>
        /// 실외기 대수
        /// </summary>
        private string unitQty = "";


        // 팬 소비전력
        private string totalFanPower = "";

        // [Compressor Information]
        /// <summary>
        /// Compressor Type
        /// </summary>
        private string infoCompType = "";

        /// <summary>
        /// Comp 모델명
        /// </summary>
        private string infoCompNM = "";

        /// <summary>
        /// Compressor Output
        /// </summary>
        private string infoCompOutput = "";

        /// <summary>
        /// 오일 종류
        /// </summary>
        private string infoCompOilType = "";

        /// <summary>
        /// Compressor 수량
        /// </summary>
        private string infoCompQty = "";

        /// <summary>
        /// Total 용량
        /// </summary>
        private string infoCompTotalOutput = "";


        /// <summary>
        /// Electrical Data
        /// </summary>
        // 전압
        private string elecVoltage = "";

        // 주파수
        private string elecHerz = "";

        // 소비 전력
        private string elecUnitPower = "";

        // MCA
        private string elecMCA = "";

        // MOP
        private string elecMOP = "";

        // MCA의 괄호 안의 텍스트
        private string elecMCANAME = "";

        // MOP의 괄호 안의 텍스트
        private string elecMOPNAME = "";


        /// <summary>
        /// IPLV Table
        /// </summary>
        // Type
        private string type = "";

        // capUnit (kW or Btu/h)
        private string capUnit = "";

        // tempUnit (°C or °F)
        private string tempUnit = "";

        // flowUnit (m? / s 또는 USGPM 또는 L/s)
        private string flowUnit = "";

        // iplvUnit (EER 또는 W/W)
        private string iplvUnit = "";

        // IPLV 산출 결과 (EER 또는 COP)
        private string result = "";

        // DataTable 
        private DataTable iplvDT = new DataTable();

        /// <summary>
        /// pressUnit is written as the pressDrop section's unit only when the current unit is not
        /// kPa; in the kPa case the label "kPa" is written instead.
        /// </summary>
        private string pressUnit = "";
        /// <summary>
        /// Mirrors the local isPump flag from SetData as text.
        /// </summary>
        private string IsPump = "false";
        /// <summary>
        /// Rows are in ascending flowRate order as returned by GetPressDrop and converted to
        /// display units.
        /// </summary>
        private DataTable pressDropDT = new DataTable();

        /// <summary>
        /// Normalised by SetData to "01", "02" or "03"; any other attribute value falls back to
        /// "01".
        /// </summary>
        private string _mode = "01";
        /// <summary>
        /// Holds the target folder plus model name, with "(n)" appended when needed; no extension
        /// is included, although the uniqueness check looks for a ".docx" file.
        /// </summary>
        private string chillerPath = "";

        /// <summary>
        /// Constructor
        /// </summary>
        public AHRIReport()
        {

        }

        /// <summary>
        /// Chiller Report에 들어갈 data를 set한다.
        /// </summary>
        /// <returns></returns>
        public bool SetData(string filePath)
        {
            // The query is lazy and is only evaluated when the foreach below enumerates it.
            IEnumerable<XElement> prjCollect;

            // el is the element returned for the chiller's id; all chiller attributes are read
            // from it rather than from the chiller node itself.
            XElement el;
            // The local isPump flag is separate from the IsPump string field and is cleared for
            // every chiller before pumpIncluded is read.
            bool isPump = false;

            string xmldata;


            // Any exception inside the loop ends the whole run and returns false. Reports already
            // exported for earlier chillers stay on disk. A missing attribute, whose .Value access
            // then throws, is enough to trigger this.
            try
            {
                //DVM Pro Version을 읽어옴
                StreamReader sr = new StreamReader(Application.StartupPath + "\\DVMPro.vsn");
                // The version file sits in the application's startup folder.
                string _vsnStr = sr.ReadToEnd();
                // Takes the third line when the text is split on CR LF. A file with fewer such
                // lines makes the index throw, which the catch below turns into false.
                swVersion = _vsnStr.Split(new string[] { "\r\n" }, StringSplitOptions.None)[2];
                // Keeps the text after the first tab of that line; a line without a tab throws in
                // the same way.
                swVersion = swVersion.Split(new string[] { "\t" }, StringSplitOptions.None)[1];


                // Xml에서 각각의 냉각 기기들을 가지고 옴
                prjCollect = from i in XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "layout").Element(XmlHandler.DvmNameSpace + "unitLayout").Descendants(XmlHandler.DvmNameSpace + "chiller")
                             select i;

                // Each chiller is handled independently, and the shared fields are rewritten from
                // scratch on every pass.
                foreach (XElement unit in prjCollect)
                {
                    // Must run before any field is filled, or a field this chiller cannot supply
                    // would keep the previous chiller's text.
                    InitializeData();

                    //IsPump 초기화 
                    isPump = false;


                    // Pipe와 연결된 기기를 찾는다.
                    el = XmlHandler.GetElementOfChiller(unit.Attribute("id").Value);


                    // When no element is found, every field stays "-" and the check further down
                    // skips the chiller without exporting.
                    if (el != null)
                    {
                        // intParse yields 0 for a missing or non-numeric qty, which then zeroes
                        // the quantity-based totals.
                        _modelQty = intParse(el.Attribute("qty").Value);
                        modelQty = _modelQty.ToString();


                        // Any mode outside "01", "02" and "03" is treated as "01", so both cooling
                        // and heating values are produced.
                        _mode = el.Attribute("mode").Value;
                        if (_mode != "01" && _mode != "02" && _mode != "03") _mode = "01";


                        // Modes "01" and "02" fill the cooling values; mode "03" takes the else
                        // branch and prints dashes for them.
                        if (_mode != "03")//난방전용이 아닌경우  
                        {

                            // 일반정보 변수 초기화
                            infoCoolingCpct = Sigfigs.ToString(UnitsMan.ToDisplayCapacity(DoubleParse(el.Attribute("sctc").Value)), 4) + " " + UnitsMan.GetCapacityString();
                            // Power input is printed in kW with no unit conversion, unlike
                            // capacity, which goes through ToDisplayCapacity.
                            infoCoolingPower = Sigfigs.ToString(DoubleParse(el.Attribute("scpi").Value), 4) + " " + "kW";
                            // 냉방 EER
                            if (string.IsNullOrEmpty(el.Attribute("sctc").Value) && string.IsNullOrEmpty(el.Attribute("scpi").Value)) coolingEER = "-";
                            else
                            {
                                // Example: sctc "100" and scpi "25" give 4, which is passed
                                // through ToDisplayEfficiency before formatting.
                                double num1 = DoubleParse(el.Attribute("sctc").Value);
                                double num2 = DoubleParse(el.Attribute("scpi").Value);

                                if (num2 != 0)
                                {
                                    string effUnit = UnitsMan.GetEfficiencyString();
                                    // With the W/W efficiency unit, the label is replaced by
                                    // "kW/tonR", while the number is still whatever
                                    // ToDisplayEfficiency returns.
                                    if (UnitsMan.GetCurEfficiencyUnit() == DvmCoreWrapper.DvmUnitConst._WATTperWATT) effUnit = "kW/tonR";
                                    coolingEER = Sigfigs.ToString(UnitsMan.ToDisplayEfficiency(num1 / num2), 4) + " " + effUnit;
                                }

                            }


                            // 증발기 정보 변수 설정

                            // 냉방가동

                            if (!string.IsNullOrEmpty(el.Attribute("cLwt").Value)) coolingLWT = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("cLwt").Value)), 2)).ToString("0.00") + " " + UnitsMan.GetTemperatureString();
                            // Temperatures are converted, rounded to two decimals away from zero
                            // and printed with two decimals; an empty attribute leaves "-".
                            if (!string.IsNullOrEmpty(el.Attribute("cEwt").Value)) coolingEWT = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("cEwt").Value)), 2)).ToString("0.00") + " " + UnitsMan.GetTemperatureString();
                            // In litres per minute the raw attribute is multiplied by about 1/60
                            // and labelled L/s, bypassing ToDisplayFlowRate. For example, 120
                            // becomes 2.0000004 before formatting.
                            if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                            {
                                coolingFlowRate = Sigfigs.ToString(DoubleParse(el.Attribute("cFlowRate").Value) * 0.01666667, 4) + " " + "L/s";
                            }
                            else
                            {
                                // Other flow units use UnitsMan's conversion and its own label.
                                coolingFlowRate = Sigfigs.ToString(UnitsMan.ToDisplayFlowRate(DoubleParse(el.Attribute("cFlowRate").Value)), 4) + " " + UnitsMan.GetFlowRateString();
                            }


                            // For kPa the converted static pressure is divided by 1000 and
                            // labelled "kPa". For example, a converted 45000 prints as 45.
                            if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                            {
                                pressDropCooling = Sigfigs.ToString(UnitsMan.ToDisplayStPress(DoubleParse(el.Attribute("cPressure").Value)) / 1000, 3) + " " + "kPa";
                            }
                            else
                            {
                                pressDropCooling = Sigfigs.ToString(UnitsMan.ToDisplayStPress(DoubleParse(el.Attribute("cPressure").Value)), 3) + " " + UnitsMan.GetStPressString();
                            }


                            // Ambient temperature is rounded to two decimals and then printed with
                            // one. For example, 35.06 prints as "35.1".
                            if (!string.IsNullOrEmpty(el.Attribute("cOat").Value)) ambCoolingTemp = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("cOat").Value)), 2)).ToString("0.0") + " " + UnitsMan.GetTemperatureString();
                        }
                        else //난방전용
                        {
                            // Mode "03" prints dashes for all cooling values, matching what
                            // InitializeData already set.
                            infoCoolingCpct ="-";
                            infoCoolingPower = "-";
                            coolingEER = "-";

                            coolingLWT = "-";
                            coolingEWT = "-";
                            coolingFlowRate = "-";
                            pressDropCooling = "-";
                            ambCoolingTemp = "-";
                        }



                        // Modes "01" and "03" fill the heating values; mode "02" takes the else
                        // branch.
                        if (_mode != "02")//냉방전용이 아닌경우
                        {
                            // 일반정보 변수 초기화
                            infoHeatingCpct = Sigfigs.ToString(UnitsMan.ToDisplayCapacity(DoubleParse(el.Attribute("shtc").Value)), 4) + " " + UnitsMan.GetCapacityString();
                            infoHeatingPower = Sigfigs.ToString(DoubleParse(el.Attribute("shpi").Value), 4) + " " + "kW";

                            // Same rule as the cooling EER: both attributes empty gives "-", and
                            // zero power input leaves the initial "-".
                            if (string.IsNullOrEmpty(el.Attribute("shtc").Value) && string.IsNullOrEmpty(el.Attribute("shpi").Value)) heatingCOP = "-";
                            else
                            {
                                double num1 = DoubleParse(el.Attribute("shtc").Value);
                                double num2 = DoubleParse(el.Attribute("shpi").Value);

                                if (num2 != 0)
                                {
                                    string effUnit = UnitsMan.GetEfficiencyString();
                                    // Same label swap as for cooling when the efficiency unit is
                                    // W/W.
                                    if (UnitsMan.GetCurEfficiencyUnit() == DvmCoreWrapper.DvmUnitConst._WATTperWATT) effUnit = "kW/tonR";
                                    heatingCOP = Sigfigs.ToString(UnitsMan.ToDisplayEfficiency(num1 / num2), 4) + " " + effUnit;
                                }


                            }

                            // 증발기 정보 변수 설정
                            // 난방

                            if (!string.IsNullOrEmpty(el.Attribute("hLwt").Value)) heatingLWT = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("hLwt").Value)), 2)).ToString("0.00") + " " + UnitsMan.GetTemperatureString();
                            if (!string.IsNullOrEmpty(el.Attribute("hEwt").Value)) heatingEWT = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("hEwt").Value)), 2)).ToString("0.00") + " " + UnitsMan.GetTemperatureString();
                            // The heating flow rate uses the same L/min-to-L/s multiplication as
                            // the cooling side.
                            if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                            {
                                heatingFlowRate = Sigfigs.ToString(DoubleParse(el.Attribute("hFlowRate").Value) * 0.01666667, 4) + " " + "L/s";
                            }
                            else
                            {
                                heatingFlowRate = Sigfigs.ToString(UnitsMan.ToDisplayFlowRate(DoubleParse(el.Attribute("hFlowRate").Value)), 4) + " " + UnitsMan.GetFlowRateString();
                            }

                            if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                            {
                                pressDropHeating = Sigfigs.ToString(UnitsMan.ToDisplayStPress(DoubleParse(el.Attribute("hPressure").Value)) / 1000, 3) + " " + "kPa";
                            }
                            else
                            {
                                pressDropHeating = Sigfigs.ToString(UnitsMan.ToDisplayStPress(DoubleParse(el.Attribute("hPressure").Value)), 3) + " " + UnitsMan.GetStPressString();
                            }


                            if (!string.IsNullOrEmpty(el.Attribute("hOat").Value)) ambHeatingTemp = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("hOat").Value)), 2)).ToString("0.0") + " " + UnitsMan.GetTemperatureString();
                            // The wet-bulb ambient temperature is only reported in the heating
                            // block.
                            if (!string.IsNullOrEmpty(el.Attribute("hRevWBTemp").Value)) ambHeatingWBTemp = (Round(UnitsMan.ToDisplayTemperature(DoubleParse(el.Attribute("hRevWBTemp").Value)), 2)).ToString("0.0") + " " + UnitsMan.GetTemperatureString();
                        }
                        else //냉방전용
                        {
                            // Mode "02" prints dashes for all heating values.
                            infoHeatingCpct ="-";
                            infoHeatingPower = "-";
                            heatingCOP = "-";

                            heatingLWT = "-";
                            heatingEWT = "-";
                            heatingFlowRate = "-";
                            pressDropHeating = "-";
                            ambHeatingTemp = "-";
                            ambHeatingWBTemp = "-";
                        }


                        // bool.TryParse accepts "true"/"false" in any letter case; any other value
                        // leaves isPump false.
                        bool.TryParse(el.Attribute("pumpIncluded").Value, out isPump);
                        if (!isPump)
                        {
                            // Without a pump the table column shows pressure drop; with one it
                            // shows external static pressure, and the min/max values below switch
                            // columns the same way.
                            pressDropHeader = "Pressure Drop";
                        }
                        else
                        {
                            pressDropHeader = "External Static Pressure";
                        }

                        // Altitude is converted, rounded to two decimals, then printed with no
                        // decimals. For example, 152.4 prints as "152".
                        if (!string.IsNullOrEmpty(el.Attribute("alt").Value)) altitude = (Round(UnitsMan.ToDisplayPipeLength(DoubleParse(el.Attribute("alt").Value)), 2)).ToString("0") + " " + UnitsMan.GetPipeLengthString();
                    }


                    // A chiller with no matching element produces no report; the others continue.
                    if (el == null) continue;

                    //DB Test Code
                    if (el.Attribute("dbid").Value == "5753")
                    {
                        Trace.WriteLine("");
                    }


                    // el is not null here, since a chiller with no matching element was skipped
                    // above.
                    DataSet _ds = GetChillerUnitsInfo(el.Attribute("dbid").Value);

                    // The conversion works on a copy, so _ds now holds display-unit values in
                    // place of the stored ones.
                    _ds = ConvertUnitData_Chiller(_ds);


                    // A chiller with no database row produces no report, and the loop moves on.
                    if (_ds.Tables[0].Rows.Count != 0)
                    {
                        // Only the first row is used; the query filters on a single outdoorID.
                        DataRow _dr = _ds.Tables[0].Rows[0];

                        // 모델명
                        modelNM = _dr["ModelNM"].ToString();

                        // 기기용량
                        nominalTon = _dr["tons"].ToString();
                        // Example: tons "10" with qty 3 gives "30 tons (10 tons x 3)", and with
                        // qty 1 it gives "10 tons". A non-numeric tons value stays as the raw
                        // text.
                        if (double.TryParse(nominalTon, out _OutVal))
                            if (_modelQty > 1)
                                nominalTon = (_OutVal * _modelQty) + " tons" + " (" + _OutVal + " tons x " + _modelQty + ")";
                            else
                                nominalTon = _OutVal.ToString() + " tons";


                        // IPLV 산출결과
                        if (double.TryParse(_dr["energyGrade1"].ToString(), out _OutVal))
                        {
                            string effUnit = UnitsMan.GetEfficiencyString();
                            if (UnitsMan.GetCurEfficiencyUnit() == DvmCoreWrapper.DvmUnitConst._WATTperWATT) effUnit = "kW/tonR";
                            // The IPLV value gets the same "kW/tonR" label swap as the EER.
                            infoIPLV = Sigfigs.ToString(UnitsMan.ToDisplayEfficiency(_OutVal), 4) + " " + effUnit;
                        }
                        else infoIPLV = "-";

                        // The second part-load value uses the plain efficiency label without the
                        // kW/tonR swap.
                        if (double.TryParse(_dr["energyGrade2"].ToString(), out _OutVal)) infoIPLV2 = Sigfigs.ToString(UnitsMan.ToDisplayEfficiency(_OutVal), 4) + " " + UnitsMan.GetEfficiencyString();
                        else infoIPLV2 = "-";

                        // Looks up the text name of the second part-load code; a failed lookup
                        // yields "-".
                        infoIPLV2Type = GetPartLoadType(_dr["energyGradeBCD2"].ToString());

                        // Fan Power
                        if (string.IsNullOrEmpty(_dr["fanOutput"].ToString()) && string.IsNullOrEmpty(_dr["fanCount"].ToString())) fanPower = "-";
                        else
                        {
                            // Example: fanOutput 750, fanCount 2 and qty 3 give "0.75 kW x 2" per
                            // unit and a total of 750 × 2 × 3 × .001 = 4.5 kW before formatting. A
                            // non-numeric count parses as 0, which zeroes the total.
                            int fanQty = intParse(_dr["fanCount"].ToString());
                            double fanKW = DoubleParse(_dr["fanOutput"].ToString());

                            // With no fan count, the per-fan power is printed without the "x n"
                            // suffix.
                            if (fanQty != 0)
                            {
                                fanPower = Sigfigs.ToString(fanKW * .001, 4) + " kW x " + fanQty;
                            }
                            else
                            {
                                fanPower = Sigfigs.ToString(fanKW * .001, 4) + " kW";
                            }

                            // 실외기 대수
                            unitQty = _modelQty.ToString();

                            // 팬 소비전력
                            totalFanPower = Sigfigs.ToString(fanKW * fanQty * _modelQty * .001, 4) + " kW";
                        }


                        // Compressor 정보 변수 초기화
                        if (int.TryParse(_dr["cprs1ID"].ToString(), out _nOutVal))
                        {
                            // Only cprs1ID selects the compressor; when its row is missing, the
                            // compressor fields keep "-".
                            DataSet _dsCprs = GetCprs(_nOutVal);
                            if (_dsCprs.Tables[0].Rows.Count > 0)
                            {
                                // Compressor 종류
                                infoCompType = _dsCprs.Tables[0].Rows[0]["cprsType"].ToString();

                                // 오일 종류
                                infoCompOilType = _dsCprs.Tables[0].Rows[0]["oilNM"].ToString();

                                // model name
                                infoCompNM = _dsCprs.Tables[0].Rows[0]["modelNM"].ToString();


                                // The compressor output is used as stored, in kW, without unit
                                // conversion.
                                double output = DoubleParse(_dsCprs.Tables[0].Rows[0]["output"].ToString());
                                int cprscount = intParse(_dr["cprs1Count"].ToString());


                                // Comp 대수(냉방기기 대수 * comp 대수)
                                infoCompQty = _modelQty.ToString();

                                if (cprscount != 0)
                                {
                                    // Example: output 5.5, cprs1Count 2 and qty 3 give "5.50 kW x
                                    // 2" and a total of Round(5.5 × 2 × 3) = "33.00 kW".
                                    infoCompOutput = Round(output, 2).ToString("0.00") + " kW x " + cprscount;
                                }
                                else
                                {
                                    infoCompOutput = Round(output, 2).ToString("0.00");
                                }

                                // 합계 (냉방기기 대수* comp 대수 * comp 용량)
                                infoCompTotalOutput = Math.Round(output * cprscount * _modelQty, 2, MidpointRounding.AwayFromZero).ToString("0.00") + " kW";
                            }
                        }


                        // The electrical supply values are only filled when a power spec id is
                        // present and its joined row exists.
                        if (!string.IsNullOrEmpty(_dr["powerSpecID"].ToString()))
                        {
                            DataSet _dsPower = GetPowerSupply(_dr["powerSpecID"].ToString());
                            if (_dsPower.Tables[0].Rows.Count > 0)
                            {
                                // 전압
                                elecVoltage = _dsPower.Tables[0].Rows[0]["powerSupply"].ToString() + " volt " + _dsPower.Tables[0].Rows[0]["phase"].ToString() + " phases";


                                // Hz
                                elecHerz = _dsPower.Tables[0].Rows[0]["name"].ToString();
                                // Example: the name "50/60Hz" becomes "50/60", then the parts "50"
                                // and "60", and finally "50.0/60.0 Hz". Parts that do not parse as
                                // numbers are left out.
                                elecHerz = elecHerz.Replace("Hz", "");
                                string[] herz = elecHerz.Split(new char[] { '/' });

                                elecHerz = "";

                                for (int i = 0; i < herz.Length; i++)
                                {
                                    if (double.TryParse(herz[i], out _OutVal))
                                        if (i != herz.Length - 1)
                                            elecHerz += _OutVal.ToString("0.0") + "/";
                                        else
                                            elecHerz += _OutVal.ToString("0.0");
                                }
                                elecHerz += " Hz";
                                // Modes "01" and "02" report the coolingPower column, and mode
                                // "03" reports heatingPower; a non-numeric value leaves "-".
                                if (_mode == "01" || _mode == "02")
                                {
                                    if (double.TryParse(_dr["coolingPower"].ToString(), out _OutVal)) elecUnitPower = String.Format("{0} kW", Sigfigs.ToString(_OutVal, 4));
                                }
                                else if (_mode == "03")
                                {
                                    if (double.TryParse(_dr["heatingPower"].ToString(), out _OutVal)) elecUnitPower = String.Format("{0} kW", Sigfigs.ToString(_OutVal, 4));
                                }
                            }
                        }

                        // MCA and MOP are printed with one decimal and "A"; their bracket texts
                        // come from code lookups that return "-" when no name row exists.
                        if (double.TryParse(_dr["currentInput"].ToString(), out _OutVal)) elecMCA = _OutVal.ToString("0.0") + " A";
                        elecMCANAME = GetStrTemperDivBCD(_dr["temperDivBCDCurrent"].ToString());

                        if (double.TryParse(_dr["circuitBreaker"].ToString(), out _OutVal)) elecMOP = _OutVal.ToString("0.0") + " A";
                        elecMOPNAME = GetStrCircuitBreakerBCD(_dr["circuitBreakerBCD"].ToString());

                        // AHRI 리포트 사용 여부 판단
                        if (_dr["useAHRIReport"] != null)
                        {
                            // A DBNull column prints as an empty string, which fails the parse and
                            // sets useAHRIReport to false.
                            if (!bool.TryParse(_dr["useAHRIReport"].ToString(), out useAHRIReport))
                            {
                                useAHRIReport = false;
                            }
                        }

                        // The base type name comes from energyGradeBCD1. AHRI reports append ".SI"
                        // when the efficiency unit is the watt unit and ".IP" otherwise.
                        type = GetPartLoadType(_dr["energyGradeBCD1"].ToString());
                        if (useAHRIReport)
                        {
                            if (UnitsMan.GetCurEfficiencyUnit() == DvmCoreWrapper.DvmUnitConst._WATT) type = string.Format("{0}.SI", type);
                            else type = string.Format("{0}.IP", type);
                        }
                        // The unit labels are captured at this point, so the IPLV table header
                        // matches the units used in the conversions above.
                        capUnit = UnitsMan.GetCapacityString();
                        tempUnit = UnitsMan.GetTemperatureString();
                        flowUnit = UnitsMan.GetFlowRateString();
                        iplvUnit = UnitsMan.GetEfficiencyString();

                        // result repeats the formatted IPLV value, label included, for the
                        // iplvTable element.
                        result = infoIPLV;

                        // The IPLV rows are fetched by the chiller's dbid and converted to display
                        // units before being kept in iplvDT.
                        DataSet _ds2 = GetIPLVTable(intParse(el.Attribute("dbid").Value));

                        _ds2 = ConvertUnitData_IPLV(_ds2);
                        iplvDT = _ds2.Tables[0];


                        pressUnit = UnitsMan.GetStPressString();

                        // The text flag written to the XML follows the pumpIncluded attribute read
                        // above.
                        if (isPump) IsPump = "true";
                        else IsPump = "false";

                        // The pressure-drop rows are fetched, converted and kept in pressDropDT.
                        // The min/max values below and GetXmlData both read this table.
                        DataSet _ds3 = GetPressDrop(intParse(el.Attribute("dbid").Value));
                        _ds3 = ConvertUnitData_PressDrop(_ds3);
                        pressDropDT = _ds3.Tables[0];

                        //냉매종류
                        if (!string.IsNullOrEmpty(_dr["refriTypeBCD"].ToString())) refriType = GetRefriType(_dr["refriTypeBCD"].ToString());
                        //냉매 충전량
                        if (!string.IsNullOrEmpty(_dr["refriCharging"].ToString())) refriCharging = (Round(DoubleParse(_dr["refriCharging"].ToString()), 2)).ToString("0.00") + " " + UnitsMan.GetWeightString();

                        // waterFlowMin was already converted by ConvertUnitData_Chiller; in L/min
                        // it is further multiplied by about 1/60 and labelled L/s.
                        if (!string.IsNullOrEmpty(_dr["waterFlowMin"].ToString()))
                        {
                            if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                            {
                                flowRateMin = Sigfigs.ToString(DoubleParse(_dr["waterFlowMin"].ToString()) * 0.01666667, 4) + " " + "L/s";
                            }
                            else
                            {
                                flowRateMin = Sigfigs.ToString(DoubleParse(_dr["waterFlowMin"].ToString()), 4) + " " + UnitsMan.GetFlowRateString();
                            }
                        }

                        // waterFlowMax follows the same two-step handling as waterFlowMin.
                        if (!string.IsNullOrEmpty(_dr["waterFlowMax"].ToString()))
                        {
                            if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                            {
                                flowRateMax = Sigfigs.ToString(DoubleParse(_dr["waterFlowMax"].ToString()) * 0.01666667, 4) + " " + "L/s";
                            }
                            else
                            {
                                flowRateMax = Sigfigs.ToString(DoubleParse(_dr["waterFlowMax"].ToString()), 4) + " " + UnitsMan.GetFlowRateString();
                            }
                        }


                        // Min takes the first row and max the last row of the flow-sorted table.
                        // These are the values at the lowest and highest listed flow rates, not a
                        // search for the smallest and largest pressure.
                        if (pressDropDT.Rows.Count > 0)
                        {
                            // Without a pump the pressDrop column is used; with a pump the esp
                            // column is used.
                            if (!isPump)
                            {
                                // For kPa the values are divided by 1000, as in the per-mode
                                // pressure drops above; an empty cell leaves "-".
                                if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                                {
                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[0]["pressDrop"].ToString()))
                                    {
                                        pressDropMin = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[0]["pressDrop"].ToString()) / 1000, 3) + " " + "kPa";
                                    }

                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["pressDrop"].ToString()))
                                    {
                                        pressDropMax = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["pressDrop"].ToString()) / 1000, 3) + " " + "kPa";
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[0]["pressDrop"].ToString()))
                                    {
                                        pressDropMin = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[0]["pressDrop"].ToString()), 3) + " " + UnitsMan.GetStPressString();
                                    }

                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["pressDrop"].ToString()))
                                    {
                                        pressDropMax = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["pressDrop"].ToString()), 3) + " " + UnitsMan.GetStPressString();
                                    }
                                }
                            }
                            else
                            {
                                if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                                {
                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[0]["esp"].ToString()))
                                    {
                                        pressDropMin = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[0]["esp"].ToString()) / 1000, 3) + " " + "kPa";
                                    }

                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["esp"].ToString()))
                                    {
                                        pressDropMax = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["esp"].ToString()) / 1000, 3) + " " + "kPa";
                                    }
                                }
                                else
                                {
                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[0]["esp"].ToString()))
                                    {
                                        pressDropMin = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[0]["esp"].ToString()), 3) + " " + UnitsMan.GetStPressString();
                                    }

                                    if (!string.IsNullOrEmpty(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["esp"].ToString()))
                                    {
                                        pressDropMax = Sigfigs.ToString(DoubleParse(pressDropDT.Rows[pressDropDT.Rows.Count - 1]["esp"].ToString()), 3) + " " + UnitsMan.GetStPressString();
                                    }
                                }
                            }
                        }

                        // Must run after all fields and both tables are set, since GetXmlData
                        // reads only the instance fields.
                        xmldata = GetXmlData();

                        // A "/" in the model name would be taken as a folder separator, so it is
                        // replaced. For example, "AB/12" becomes "AB_12".
                        chillerPath = filePath + modelNM.Replace("/", "_");

                        string mPath = chillerPath;
                        int mcount = 0;

                        // Example: if "X.docx" exists, the loop tries "X(1)", then "X(2)", and so
                        // on until no ".docx" file with that name is found.
                        while (GetPath(mPath + ".docx"))
                        {
                            mcount++;
                            mPath = chillerPath + "(" + mcount + ")";
                        }
                        chillerPath = mPath;



                        // One export runs per chiller that reached this point.
                        DVMChillerReport.Report report = new DVMChillerReport.Report();
                        report.Export(xmldata, chillerPath);

                    }

                }
            }
            catch (Exception e)
            {
                // The exception is not reported; the caller only sees false.
                return false;
            }

            // true is also returned when the project has no chillers or every chiller was skipped.
            return true;
        }

        /// <summary>
        /// Serialises the current instance fields into the report XML. The sections, in order, are
        /// fileInfo, basicInfo, generalInfo, evaInformation, condenserInfo, compInfo,
        /// electricalInfo, iplvTable and pressDrop. Any exception yields an empty string instead of
        /// partial XML.
        /// </summary>
        public string GetXmlData()
        {
            string xmldata;

            try
            {
                StringBuilder strBui = new StringBuilder();
                // The writer is closed when the using block ends, which flushes all output into
                // strBui before ToString runs below.
                using (XmlWriter writer = XmlWriter.Create(strBui))
                {
                    #region Chiller Electric Report
                    writer.WriteStartDocument();
                    writer.WriteStartElement("report");


                    //파일정보
                    writer.WriteStartElement("fileInfo");
                    // bool.ToString writes "True" or "False".
                    writer.WriteElementString("useAHRIReport", useAHRIReport.ToString());
                    writer.WriteEndElement();

                    //기본정보
                    writer.WriteStartElement("basicInfo");
                    writer.WriteElementString("modelNM", this.modelNM);
                    writer.WriteElementString("modelQty", this.modelQty);
                    // The software name and unit type are fixed texts, not fields.
                    writer.WriteElementString("swName", "DVM Pro Chiller");
                    writer.WriteElementString("swVersion", this.swVersion);
                    writer.WriteElementString("nominalTon", this.nominalTon);
                    writer.WriteElementString("unitType", "DVM Chiller");
                    writer.WriteEndElement();

                    writer.WriteStartElement("generalInfo");
                    writer.WriteElementString("infoCoolingCpct", this.infoCoolingCpct);
                    writer.WriteElementString("infoIPLV", this.infoIPLV);
                    writer.WriteElementString("infoHeatingCpct", this.infoHeatingCpct);
                    writer.WriteElementString("infoCoolingPower", this.infoCoolingPower);
                    writer.WriteElementString("infoHeatingPower", this.infoHeatingPower);
                    writer.WriteElementString("coolingEER", this.coolingEER);
                    writer.WriteElementString("heatingCOP", this.heatingCOP);
                    writer.WriteElementString("refriType", this.refriType);
                    writer.WriteElementString("refriCharging", this.refriCharging);
                    // The altitude field is written under the shorter element name "alt".
                    writer.WriteElementString("alt", this.altitude);
                    writer.WriteElementString("infoIPLV2", this.infoIPLV2);
                    writer.WriteElementString("infoIPLV2Type", this.infoIPLV2Type);
                    writer.WriteEndElement();

                    writer.WriteStartElement("evaInformation");
                    writer.WriteElementString("coolingLWT", this.coolingLWT);
                    writer.WriteElementString("pressDropCooling", this.pressDropCooling);
                    writer.WriteElementString("coolingEWT", this.coolingEWT);
                    writer.WriteElementString("pressDropHeating", this.pressDropHeating);
                    writer.WriteElementString("heatingLWT", this.heatingLWT);
                    writer.WriteElementString("flowRateMin", this.flowRateMin);
                    writer.WriteElementString("heatingEWT", this.heatingEWT);
                    writer.WriteElementString("flowRateMax", this.flowRateMax);
                    writer.WriteElementString("coolingFlowRate", this.coolingFlowRate);
                    writer.WriteElementString("pressDropMin", this.pressDropMin);
                    writer.WriteElementString("heatingFlowRate", this.heatingFlowRate);
                    writer.WriteElementString("pressDropMax", this.pressDropMax);
                    writer.WriteElementString("pressDropHeader", this.pressDropHeader);
                    writer.WriteEndElement();

                    writer.WriteStartElement("condenserInfo");
                    writer.WriteElementString("ambCoolingTemp", this.ambCoolingTemp);
                    writer.WriteElementString("fanPower", this.fanPower);
                    writer.WriteElementString("ambHeatingTemp", this.ambHeatingTemp);
                    writer.WriteElementString("ambHeatingWBTemp", this.ambHeatingWBTemp);
                    writer.WriteElementString("unitQty", this.unitQty);
                    writer.WriteElementString("totalFanPower", this.totalFanPower);
                    writer.WriteEndElement();

                    writer.WriteStartElement("compInfo");
                    writer.WriteElementString("infoCompType", this.infoCompType);
                    writer.WriteElementString("infoCompNM", this.infoCompNM);
                    writer.WriteElementString("infoCompOutput", this.infoCompOutput);
                    writer.WriteElementString("infoCompOilType", this.infoCompOilType);
                    writer.WriteElementString("infoCompQty", this.infoCompQty);
                    writer.WriteElementString("infoCompTotalOutput", this.infoCompTotalOutput);
                    writer.WriteEndElement();

                    writer.WriteStartElement("electricalInfo");
                    writer.WriteElementString("elecVoltage", this.elecVoltage);
                    writer.WriteElementString("elecMCA", this.elecMCA);
                    writer.WriteElementString("elecMCANAME", this.elecMCANAME);
                    writer.WriteElementString("elecHerz", this.elecHerz);
                    writer.WriteElementString("elecMOP", this.elecMOP);
                    writer.WriteElementString("elecMOPNAME", this.elecMOPNAME);
                    writer.WriteElementString("elecUnitPower", this.elecUnitPower);
                    writer.WriteEndElement();



                    #endregion


                    #region IPLV Table
                    // The table header carries the unit labels and the IPLV result as attributes,
                    // and one "iplv" child follows per IPLV row.
                    writer.WriteStartElement("iplvTable");

                    writer.WriteAttributeString("type", this.type);
                    writer.WriteAttributeString("capUnit", this.capUnit);
                    writer.WriteAttributeString("tempUnit", this.tempUnit);

                    // In L/min the label is "L/s" to match the 1/60 multiplication applied to each
                    // row's flow below.
                    if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                    {
                        writer.WriteAttributeString("flowUnit", "L/s");
                    }
                    else
                    {
                        writer.WriteAttributeString("flowUnit", this.flowUnit);
                    }

                    // This overwrites the iplvUnit field itself, so the "kW/tonR" label stays in
                    // the field after the call.
                    if (UnitsMan.GetCurEfficiencyUnit() == DvmCoreWrapper.DvmUnitConst._WATTperWATT)
                    {
                        iplvUnit = "kW/tonR";
                    }
                    writer.WriteAttributeString("iplvUnit", this.iplvUnit);
                    writer.WriteAttributeString("result", this.result);


                    // Rows arrive in descending load order from GetIPLVTable.
                    foreach (DataRow _dr in this.iplvDT.Rows)
                    {
                        writer.WriteStartElement("iplv");
                        writer.WriteAttributeString("load", _dr["load"].ToString());

                        // Cells that ConvertUnitData_IPLV set to DBNull fail the parse and are
                        // written as empty attributes.
                        if (double.TryParse(_dr["capacity"].ToString(), out _OutVal))
                        {
                            writer.WriteAttributeString("cap", Sigfigs.ToString(_OutVal, 4));
                        }
                        else
                            writer.WriteAttributeString("cap", "");


                        // Leaving and entering water temperatures are written with two decimals.
                        if (double.TryParse(_dr["lwt"].ToString(), out _OutVal))
                        {
                            writer.WriteAttributeString("lwt", _OutVal.ToString("0.00"));
                        }
                        else
                            writer.WriteAttributeString("lwt", "");

                        if (double.TryParse(_dr["ewt"].ToString(), out _OutVal))
                        {
                            writer.WriteAttributeString("ewt", _OutVal.ToString("0.00"));
                        }
                        else
                            writer.WriteAttributeString("ewt", "");

                        if (double.TryParse(_dr["flowRate"].ToString(), out _OutVal))
                        {
                            // The same about-1/60 factor turns litres per minute into litres per
                            // second.
                            if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                            {
                                writer.WriteAttributeString("flowRate", Sigfigs.ToString(_OutVal * 0.01666667, 4));
                            }                        
                            else
                            {
                                writer.WriteAttributeString("flowRate", Sigfigs.ToString(_OutVal, 4));
                            }
                        }
                        else
                        {
                            writer.WriteAttributeString("flowRate", "");
                        }


                        if (double.TryParse(_dr["ambTemp"].ToString(), out _OutVal))
                        {
                            // Ambient temperature is written with one decimal.
                            writer.WriteAttributeString("ambTemp", _OutVal.ToString("0.0"));
                        }
                        else
                            writer.WriteAttributeString("ambTemp", "");


                        if (double.TryParse(_dr["powerInput"].ToString(), out _OutVal))
                        {
                            // powerInput and efficiency are written under the shorter names "pi"
                            // and "eff".
                            writer.WriteAttributeString("pi", Sigfigs.ToString(_OutVal, 4));
                        }
                        else
                            writer.WriteAttributeString("pi", "");

                        if (double.TryParse(_dr["efficiency"].ToString(), out _OutVal))
                        {
                            writer.WriteAttributeString("eff", Sigfigs.ToString(_OutVal, 4));
                        }
                        else
                            writer.WriteAttributeString("eff", "");



                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    #endregion


                    #region Chiller - Press Drop
                    // The pressure-drop section declares its units once, then writes one "row"
                    // child per table row.
                    writer.WriteStartElement("pressDrop");

                    if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                    {
                        writer.WriteAttributeString("flowUnit", "L/s");
                    }
                    else
                    {
                        writer.WriteAttributeString("flowUnit", this.flowUnit);
                    }

                    if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                    {
                        writer.WriteAttributeString("pressUnit", "kPa");
                    }
                    else
                    {
                        writer.WriteAttributeString("pressUnit", this.pressUnit);
                    }
                    // Tells the reader which of the pressDrop and esp columns applies.
                    writer.WriteAttributeString("IsPump", this.IsPump);

                    foreach (DataRow _dr in this.pressDropDT.Rows)
                    {
                        writer.WriteStartElement("row");

                        if (UnitsMan.GetCurFlowRateUnit() == DvmCoreWrapper.DvmUnitConst._LITperMIN)
                        {
                            // An empty flowRate cell parses as 0 here, so the row shows "0" rather
                            // than an empty value.
                            writer.WriteAttributeString("flowRate", Convert.ToString(DoubleParse(_dr["flowRate"].ToString()) * 0.01666667));
                        }
                        else
                        {
                            writer.WriteAttributeString("flowRate", _dr["flowRate"].ToString());
                        }

                        if (UnitsMan.GetCurStPressUnit() == DvmCoreWrapper.DvmUnitConst._kPa)
                        {

                            // In kPa both columns are divided by 1000, and empty cells stay empty.
                            string pressDrop = (string.IsNullOrEmpty(_dr["pressDrop"].ToString())) ? string.Empty : Convert.ToString(DoubleParse(_dr["pressDrop"].ToString()) / 1000);
                            string esp = (string.IsNullOrEmpty(_dr["esp"].ToString())) ? string.Empty : Convert.ToString(DoubleParse(_dr["esp"].ToString()) / 1000);

                            writer.WriteAttributeString("pressDrop", pressDrop);
                            writer.WriteAttributeString("esp", esp);
                        }
                        else
                        {
                            // Other units write the already converted values unchanged.
                            writer.WriteAttributeString("pressDrop", _dr["pressDrop"].ToString());
                            writer.WriteAttributeString("esp", _dr["esp"].ToString());
                        }
                        writer.WriteEndElement();
                    }

                    writer.WriteEndElement();
                    #endregion

                    writer.WriteEndElement();// report
                    writer.WriteEndDocument();// whole	
                }

                // The StringBuilder now holds the complete document.
                xmldata = strBui.ToString();
            }
            catch (Exception)
            {
                // An empty string is what SetData then passes on to Export.
                xmldata = "";
            }

            return xmldata;
        }


        /// <summary>
        /// Chiller 기기 정보를 가져온다.
        /// </summary>
        /// <param name="dbid"></param>
        /// <returns></returns>
        private DataSet GetChillerUnitsInfo(string dbid)
        {
            // Both the outer filter and the subquery use the same @outdoorID parameter. The
            // subquery derives outdoorClass1BCD from the first two characters of outdoorClass2BCD.
            string strQuery = "SELECT outdoorID, (select Substr(outdoorClass2BCD,1,2) from outdoorDVM WHERE outdoorID=@outdoorID) AS outdoorClass1BCD, outdoorClass2BCD, hvacTypeBCD, outdoorClass3BCD,\r\n                                         modelNM, powerSpecID, hp, coolingCpct, heatingCpct, coolingPower,\r\n                                         heatingCurrent, temperDivBCDCurrent, currentInput, circuitBreaker, cprs1ID, cprs1Count, cprs2ID, cprs2Count, cprs3ID, cprs3Count, fanType,\r\n                                         fanOutput, fanCount, fanAirflow, fanMaxESP, baseWire, conditionWire, minCable, maxCable, refriTypeBCD, refriCharging, sound, netWeight, netWidth, netHeight, netDepth,\r\n                                         shipWeight, shipWidth, shipHeight, shipDepth, coolingTemperRangeMin, coolingTemperRangeMax, heatingTemperRangeMin, heatingTemperRangeMax,\r\n                                         moduleBCD, image, blockPlane, blockFront, saleStateBCD, heatingPower, coolingCurrent,\r\n                                         sound2, energyGradeBCD1, energyGrade1, energyGradeBCD2, energyGrade2, circuitBreakerBCD,\r\n                                         soundPowerCooling, ctrlTypeBCD, glycolID, defrostID, tons, usHeatDivCpct1, usHeatingCpct1, usHeatDivCpct2, usHeatingCpct2,\r\n                                         usHeatDivCpct3, usHeatingCurrent1, usHeatDivCurrent2, usHeatingCurrent2, usHeatDivCurrent3, usHeatingCurrent3, hexType, hexCount, flowRateCooling,\r\n                                         flowRateHeating, pressDrop, maxPress, waterPipeConType, waterPipeID, pumpType, pumpMaker, pumpModelNM, pumpEff, pumpEffLvl, pumpSpeed, pumpRatedOutput,\r\n                                         pumpInput, pumpOutput, pumpFlowRate, pumpESP, waterBrineTempRangeMin, waterCoolingTempRangeMin, waterCoolingTempRangeMax, waterHeatingTempRangeMin,\r\n                                         waterHeatingTempRangeMax, waterFlowMin, waterFlowMax, waterStorageMin, useAHRIReport FROM outdoorDVM WHERE outdoorID=@outdoorID";

                        

            // All queries share one command's parameter collection, so every lookup clears it
            // first; otherwise a previous query's parameters would still be attached.
            var dbPmc = Globals.DBHandler.Command.Parameters;

            dbPmc.Clear();
            // Convert.ToInt32 throws FormatException for a non-numeric dbid, which SetData's catch
            // turns into false.
            dbPmc.AddWithValue("@outdoorID", Convert.ToInt32(dbid));

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            return ds;
        }


        /// <summary>
        /// Returns a copy of the first table with flowRate converted through ToDisplayFlowRate and
        /// pressDrop and esp through ToDisplayStPress. Cells that do not parse become DBNull.
        /// </summary>
        public DataSet ConvertUnitData_PressDrop(DataSet ds)
        {
            // 배관 단위 변경
            string[] itemsFlow = new string[] { "flowRate" };
            string[] itemsPipe = new string[] { "pressDrop", "esp" };

            DataSet ds2 = new DataSet();
            // Clone copies only the schema; ImportRow then copies each row, so the caller's
            // DataSet is left unchanged.
            ds2.Tables.Add(ds.Tables[0].Clone());
            foreach (DataRow dr in ds.Tables[0].Rows) ds2.Tables[0].ImportRow(dr);

            foreach (DataRow dr in ds2.Tables[0].Rows)
            {
                foreach (string item in itemsFlow)
                {
                    double num = 0;
                    // Any value that fails to parse, including an empty or DBNull cell, is stored
                    // as DBNull.
                    if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayFlowRate(num);
                    else dr[item] = DBNull.Value;
                }

                foreach (string item in itemsPipe)
                {
                    double num = 0;
                    if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayStPress(num);
                    else dr[item] = DBNull.Value;
                }
            }

            return ds2;
        }

        /// <summary>
        /// Same copy-and-convert pattern as the pressure-drop version, covering capacity, the three
        /// temperatures, flow rate and efficiency.
        /// </summary>
        public DataSet ConvertUnitData_IPLV(DataSet ds)
        {
            // 배관 단위 변경
            string[] itemsCap = new string[] { "capacity" };
            string[] itemsTemp = new string[] { "lwt", "ewt", "ambTemp" };
            string[] itemsFlow = new string[] { "flowRate" };
            string[] itemsEff = new string[] { "efficiency" };

            DataSet ds2 = new DataSet();
            ds2.Tables.Add(ds.Tables[0].Clone());
            foreach (DataRow dr in ds.Tables[0].Rows)
                ds2.Tables[0].ImportRow(dr);

            foreach (DataRow dr in ds2.Tables[0].Rows)
            {
                foreach (string item in itemsCap)
                {
                    double num = 0;
                    if (double.TryParse(dr[item].ToString(), out num))
                        dr[item] = UnitsMan.ToDisplayCapacity(num);
                    else
                        dr[item] = DBNull.Value;
                }

                foreach (string item in itemsTemp)
                {
                    double num = 0;
                    if (double.TryParse(dr[item].ToString(), out num))
                        dr[item] = UnitsMan.ToDisplayTemperature(num);
                    else
                        dr[item] = DBNull.Value;
                }

                foreach (string item in itemsFlow)
                {
                    double num = 0;
                    if (double.TryParse(dr[item].ToString(), out num))
                        dr[item] = UnitsMan.ToDisplayFlowRate(num);
                    else
                        dr[item] = DBNull.Value;
                }

                foreach (string item in itemsEff)
                {
                    double num = 0;
                    if (double.TryParse(dr[item].ToString(), out num))
                        dr[item] = UnitsMan.ToDisplayEfficiency(num);
                    else
                        dr[item] = DBNull.Value;
                }
            }

            return ds2;
        }

        /// <summary>
        /// Copies the chiller row and converts capacities, airflow, pressures, weights, lengths,
        /// temperatures, flow rates and storage volume. Values that do not parse are stored as
        /// DBNull.
        /// </summary>
        public DataSet ConvertUnitData_Chiller(DataSet ds)
        {
            // 용량, 풍량, 압력, 유량, 수량, 중량 변경
            string[] capItems = new string[] { "coolingCpct", "heatingCpct", "usHeatingCpct1", "usHeatingCpct2" };
            string[] airItems = new string[] { "fanAirflow" };
            string[] pInItems = new string[] { "fanMaxESP", "pumpESP", "pressDrop", "maxPress" };
            string[] pFlowItems = new string[] { "flowRateCooling", "flowRateHeating", "pumpFlowRate", "waterFlowMin", "waterFlowMax" };
            string[] strgItems = new string[] { "waterStorageMin" };
            string[] weightItems = new string[] { "netWeight", "shipWeight", "refriCharging" };

            // 길이, 온도정보 변경
            string[] lenItems = new string[] { "netWidth", "netHeight", "netDepth", "shipWidth", "shipHeight", "shipDepth" };

            string[] tempItems = new string[] { "coolingTemperRangeMin", "coolingTemperRangeMax", "heatingTemperRangeMin", "heatingTemperRangeMax",
                                                "waterBrineTempRangeMin", "waterCoolingTempRangeMin", "waterCoolingTempRangeMax", "waterHeatingTempRangeMin", "waterHeatingTempRangeMax"
                                                };

            DataSet ds2 = new DataSet();
            ds2.Tables.Add(ds.Tables[0].Clone());
            foreach (DataRow dr in ds.Tables[0].Rows)
                ds2.Tables[0].ImportRow(dr);


            foreach (DataRow dr in ds2.Tables[0].Rows)
            {
                // ImportRow keeps each row's state, and reading fields of a Deleted row throws, so
                // such rows are left as they are.
                if (dr.RowState != DataRowState.Deleted)
                {
                    foreach (string item in capItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayCapacity(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in airItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayAirVolume(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in pInItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayStPress(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in weightItems)
                    {
                        double num = 0;
                        // refriCharging is converted here, which is why SetData only rounds it and
                        // adds the weight label.
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayWeight(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in lenItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayLength(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in tempItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayTemperature(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in pFlowItems)
                    {
                        double num = 0;
                        // waterFlowMin and waterFlowMax are converted here, before SetData formats
                        // them.
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayFlowRate(num);
                        else dr[item] = DBNull.Value;
                    }

                    foreach (string item in strgItems)
                    {
                        double num = 0;
                        if (double.TryParse(dr[item].ToString(), out num)) dr[item] = UnitsMan.ToDisplayWaterVolume(num);
                        else dr[item] = DBNull.Value;
                    }
                }
            }

            return ds2;
        }

        /// <summary>
        /// Returns the compressor's type, output, model name and oil name for one compressor id.
        /// </summary>
        private DataSet GetCprs(int cprsID)
        {
            string strQuery = "select cprsType, output, modelNM, oilNM from Compressor where cprsID = @cprsID";

            var dbPmc = Globals.DBHandler.Command.Parameters;

            dbPmc.Clear();
            dbPmc.AddWithValue("@cprsID", cprsID);

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            return ds;
        }

        /// <summary>
        /// Returns 0 for any text that does not parse, including empty strings. Parsing follows the
        /// current culture.
        /// </summary>
        private double DoubleParse(string strVal)
        {
            double returnVal = 0;
            double.TryParse(strVal, out returnVal);
            return returnVal;
        }

        /// <summary>
        /// Returns 0 for any text that does not parse as an int.
        /// </summary>
        private int intParse(string strVal)
        {
            int returnVal = 0;
            int.TryParse(strVal, out returnVal);
            return returnVal;
        }

        /// <summary>
        /// Power Spec 정보 가져오기
        /// </summary>
        /// <param name="powerSpecID"></param>
        /// <returns></returns>
        private DataSet GetPowerSupply(string powerSpecID)
        {
            // Joins the power spec to its frequency name in the current UI language. SetData
            // parses that name into the Hz text.
            string strQuery = @"select  a.phase, a.wire, a.powerSupply, b.name from 
                                        (PowerSpec a inner join BaseCodeNaming b ON a.freqBCD = b.baseCD) 
                                        where  a.powerSpecID = @powerSpecID and b.groupCD = '04' And b.langBCD=@langBCD;";

            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@powerSpecID", powerSpecID);
            dbPmc.AddWithValue("@langBCD", DVMPro.Resources.LocalStrings.LanguageCode);
            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            return ds;
        }

        /// <summary>
        /// IPLV Table 가져오기
        /// </summary>
        /// <param name="outdoorID"></param>
        /// <returns></returns>
        private DataSet GetIPLVTable(int outdoorID)
        {
            // Sorting by load descending makes GetXmlData list the IPLV rows from the highest load
            // down.
            string strQuery = "SELECT load, capacity, lwt, ewt, flowRate, ambTemp, powerInput, efficiency FROM IPLV WHERE outdoorID = @outdoorID Order by load DESC";
            

            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@outdoorID", outdoorID);

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            return ds;
        }

        /// <summary>
        /// Pressure Drop Table 가져오기
        /// </summary>
        /// <param name="outdoorID"></param>
        /// <returns></returns>
        private DataSet GetPressDrop(int outdoorID)
        {
            // Sorting by flow rate ascending is what lets SetData treat the first and last rows as
            // the min and max.
            string strQuery = "SELECT flowRate, pressDrop, esp FROM ChillerPressDrop WHERE outdoorID = @outdoorID Order by flowRate";

            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@outdoorID", outdoorID);

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            return ds;
        }


        /// <summary>
        /// Looks up the name of a part-load code. Any exception during the lookup, including from
        /// calling ToString on its result, gives "-".
        /// </summary>
        private string GetPartLoadType(string energyGradeBCD1)
        {
            string result = "-";

            try
            {
                string strQuery = "select baseNM from BaseCode where groupCD = '23' and baseCD = @baseCD";

                var dbPmc = Globals.DBHandler.Command.Parameters;
                dbPmc.Clear();
                dbPmc.AddWithValue("@baseCD", energyGradeBCD1);
                // The scalar result is turned into text; the parameter set just above must still
                // be on the shared command.
                result = Globals.DBHandler.ReadDBSchalar(strQuery).ToString();
            }
            catch (Exception e)
            {
                return "-";
            }


            return result;
        }

        /// <summary>
        /// 값의 소수점 자리 반올림
        /// </summary>
        /// <param name="val"></param>
        /// <param name="primeNum"></param>
        /// <returns></returns>
        private double Round(double val, int primeNum)
        {
            // Rounds half away from zero rather than to even. For example, Round(2.5, 0) gives 3,
            // where Math.Round's default would give 2.
            double result = 0;

            try
            {
                // Math.Round throws for digit counts outside 0 to 15; that case returns 0.
                result = Math.Round(val, primeNum, MidpointRounding.AwayFromZero);
            }
            catch (Exception e)
            {
                return 0;
            }

            return result;
        }

        /// <summary>
        /// 파일경로 있는지 확인
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private bool GetPath(string path)
        {
            // Used by SetData to decide whether a candidate report name is already taken.
            try
            {
                // FileInfo throws for malformed paths; that case counts as "not existing", which
                // ends the naming loop.
                FileInfo mFileInfo = new FileInfo(path);
                if (mFileInfo.Exists == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                return false;
            }
        }

        /// <summary>
        /// temperDivBCDCurrent의 name을 가져온다.
        /// </summary>
        /// <param name="temperDivBCDCurrent"></param>
        /// <returns></returns>
        private string GetStrTemperDivBCD(string temperDivBCDCurrent)
        {
            // The bracket text for MCA uses language code '02' directly, not the current UI
            // language.
            string strQuery = "select name  from BaseCodeNaming where groupCD = '22' and baseCD = @baseCD and langBCD = '02'";

            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@baseCD", temperDivBCDCurrent);

            // The query runs twice: first to check that a row exists, then as a scalar. The second
            // run relies on @baseCD still being on the shared command.
            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            if (ds.Tables[0].Rows.Count == 0) return "-";
            else return Globals.DBHandler.ReadDBSchalar(strQuery).ToString();

        }
        /// <summary>
        /// circuitBreakerBCD의 name을 가져온다.
        /// </summary>
        /// <param name="circuitBreakerBCD"></param>
        /// <returns></returns>
        private string GetStrCircuitBreakerBCD(string circuitBreakerBCD)
        {
            // Same two-step lookup as GetStrTemperDivBCD, for the MOP bracket text.
            string strQuery = "select name  from BaseCodeNaming where groupCD = '34' and baseCD = @baseCD and langBCD = '02'";

            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@baseCD", circuitBreakerBCD);

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            if (ds.Tables[0].Rows.Count == 0) return "-";
            else return Globals.DBHandler.ReadDBSchalar(strQuery).ToString();


        }

        private string GetRefriType(string refriTypeBCD)
        {
            

            // The refrigerant name lookup passes language code "02" as a parameter and returns "-"
            // when no name row exists.
            string strQuery = "select name  from BaseCodeNaming where groupCD = '12' and baseCD = @baseCD and langBCD = @langBCD";
            var dbPmc = Globals.DBHandler.Command.Parameters;
            dbPmc.Clear();
            dbPmc.AddWithValue("@baseCD", refriTypeBCD);
            dbPmc.AddWithValue("@langBCD", "02");

            DataSet ds = Globals.DBHandler.GetDataSet(strQuery);

            if (ds.Tables[0].Rows.Count == 0) return "-";
            else return Globals.DBHandler.ReadDBSchalar(strQuery).ToString();
        }   
    }
}
