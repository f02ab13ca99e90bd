/*
 * Turns unit specification data into display text. GetAbilityRevDOASHtml fills a fixed HTML
 * summary from a data row and an outdoor XML element. GetOutdoorChiller_Specification reads one
 * outdoor unit's database row into a structHTMLData of strings. ReformDataUnit then rewrites those
 * strings in place into the current display units. It picks a parser by the shape of each value:
 * '+' for combined parts, 'x' for counts or dimensions, '/' for high/mid/low triples, '~' for
 * ranges. The Convert* helpers each check IsEmptySpec first, so null, empty and "-" count as no
 * value. The conversions themselves come from UserControls.Units, passed in as UnitDelegator so
 * one parser can serve several kinds of quantity.
 */
using DvmCoreWrapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using static DVMPro.Data.UnitWrapper;

namespace DVMPro.Data
{
    partial class HtmlHandler
    {
        #region Structures

        /// <summary>
        /// The values are set explicitly, and UNKNOWN is 0, so default(UnitType) and an
        /// uninitialized field of this type read as UNKNOWN.
        /// </summary>
        public enum UnitType
        {
            UNKNOWN = 0,
            IndoorDVM_FJM = 1,
            OutdoorDVM_FJM = 2,
            CAC = 3,
            HYDRO_UNIT = 4,
            OutdoorDVM_WATER = 5,
            CHILLER = 6
        }

        /// <summary>
        /// Every member is a string holding text ready for display, not a number. A new instance
        /// therefore has every field null, and IsEmptySpec treats null the same as an empty spec.
        /// Because this is a struct, callers that change it in place must pass it by ref, as
        /// ReformDataUnit does.
        /// </summary>
        public struct structHTMLData
        {
            public string modelNM;
            public string modelClass;
            public string powerSpec;
            public string image;
            /// <summary>
            /// stdCpct* hold the catalogue capacities, and calcCpct* hold the capacities after
            /// calculation. ReformDataUnit converts both sets of fields the same way.
            /// </summary>
            public string stdCpctCool;
            public string stdCpctHeat;
            public string calcCpctCool;
            public string calcCpctHeat;
            public string powerCool;
            public string powerHeat;
            public string currentCool;
            public string currentHeat;
            public string airFlow;
            public string esp;
            public string sound;
            public string liqPipe;
            public string gasPipe;
            public string highGasPipe;
            public string wire;
            public string cable;
            public string weight;
            public string size;
            public string coolingSH;
            public string calcSH;
            public string control;
            public string drainPipe;
            public string circuitBreaker;
            public string refriType;
            public string refriVol;
            public string rangeCool;
            public string rangeHeat;

            // 실내기
            public string IDModelNM;
            public string IDPowerSpec;
            public string IDImage;
            public string IDAirFlow;
            public string IDESP;
            public string IDSound;
            public string IDHighGasPipe;
            public string IDWire;
            public string IDWeight;
            public string IDSize;

            // Hydro Unit
            public string HYCprsType;
            /// <summary>
            /// The HY* fields belong to hydro units. In this file, HYHeatFlowRate and
            /// HYHeatFlowSwitch are passed through the flow-rate converter.
            /// </summary>
            public string HYCprsOutput;
            public string HYHeatType;
            public string HYHeatQty;          // 전기히터 수량
            public string HYHeatPipeSize;     // 플레이트PIPE CONNECTION
            public string HYHeatFlowRate;     // 전기히터 유량
            public string HYHeatFlowSwitch;   // 전기히터 유량감지 스위치

            // 수냉실외기
            public string CondType;
            /// <summary>
            /// GetOutdoorChiller_Specification fills the water pipe, pump, flow and
            /// water-temperature fields below for chiller rows.
            /// </summary>
            public string PipeSize;
            public string WaterFlowRate;
            public string coolDBT;
            public string coolWBT;
            public string heatDBTOut;
            public string heatDBTIn;
            public string waterPipeMM;
            public string waterPipeIN;
            public string pumpIn;
            public string pumpOut;
            public string rangeWTCooling;       // 수온냉방시 설치조건범위
            public string rangeWTCoolingBrine;  // 수온냉방(BrineType)시 설치조건범위
            public string rangeWTHeating;       // 수온난방시 설치조건범위
            public string minWaterStorage;      // 최소 물탱크 용량

            /// <summary>
            /// mcaType and breakerType are display names looked up with GetBaseCodeName in code
            /// groups "22" and "34". mca and circuitBreaker are the raw column values.
            /// </summary>
            public string mcaType;
            public string mca;
            public string breakerType;
       }

        #endregion

        /// <summary>
        /// Wraps a UserControls.Units display converter. Delegates built over the same static
        /// method compare equal, which lets ConvertGeneralSpecUnit pick a number format by
        /// comparing the converter it receives against freshly built delegates.
        /// </summary>
        public delegate object UnitDelegator(object target);

        #region Methods

        /// <summary>
        /// GetAbilityRevDOASHtml : make an HTML for selected OD Available used in HVACSizer
        /// </summary>
        public static string GetAbilityRevDOASHtml(DataRow row, int odrId)
        {
            // A fixed XHTML template. The @@...@@ tokens are filled below from the row and the XML
            // element. The @$-prefixed tokens are left untouched here and are still in the page
            // when it is handed to LocalizeHtml.
            string strHTML = "<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Transitional//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd\">\r\n" +
                "<html xmlns=\"http://www.w3.org/1999/xhtml\">\r\n" +
                "<head>\r\n" +
                "<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" />\r\n" +
                "<title>Untitled Document</title>\r\n" +
                "<style type=\"text/css\">\r\n" +
                "body {\r\n" +
                "\tmargin-left: 0px;\r\n" +
                "\tmargin-top: 0px;\r\n" +
                "\tmargin-right: 0px;\r\n" +
                "\tmargin-bottom: 0px;\r\n" +
                "}\r\n" +
                ".contents01 {\r\n" +
                "\tfont-family: \"돋움\", Arial;\r\n" +
                "\tfont-size: 9pt;\r\n" +
                "\tcolor: #000000;\r\n" +
                "\tpadding-right: 5px;\r\n" +
                "}\r\n" +
                ".contents02 {\r\n" +
                "\tfont-family: \"돋움\", Arial;\r\n" +
                "\tfont-size: 9pt;\r\n" +
                "\tcolor: #ee1919;\r\n" +
                "\tpadding-right: 5px;\r\n" +
                "}\r\n" +
                "</style>\r\n" +
                "</head>\r\n" +
                "\r\n" +
                "<body style=\"font-family:'Arial'; font-size:9pt\">\r\n" +
                "<table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"0\">\r\n" +
                "  <tr>\r\n" +
                "    <td bgcolor=\"#b0b0b2\"><table width=\"100%\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\">\r\n" +
                "      <tr>\r\n" +
                "<td width=\"71\" height=\"21\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30109</td>\r\n" +
                "        <td align=\"center\" valign=\"middle\" bgcolor=\"#FFFFFF\">@@중분류@@</td>\r\n" +
                "        <td width=\"71\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">&nbsp;</td>\r\n" +
                "        <td width=\"71\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30033</td>\r\n" +
                "        <td width=\"71\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30034</td>\r\n" +
                "      </tr>\r\n" +
                "      <tr>\r\n" +
                "        <td height=\"21\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30110</td>\r\n" +
                "        <td align=\"center\" valign=\"middle\" bgcolor=\"#FFFFFF\">@@공조타입@@</td>\r\n" +
                "        <td align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30062</td>\r\n" +
                "        <td align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"contents01\">@@조합률냉방@@</td>\r\n" +
                "        <td align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"contents01\">@@조합률난방@@</td>\r\n" +
                "      </tr>\r\n" +
                "      <tr>\r\n" +
                "        <td height=\"21\" align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30035</td>\r\n" +
                "        <td align=\"center\" valign=\"middle\" bgcolor=\"#FFFFFF\">@@명칭@@</td>\r\n" +
                "        <td align=\"center\" valign=\"middle\" bgcolor=\"#f2f0e4\">@$30111</td>\r\n" +
                "        <td align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"contents01\">@@계산전냉방@@</td>\r\n" +
                "        <td align=\"right\" valign=\"middle\" bgcolor=\"#FFFFFF\" class=\"contents01\">@@계산전난방@@</td>\r\n" +
                "      </tr>\r\n" +
                "    </table></td>\r\n" +
                "  </tr>\r\n" +
                "</table>\r\n" +
                "</body>\r\n" +
                "</html>\r\n";
            // Looks up the outdoor element by odrId. Its name, cbRateCool and cbRateHeat
            // attributes are read directly, so a missing element or attribute throws instead of
            // giving a blank cell.
            XElement element = XmlHandler.GetElementOfOutdoor(odrId.ToString());

            // The rates are parsed with Double.Parse under the current culture and printed with
            // "F", which gives two decimals by default (for example 1.3 becomes "1.30"). The
            // capacities go through ToDisplayCapacity and then the configured CapacityFormat.
            strHTML = strHTML.Replace("@@중분류@@", row["class2"].ToString())
                .Replace("@@공조타입@@", row["hvac"].ToString())
                .Replace("@@명칭@@", element.Attribute("name").Value)
                .Replace("@@모델명@@", row["modelNM"].ToString())          
                .Replace("@@조합률냉방@@",
                          string.Format("{0:F}", Double.Parse(element.Attribute("cbRateCool").Value)))
                .Replace("@@조합률난방@@",
                          string.Format("{0:F}", Double.Parse(element.Attribute("cbRateHeat").Value)))
                .Replace("@@계산전냉방@@",
                          string.Format("{0:" + UserControls.Units.CapacityFormat + "}",
                          UserControls.Units.ToDisplayCapacity(row["coolingCpct"])))
                .Replace("@@계산전난방@@",
                          string.Format("{0:" + UserControls.Units.CapacityFormat + "}",
                          UserControls.Units.ToDisplayCapacity(row["heatingCpct"])));
          
            // Localization runs last, after every @@ token has been replaced, so it sees the
            // finished page.
            strHTML = Resources.LocalStrings.LocalizeHtml(strHTML);

            return strHTML;
        }

        /// <summary>
        /// ReformDataUnit: HTML Data Unit Converter
        /// </summary>
        public static void ReformDataUnit(ref structHTMLData data)
        {
            // single spec convert
            if (!IsEmptySpec(data.stdCpctCool))
            {
                // Each capacity is converted only when it is present. Empty or "-" values are left
                // exactly as they came in, so a blank cell stays blank.
                data.stdCpctCool = UserControls.Units.ToDisplayCapacity(data.stdCpctCool).ToString();
            }

            if (!IsEmptySpec(data.coolingSH))
            {
                data.coolingSH = UserControls.Units.ToDisplayCapacity(data.coolingSH).ToString();
            }
            if (!IsEmptySpec(data.stdCpctHeat))
            {
                data.stdCpctHeat = UserControls.Units.ToDisplayCapacity(data.stdCpctHeat).ToString();
            }

            if (!IsEmptySpec(data.calcCpctCool))
            {
                data.calcCpctCool = UserControls.Units.ToDisplayCapacity(data.calcCpctCool).ToString();
            }

            if (!IsEmptySpec(data.calcSH))
            {
                data.calcSH = UserControls.Units.ToDisplayCapacity(data.calcSH).ToString();
            }

            if (!IsEmptySpec(data.calcCpctHeat))
            {
                data.calcCpctHeat = UserControls.Units.ToDisplayCapacity(data.calcCpctHeat).ToString();
            }


            // plus Spec convert
            if (!IsEmptySpec(data.airFlow))
            {
                // A value with '+' or 'x' is a combination (for example "10+12" or "10x2") and
                // goes to the general parser. Anything else is treated as a '/'-separated
                // high/mid/low list.
                if (data.airFlow.IndexOf('+') != -1 || data.airFlow.IndexOf('x') != -1)
                {
                    data.airFlow = ConvertGeneralSpecUnit(data.airFlow, 
                                    new UnitDelegator(UserControls.Units.ToDisplayAirVolume));
                }
                else
                {
                    data.airFlow = ConvertHighMidLowUnit(data.airFlow,
                                    new UnitDelegator(UserControls.Units.ToDisplayAirVolume));
                }           
            }

            // ESP is converted as a single value. Unlike IDESP below, it is not split on '/'.
            if (!IsEmptySpec(data.esp))
            {
                data.esp = UserControls.Units.ToDisplayStPress(data.esp).ToString();
            }

            // The pipe, weight and size converters run without a guard because they handle empty
            // and "-" input themselves.
            data.liqPipe = ConvertGeneralSpecUnit(data.liqPipe, new UnitDelegator(UserControls.Units.ToDisplayPipeDia));
            data.gasPipe = ConvertGeneralSpecUnit(data.gasPipe, new UnitDelegator(UserControls.Units.ToDisplayPipeDia));
            data.highGasPipe = ConvertGeneralSpecUnit(data.highGasPipe, new UnitDelegator(UserControls.Units.ToDisplayPipeDia));

            // refriVol is sent through the weight converter, so it gets the "0.000" format chosen
            // in ConvertGeneralSpecUnit.
            if (!IsEmptySpec(data.refriVol))
            {
                data.refriVol = ConvertGeneralSpecUnit(data.refriVol, new UnitDelegator(UserControls.Units.ToDisplayWeight));
            }

            data.weight = ConvertGeneralSpecUnit(data.weight, new UnitDelegator(UserControls.Units.ToDisplayWeight));

            // size is expected in a form like "WxHxD", which matches the format
            // GetOutdoorChiller_Specification builds.
            data.size = ConvertSizeUnit(data.size);

            // Ranges are split on '~', and each end is converted to a display temperature on its
            // own.
            data.rangeCool = ConvertTemperRangeDataUnit(data.rangeCool);
            data.rangeHeat = ConvertTemperRangeDataUnit(data.rangeHeat);

            if (!IsEmptySpec(data.coolDBT)) { data.coolDBT = UserControls.Units.ToDisplayTemperature(data.coolDBT).ToString(); }

            if (!IsEmptySpec(data.coolWBT)) { data.coolWBT = UserControls.Units.ToDisplayTemperature(data.coolWBT).ToString(); }

            if (!IsEmptySpec(data.heatDBTIn)) { data.heatDBTIn = UserControls.Units.ToDisplayTemperature(data.heatDBTIn).ToString(); }

            if (!IsEmptySpec(data.heatDBTOut)) { data.heatDBTOut = UserControls.Units.ToDisplayTemperature(data.heatDBTOut).ToString(); }

            // table convert
            data.IDAirFlow = ConvertHighMidLowUnit(data.IDAirFlow, new UnitDelegator(UserControls.Units.ToDisplayAirVolume));
            // The indoor-unit table values are mostly '/'-separated high/mid/low lists, except
            // pipe, weight and size, which use the same parsers as the outdoor fields.
            data.IDESP = ConvertHighMidLowUnit(data.IDESP, new UnitDelegator(UserControls.Units.ToDisplayStPress));
            data.IDHighGasPipe = ConvertGeneralSpecUnit(data.IDHighGasPipe, new UnitDelegator(UserControls.Units.ToDisplayPipeDia));
            data.IDWeight = ConvertGeneralSpecUnit(data.IDWeight, new UnitDelegator(UserControls.Units.ToDisplayWeight));
            data.IDSize = ConvertSizeUnit(data.IDSize);

            // Both a missing value and "-" become "-". A value with '~' is a min~max range, and
            // any other value is converted as a single flow rate.
            if (string.IsNullOrEmpty(data.WaterFlowRate) || data.WaterFlowRate == "-")	// 값이 없으면 빈칸
            {
                data.WaterFlowRate = "-";
            }
            else if (data.WaterFlowRate.Contains('~'))       // 온도가 물 온도냐 브라인 온도냐에 따라 two value 일 수 있음.
            {
                string tmpWaterFlowRate = string.Empty;

                // Spaces are removed before splitting. Blank or "-" ends are then dropped rather
                // than shown as "-". For example, "10 ~ 20" becomes "f(10) ~ f(20)", while "~20"
                // becomes just "f(20)".
                string tmpData = data.WaterFlowRate.Replace(" ", "");
                string[] spRange = tmpData.Split('~');

                foreach (string value in spRange)
                {
                    if (!IsEmptySpec(value))
                    {
                        // The separator goes in only after the first converted end, so there is
                        // never a leading " ~ ".
                        if (!string.IsNullOrEmpty(tmpWaterFlowRate))
                        {
                            tmpWaterFlowRate += " ~ ";
                        }
                        tmpWaterFlowRate += UserControls.Units.ToDisplayFlowRate(value);
                    }
                }

                // If neither end held a value, the field falls back to "-" instead of an empty
                // string.
                if (string.IsNullOrEmpty(tmpWaterFlowRate))
                {
                    data.WaterFlowRate = "-";
                }
                else
                {
                    data.WaterFlowRate = tmpWaterFlowRate;
                }

            }
            else
            {
                data.WaterFlowRate = UserControls.Units.ToDisplayFlowRate(data.WaterFlowRate).ToString();
            }

            // The electric heater flow rate and flow-switch values both use the flow-rate
            // converter and both fall back to "-".
            if (string.IsNullOrEmpty(data.HYHeatFlowRate) || data.HYHeatFlowRate == "-") { data.HYHeatFlowRate = "-"; }
            else { data.HYHeatFlowRate = UserControls.Units.ToDisplayFlowRate(data.HYHeatFlowRate).ToString(); }

            if (string.IsNullOrEmpty(data.HYHeatFlowSwitch) || data.HYHeatFlowSwitch == "-") { data.HYHeatFlowSwitch = "-"; }
            else { data.HYHeatFlowSwitch = UserControls.Units.ToDisplayFlowRate(data.HYHeatFlowSwitch).ToString(); }

            // The water temperature ranges use the same '~' parser as rangeCool and rangeHeat.
            // Here they are only converted when present.
            if (!IsEmptySpec(data.rangeWTCooling))
            {
                data.rangeWTCooling = ConvertTemperRangeDataUnit(data.rangeWTCooling);
            }

            if (!IsEmptySpec(data.rangeWTCoolingBrine))
            {
                data.rangeWTCoolingBrine = ConvertTemperRangeDataUnit(data.rangeWTCoolingBrine);
            }

            if (!IsEmptySpec(data.rangeWTHeating))
            {
                data.rangeWTHeating = ConvertTemperRangeDataUnit(data.rangeWTHeating);
            }

            // The minimum water storage is converted as a single water volume.
            if (!IsEmptySpec(data.minWaterStorage))
            {
                data.minWaterStorage = UserControls.Units.ToDisplayWaterVolume(data.minWaterStorage).ToString();
            }
        }

        /// <summary>
        /// Only null, "" and exactly "-" count as empty. Whitespace or " - " is treated as a real
        /// value and passed on to the converter.
        /// </summary>
        public static bool IsEmptySpec(string strChar)
        {
            if (string.IsNullOrEmpty(strChar) || strChar == "-")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles values like "12", "10x2" and "12+10x2". Each number is converted, and any count
        /// after an 'x' is kept as it was. The result is passed through EmptyReplacer.
        /// </summary>
        public static string ConvertGeneralSpecUnit(string targetString, UnitDelegator converter)
        {
            string strReturn = "";
            string format = "";
            // The format depends on which converter was passed in: "0.00" for air volume, "0.000"
            // for weight, and "F0" (no decimals) for anything else, such as pipe diameter.
            if (converter != new UnitDelegator(UserControls.Units.ToDisplayAirVolume) &&
                converter != new UnitDelegator(UserControls.Units.ToDisplayWeight))
            {
                format = "{0:F0}";
            }
            else if (converter == new UnitDelegator(UserControls.Units.ToDisplayAirVolume))
            {
                format = "{0:0.00}";
            }
            else
            {
                format = "{0:0.000}";
            }

            // Empty input skips all parsing, and the empty result goes straight to EmptyReplacer.
            if (!IsEmptySpec(targetString))
            {
                // A '+' combination is split into parts first. Each part becomes a (value, count)
                // pair, with count "1" when the part has no 'x'.
                if (targetString.IndexOf('+') != -1)
                {
                    string[] tempSplit1 = targetString.Split('+');
                    List<KeyValuePair<string, string>> tempList = new List<KeyValuePair<string, string>>();

                    foreach (string sp in tempSplit1)
                    {
                        if (sp.IndexOf('x') != -1)
                        {
                            string[] tempSplit2 = sp.Split('x');
                            // Only the first two pieces of an 'x' split are kept. For "10x2", the
                            // pair is ("10", "2").
                            tempList.Add(new KeyValuePair<string, string>(tempSplit2[0], tempSplit2[1]));
                        }
                        else
                        {
                            tempList.Add(new KeyValuePair<string, string>(sp, "1"));
                        }
                    }

                    foreach (KeyValuePair<string, string> item in tempList)
                    {
                        // Parts are joined with "+". A part whose count is "1" is printed without
                        // a suffix. For example, "12+10x2" becomes "c(12)+c(10)x2", and "10x1"
                        // inside a '+' list loses its "x1".
                        if (!string.IsNullOrEmpty(strReturn)) { strReturn += "+"; }

                        if (item.Value == "1")
                        {
                            if (string.IsNullOrEmpty(strReturn))
                            {
                                strReturn = string.Format(format, converter(item.Key));
                            }
                            else
                            {
                                strReturn += string.Format(format, converter(item.Key));
                            }
                        }
                        else
                        {
                            // Only the value before the 'x' is converted. The count is copied over
                            // unchanged.
                            string tempSpec = string.Empty;
                            tempSpec = string.Format(format, converter(item.Key));
                            strReturn += string.Format("{0}x{1}", tempSpec, item.Value);
                        }
                    }
                }
                else if (targetString.IndexOf('x') != -1)
                {
                    // A single "value x count" spec with no '+'. For example, "10x2" becomes
                    // "c(10)x2".
                    string[] tempSplit1 = targetString.Split('x');

                    // If either side of the 'x' is missing (for example "10x" or "x2"), the result
                    // is the empty strReturn passed through EmptyReplacer.
                    if (string.IsNullOrEmpty(tempSplit1[0]) || string.IsNullOrEmpty(tempSplit1[1])) { return EmptyReplacer(strReturn); }

                    // The format variable is reused here to hold the formatted number, not the
                    // format pattern.
                    format = string.Format(format, converter(tempSplit1[0]));
                    strReturn = string.Format("{0}x{1}", format, tempSplit1[1]);
                }
                else if (converter == new UnitDelegator(UserControls.Units.ToDisplayAirVolume) ||
                        converter == new UnitDelegator(UserControls.Units.ToDisplayWeight))
                {
                    // The air volume and weight results are turned into a double by going through
                    // their string form, so the fixed-decimal format applies.
                    strReturn = string.Format(format, Convert.ToDouble(converter(targetString).ToString()));
                }
                else
                {
                    // Other converters, such as pipe diameter, are shown in their own ToString
                    // form. The "F0" format applies only inside 'x' and '+' specs.
                    strReturn = converter(targetString).ToString();
                }
            }
            return EmptyReplacer(strReturn);
        }

        /// <summary>
        /// Converts each dimension of a "WxHxD" size, optionally followed by "x count" and
        /// optionally combined with '+'. For example, "(100x200x300)x2" becomes
        /// "(L(100)xL(200)xL(300))x2".
        /// </summary>
        public static string ConvertSizeUnit(string sizeString)
        {
            string sizeResult = "";
            if (!IsEmptySpec(sizeString))
            {
                string tempString = "";
                // Parentheses and spaces are removed first. That way "(WxHxD)xN" splits into four
                // parts, and the count sits at index 3.
                tempString = sizeString.Replace("(", "");
                tempString = tempString.Replace(")", "");
                tempString = tempString.Replace(" ", "");

                // Each '+' part is converted the same way as a single size and then joined with
                // "+".
                if (tempString.IndexOf('+') != -1)
                {
                    string[] tempstr = tempString.Split('+');

                    foreach (string str in tempstr)
                    {
                        string tempSize = "";

                        // Exactly the first three 'x' parts are read as dimensions. An empty or
                        // "-" dimension leaves its slot blank between the 'x' separators.
                        string[] minstr = str.Split('x');

                        if (minstr.Length > 0)
                        {
                            for (int j = 0; j < 3; j++)
                            {
                                if (j != 0) { tempSize += "x"; }

                                if (!IsEmptySpec(minstr[j]))
                                {
                                    tempSize += UserControls.Units.ToDisplayLength(minstr[j]);
                                }
                            }
                        }

                        if (!string.IsNullOrEmpty(tempSize))
                        {
                            if (!string.IsNullOrEmpty(sizeResult)) { sizeResult += "+"; }

                            // A fourth part is a unit count. It is put back after the converted
                            // dimensions, which are wrapped in parentheses.
                            if (minstr.Length == 4)
                            {
                                sizeResult += string.Format("({0})x{1}", tempSize, minstr[3]);
                            }
                            else
                            {
                                sizeResult += string.Format("{0}", tempSize);
                            }
                        }
                    }
                }
                else
                {
                    string tempSize = "";

                    // The single-size path follows the same steps as one '+' part above, but it
                    // assigns the result directly.
                    string[] minstr = tempString.Split('x');

                    if (minstr.Length > 0)
                    {
                        for (int j = 0; j < 3; j++)
                        {
                            if (j != 0) { tempSize += "x"; }

                            if (!IsEmptySpec(minstr[j]))
                            {
                                tempSize += UserControls.Units.ToDisplayLength(minstr[j]);
                            }
                        }
                    }

                    if (!string.IsNullOrEmpty(tempSize))
                    {
                        if (minstr.Length == 4)
                        {
                            sizeResult = string.Format("({0})x{1}", tempSize, minstr[3]);
                        }
                        else
                        {
                            sizeResult = tempSize;
                        }
                    }
                }
            }
            // The result goes through EmptyReplacer, the same as the other converters.
            return EmptyReplacer(sizeResult);
        }

        /// <summary>
        /// Converts each end of a "min~max" temperature range on its own. For example, "-5~43"
        /// becomes "t(-5) ~ t(43)".
        /// </summary>
        public static string ConvertTemperRangeDataUnit(string temperRangeString)
        {
            string reString = "";
            if (!IsEmptySpec(temperRangeString))
            {
                // Spaces are removed before splitting, so "-5 ~ 43" and "-5~43" give the same
                // result.
                string tempString = temperRangeString.Replace(" ", "");

                string[] value = tempString.Split('~');

                foreach (string strValue in value)
                {
                    if (!string.IsNullOrEmpty(reString)) { reString += " ~ "; }

                    // A missing end is kept as "-" so the range keeps its shape. "~43" becomes "-
                    // ~ t(43)". The water flow range in ReformDataUnit drops such ends instead.
                    if (IsEmptySpec(strValue))
                    {
                        reString += "-";
                    }
                    else
                    {
                        reString += UserControls.Units.ToDisplayTemperature(strValue);
                    }
                }
            }
            return EmptyReplacer(reString);
        }

        /// <summary>
        /// Converts a '/'-separated list such as "10/8/6" into "c(10) / c(8) / c(6)". Spaces are
        /// removed from each part, and empty or "-" parts are shown as "-".
        /// </summary>
        public static string ConvertHighMidLowUnit(string HTMLString, UnitDelegator converter)
        {
            string strReturn = "";
            if (!IsEmptySpec(HTMLString))
            {
                // The separator is " / " between parts and is added before every part except the
                // first, including "-" parts.
                string[] tempSplit = HTMLString.Split('/');

                foreach (string str in tempSplit)
                {
                    string temp = str.Replace(" ", "");

                    if (!string.IsNullOrEmpty(strReturn)) { strReturn += " / "; }

                    if (IsEmptySpec(temp))
                    {
                        strReturn += "-";
                    }
                    else if (UnitsMan.GetCurAirVolumeUnit() == DvmUnitConst.AIRPLU_CMH)
                    {
                        // The number format follows the current air volume unit, even when the
                        // converter is for static pressure. With CMH, "#.00" gives two decimals
                        // and no leading zero (0.5 shows as ".50"). Any other unit uses "F0".
                        strReturn += string.Format("{0:#.00}", converter(temp));
                    }
                    else
                    {
                        strReturn += string.Format("{0:F0}", converter(temp));
                    }
                }
            }
            return EmptyReplacer(strReturn);
        }

        /// <summary>
        /// Reads the first OutdoorDVM row with the given outdoorID and maps its columns into a
        /// structHTMLData. If there is no row, the returned struct has all fields null.
        /// </summary>
        public static structHTMLData GetOutdoorChiller_Specification(string dbid)
        {
            string strQueryUp;
            DataSet targetResult = null;

            structHTMLData returnStruct = new structHTMLData();

            // The ID is bound as a parameter, @outdoorID, and is not concatenated into the SQL.
            strQueryUp = "Select * From OutdoorDVM Where outdoorID = @outdoorID;";

            // The command object is shared through Globals.DBHandler, so leftover parameters must
            // be cleared before this query's parameter is added.
            Globals.DBHandler.Command.Parameters.Clear();
            Globals.DBHandler.Command.Parameters.AddWithValue("@outdoorID", dbid);
            targetResult = Globals.DBHandler.GetDataSet(strQueryUp);
           
            // Only the first row is used, even if several rows match.
            if (targetResult != null && (targetResult.Tables[0].Rows.Count > 0))
            {
                // The class name comes from outdoorClass2BCD in the current language. Power and
                // the base-code names come from lookup helpers, not raw columns.
                returnStruct.modelClass = GetOutdoorName(targetResult.Tables[0].Rows[0]["outdoorClass2BCD"].ToString(), Resources.LocalStrings.LanguageCode);
                returnStruct.modelNM = targetResult.Tables[0].Rows[0]["modelNM"].ToString();
                returnStruct.powerSpec = GetPowerString(targetResult.Tables[0].Rows[0]["powerSpecID"].ToString());
                // The MCA type and breaker type are base codes, resolved to names within their
                // code groups. Both fall back to "-" when the code is empty or not found.
                returnStruct.mcaType = GetBaseCodeName("22", targetResult.Tables[0].Rows[0]["temperDivBCDCurrent"].ToString());
                returnStruct.mca = targetResult.Tables[0].Rows[0]["currentInput"].ToString();
                returnStruct.breakerType = GetBaseCodeName("34", targetResult.Tables[0].Rows[0]["circuitBreakerBCD"].ToString());
                returnStruct.circuitBreaker = targetResult.Tables[0].Rows[0]["circuitBreaker"].ToString();
                returnStruct.pumpIn = targetResult.Tables[0].Rows[0]["pumpInput"].ToString();
                returnStruct.pumpOut = targetResult.Tables[0].Rows[0]["pumpOutput"].ToString();
                // Wire and cable are stored as two columns each and are combined into one range
                // string.
                returnStruct.wire = GetRangeString(targetResult.Tables[0].Rows[0]["baseWire"].ToString(),
                                                    targetResult.Tables[0].Rows[0]["conditionWire"].ToString());
                returnStruct.cable = GetRangeString(targetResult.Tables[0].Rows[0]["minCable"].ToString(),
                                                    targetResult.Tables[0].Rows[0]["maxCable"].ToString());

                returnStruct.image = targetResult.Tables[0].Rows[0]["image"].ToString();
                returnStruct.stdCpctCool = EmptyReplacer(targetResult.Tables[0].Rows[0]["coolingCpct"].ToString());
                returnStruct.stdCpctHeat = EmptyReplacer(targetResult.Tables[0].Rows[0]["heatingCpct"].ToString());

                returnStruct.powerCool = EmptyReplacer(targetResult.Tables[0].Rows[0]["coolingPower"].ToString());
                returnStruct.powerHeat = EmptyReplacer(targetResult.Tables[0].Rows[0]["heatingPower"].ToString());
                returnStruct.currentCool = EmptyReplacer(targetResult.Tables[0].Rows[0]["coolingCurrent"].ToString());
                returnStruct.currentHeat = EmptyReplacer(targetResult.Tables[0].Rows[0]["heatingCurrent"].ToString());

                returnStruct.airFlow = EmptyReplacer(targetResult.Tables[0].Rows[0]["fanAirflow"].ToString());
                returnStruct.sound = EmptyReplacer(targetResult.Tables[0].Rows[0]["sound"].ToString());

                // The water pipe sizes are optional. When the lookup returns null, waterPipeMM and
                // waterPipeIN stay null, and IsEmptySpec treats them as empty.
                KeyValuePair<string, string>? ret = GetWaterPipeSizes(targetResult.Tables[0].Rows[0]["waterPipeID"].ToString());

                if (ret != null)
                {
                    returnStruct.waterPipeMM = ret.Value.Key;
                    returnStruct.waterPipeIN = ret.Value.Value;
                }

                returnStruct.weight = EmptyReplacer(targetResult.Tables[0].Rows[0]["netWeight"].ToString());
                // Built as "WxHxD" from the width, height and depth columns, the order
                // ConvertSizeUnit reads.
                returnStruct.size = String.Format("{0}x{1}x{2}",
                                                EmptyReplacer(targetResult.Tables[0].Rows[0]["netWidth"].ToString()),
                                                EmptyReplacer(targetResult.Tables[0].Rows[0]["netHeight"].ToString()),
                                                EmptyReplacer(targetResult.Tables[0].Rows[0]["netDepth"].ToString()));


                // The water temperature and flow limits are stored as min/max column pairs and are
                // combined with GetRangeString into one range string each.
                returnStruct.rangeWTCooling = GetRangeString(targetResult.Tables[0].Rows[0]["waterCoolingTempRangeMin"].ToString(),
                                                            targetResult.Tables[0].Rows[0]["waterCoolingTempRangeMax"].ToString());
                returnStruct.rangeWTCoolingBrine = GetRangeString(targetResult.Tables[0].Rows[0]["waterBrineTempRangeMin"].ToString(),
                                                            targetResult.Tables[0].Rows[0]["waterCoolingTempRangeMax"].ToString());
                returnStruct.rangeWTHeating = GetRangeString(targetResult.Tables[0].Rows[0]["waterHeatingTempRangeMin"].ToString(),
                                                            targetResult.Tables[0].Rows[0]["waterHeatingTempRangeMax"].ToString());
                returnStruct.WaterFlowRate = GetRangeString(targetResult.Tables[0].Rows[0]["waterFlowMin"].ToString(),
                                                            targetResult.Tables[0].Rows[0]["waterFlowMax"].ToString());
                // Copied raw. ReformDataUnit converts it to the display water volume later.
                returnStruct.minWaterStorage = targetResult.Tables[0].Rows[0]["waterStorageMin"].ToString();

                returnStruct.rangeCool = GetRangeString(targetResult.Tables[0].Rows[0]["coolingTemperRangeMin"].ToString(), targetResult.Tables[0].Rows[0]["coolingTemperRangeMax"].ToString());
                returnStruct.rangeHeat = GetRangeString(targetResult.Tables[0].Rows[0]["heatingTemperRangeMin"].ToString(), targetResult.Tables[0].Rows[0]["heatingTemperRangeMax"].ToString());
            }

            // The fields are still in database units at this point. Unit conversion is left to
            // ReformDataUnit.
            return returnStruct;
        }

        /// <summary>
        /// Returns the baseNM of the first code in group groupCD whose baseCD matches, or "-" when
        /// baseCD is empty or no code matches.
        /// </summary>
        public static string GetBaseCodeName(string groupCD, string baseCD)
        {
            // The group's code table is fetched before the empty check, so the fetch runs even
            // when the result ends up as "-".
            DataTable Codes = Globals.GetBaseCodes(groupCD);

            if (string.IsNullOrEmpty(baseCD)) { return "-"; }
            // baseCD is written into the DataTable.Select filter without quotes, so it is compared
            // as an expression value. For example, "5" gives the filter "baseCD = 5".
            var RowData = Codes.Select(string.Format("baseCD = {0}", baseCD));

            // If several codes match, the first one found by Select wins.
            if (RowData.Any())
            {
                DataRow tracRow = RowData.First();
                return tracRow["baseNM"].ToString();
            }
            return "-";
        }
        #endregion

        
    }
}
