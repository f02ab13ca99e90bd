/*
 * Fills a shared structHTMLData, passed by ref, with spec data for one unit, then substitutes
 * "@@name@@" tokens in an HTML template with its fields. GetOutdoorGeneralSpec reads the first
 * matching database row, from the CAC table for negative ids and from OutdoorDVM otherwise. For
 * combination modules it builds a "+"-joined list of the component units' refrigerant charges.
 * GetXMLGeneralSpec copies the project's design-condition temperatures from the project XML, and
 * GetCaculatedCapacity copies calculated capacities from the space layout, formatted to two
 * decimals or "-". HTMLReplacer reads those fields after ReformDataUnit, so the getters should run
 * before it.
 */
using DVMPro.Forms;
using System;
using System.Linq;
using System.Xml.Linq;

namespace DVMPro.Data
{
    partial class HtmlHandler
    {
        #region <일반 스펙 조회>

        //실외기 일반 스펙 가져오기
        #region public static void GetOutdoorGeneralSpec(string dbid, ref HtmlHandler.structHTMLData htmlData)
        /// <summary>
        /// 실외기 모델의 일반 스펙 정보 가져오기
        /// </summary>
        /// <param name="dbid">db테이블에 있는 id</param>
        /// <param name="htmlData">중개자</param>
        public static void GetOutdoorGeneralSpec(string dbid, ref HtmlHandler.structHTMLData htmlData)
        {
            // Holds the parsed id, and its sign picks the table. It stays 0 when dbid is not an
            // integer, and 0 also keeps the combination branch off.
            long tmp = 0;
            string query = "";

            // A null or empty id returns at once, so htmlData keeps whatever values it already
            // had.
            if (string.IsNullOrEmpty(dbid))
            {
                return;
            }

            // The command object is shared through Globals, so parameters left from an earlier
            // call are cleared before this text-only query runs.
            Globals.DBHandler.Command.Parameters.Clear();
            if (Int64.TryParse(dbid, out tmp))
            {
                // A negative id selects the CAC table, and zero or a positive id selects
                // OutdoorDVM. For example, "-12" queries cacID=-12 and "305" queries
                // outdoorID=305.
                if (tmp < 0)
                {
                    query = string.Format("Select * From CAC Where cacID={0}", dbid);
                }
                else
                {
                    query = string.Format("Select * From OutdoorDVM Where outdoorID={0}", dbid);
                }
            }

            // Both the null check and the row count guard the reads below. Only the first row of
            // the first table is used.
            System.Data.DataSet ds = Globals.DBHandler.GetDataSet(query);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                htmlData.circuitBreaker = EmptyReplacer(ds.Tables[0].Rows[0]["circuitBreaker"].ToString());
                // The raw refriTypeBCD code is handed to GetRefriTypeString, which produces the
                // displayed refrigerant text.
                htmlData.refriType = GetRefriTypeString(ds.Tables[0].Rows[0]["refriTypeBCD"].ToString());

                // tmp > 0 is tested first, so the moduleBCD column is read only for OutdoorDVM
                // rows, never for CAC rows. A module code of "01" takes the combination path, and
                // every other code uses the row's own refriCharging.
                if (tmp > 0 && ds.Tables[0].Rows[0]["moduleBCD"].ToString() == "01") //Combination module
                {
                    // Collects the distinct single-unit ids as a comma-separated list for the IN
                    // clause below.
                    string outdoorStr = string.Empty;
                    //Combination Table
                    System.Data.DataSet combTableDS = GetCombinationTableInfo(ds.Tables[0].Rows[0]["outdoorID"].ToString());
                    // Maps each single outdoor id to its total count across all combination rows.
                    System.Collections.Generic.Dictionary<string, int> singleOutdoorDic = new System.Collections.Generic.Dictionary<string, int>();

                    // When the combination lookup returns null, refriVol is not assigned here and
                    // keeps its previous value.
                    if (combTableDS != null)
                    {
                        int qty;
                        foreach (System.Data.DataRow row in combTableDS.Tables[0].Rows)
                        {
                            // The count is reset for each row so a failed conversion cannot reuse
                            // the previous row's count.
                            qty = 0;
                            string tmpOdID = row["singleOutdoorID"].ToString();
                            try
                            {
                                // An empty or non-numeric count makes Convert.ToInt32 throw, and
                                // the catch then counts the unit once.
                                qty = Convert.ToInt32(row["singleOutdoorCount"].ToString());
                            }
                            catch (Exception ex)
                            {
                                qty = 1;
                            }
                            //중복 OutdoorId 있는 경우....에러 발생!!!!!
                            try
                            {
                                // Add throws ArgumentException for a repeated id, and the catch
                                // adds the count to the existing entry instead. Rows (A,2) and
                                // (A,1) end as A:3.
                                singleOutdoorDic.Add(tmpOdID, qty); // 아이디, 수량
                            }
                            catch (ArgumentException ex)
                            {
                                //이미 아이디 존재함.
                                singleOutdoorDic[tmpOdID] += qty;
                            }
                        }

                        // The key order here does not matter for output, because the follow-up
                        // query sorts its own rows.
                        foreach (System.Collections.Generic.KeyValuePair<string, int> kv in singleOutdoorDic)
                        {
                            // A comma goes before every key except the first, so ids 10, 11 give
                            // "10,11".
                            if (!string.IsNullOrEmpty(outdoorStr))
                            {
                                outdoorStr += ",";
                            }

                            outdoorStr += kv.Key;
                        }

                        System.Data.DataSet combRefriDS = null;
                        // Ids are inserted without quotes, so they are compared as the numeric
                        // outdoorID values. The ORDER BY on outdoorClass2BCD fixes the
                        // left-to-right order of the "+" parts in refriVol.
                        query = string.Format(@"Select outdoorID,refriCharging From OutdoorDVM 
                                              Where outdoorID in ({0}) Order by outdoorClass2BCD;", outdoorStr);
                        try
                        {
                            combRefriDS = Globals.DBHandler.GetDataSet(query);
                        }
                        catch (Exception ex)
                        {
                            // If the query throws, refriVol becomes "-" and combRefriDS stays
                            // null, so the formatting block below is skipped.
                            htmlData.refriVol = "-";
                        }

                        if (combRefriDS != null)
                        {
                            // Builds one part per component unit type, joined with "+".
                            string refriNumStr = string.Empty;
                            foreach (System.Data.DataRow row in combRefriDS.Tables[0].Rows)
                            {
                                if (!string.IsNullOrEmpty(refriNumStr))
                                {
                                    refriNumStr += "+";
                                }

                                // The key must equal the id string taken from the combination
                                // table. Every id returned by the IN query came from that
                                // dictionary.
                                qty = singleOutdoorDic[row["outdoorID"].ToString()];
                                double volume = 0;
                                try
                                {
                                    volume = Convert.ToDouble(row["refriCharging"]);
                                }
                                catch (Exception ex)
                                {
                                    volume = 0;
                                }

                                // A count above 1 adds an "xN" suffix. For example, charges 5.5
                                // with count 2 and 4 with count 1 give "5.50x2+4.00", with the
                                // decimal sign following the current culture.
                                if (qty > 1)//갯수가 2개 이상이면
                                {
                                    refriNumStr += string.Format("{0:F2}x{1}", volume, qty);
                                }
                                else
                                {
                                    refriNumStr += string.Format("{0:F2}", volume);
                                }
                            }

                            htmlData.refriVol = refriNumStr;
                        }
                    }
                }
                else
                {
                    // Single modules and CAC units take the charge straight from their own row.
                    htmlData.refriVol = EmptyReplacer(ds.Tables[0].Rows[0]["refriCharging"].ToString());
                }

                //공통
                htmlData.rangeCool = GetRangeString(
                    EmptyReplacer(ds.Tables[0].Rows[0]["coolingTemperRangeMin"].ToString()),
                    EmptyReplacer(ds.Tables[0].Rows[0]["coolingTemperRangeMax"].ToString()));
                // Both ranges are built through GetRangeString from the min/max columns of the
                // first row, for every table and module type.
                htmlData.rangeHeat = GetRangeString(
                    EmptyReplacer(ds.Tables[0].Rows[0]["heatingTemperRangeMin"].ToString()),
                    EmptyReplacer(ds.Tables[0].Rows[0]["heatingTemperRangeMax"].ToString()));
            }
        }
        #endregion

        #region public static void GetXMLGeneralSpec(ref HtmlHandler.structHTMLData xHTML)
        /// <summary>
        /// 프로젝트의 설계 조건 가져오기
        /// </summary>
        /// <param name="xHTML">중개자</param>
        public static void GetXMLGeneralSpec(ref HtmlHandler.structHTMLData xHTML)
        {
            // Each Element call returns null when the element is absent, so the project XML must
            // contain information/designCondition/cooling and heating with their outdoor and
            // indoor children. Otherwise a NullReferenceException follows.
            XElement infoElement = XmlHandler.XDocProj.Root.Element(XmlHandler.DvmNameSpace + "information");

            XElement coolOutdoorElement = infoElement
                .Element(XmlHandler.DvmNameSpace + "designCondition")
                .Element(XmlHandler.DvmNameSpace + "cooling")
                .Element(XmlHandler.DvmNameSpace + "outdoor");

            XElement coolIndoorElement = infoElement
                .Element(XmlHandler.DvmNameSpace + "designCondition")
                .Element(XmlHandler.DvmNameSpace + "cooling")
                .Element(XmlHandler.DvmNameSpace + "indoor");

            // The cooling condition pairs the outdoor dry-bulb value with the indoor wet-bulb
            // value.
            xHTML.coolDBT = coolOutdoorElement.Element(XmlHandler.DvmNameSpace + "DBT").Value;
            // Both values are copied as raw element text, with no numeric formatting.
            xHTML.coolWBT = coolIndoorElement.Element(XmlHandler.DvmNameSpace + "WBT").Value;

            XElement heatOutdoorElement = infoElement
                .Element(XmlHandler.DvmNameSpace + "designCondition")
                .Element(XmlHandler.DvmNameSpace + "heating")
                .Element(XmlHandler.DvmNameSpace + "outdoor");

            XElement heatIndoorElement = infoElement
                .Element(XmlHandler.DvmNameSpace + "designCondition")
                .Element(XmlHandler.DvmNameSpace + "heating")
                .Element(XmlHandler.DvmNameSpace + "indoor");

            xHTML.heatDBTOut = heatOutdoorElement.Element(XmlHandler.DvmNameSpace + "DBT").Value;
            // The indoor heating WBT element is stored in heatDBTIn. HTMLReplacer later writes
            // that field into the @@heatWBT@@ token.
            xHTML.heatDBTIn = heatIndoorElement.Element(XmlHandler.DvmNameSpace + "WBT").Value;
        }
        #endregion

        #region public static void GetCaculatedCapacity(UnitType type, string id, ref HtmlHandler.structHTMLData xHTML)
        /// <summary>
        /// Sets calcCpctCool, calcSH and calcCpctHeat from the matching unit element in the space
        /// layout, or leaves "-" where no value applies.
        /// </summary>
        public static void GetCaculatedCapacity(UnitType type, string id, ref HtmlHandler.structHTMLData xHTML)
        {
            string unitClass = "";

            // The defaults are set before any early return, so every exit path leaves printable
            // values in all three fields.
            xHTML.calcCpctCool = "-";
            xHTML.calcSH = "-";
            xHTML.calcCpctHeat = "-";

            // Water-cooled outdoor units and an empty id keep the "-" defaults.
            if (type == UnitType.OutdoorDVM_WATER || string.IsNullOrEmpty(id))
            {
                return;
            }

            // CAC and FJM indoor units are looked up among indoor elements, and FJM outdoor units
            // among outdoor elements. Any other type, such as HYDRO_UNIT, returns with the
            // defaults.
            switch (type)
            {
                case UnitType.CAC:
                case UnitType.IndoorDVM_FJM:
                    unitClass = "indoor";
                    break;
                case UnitType.OutdoorDVM_FJM:
                    unitClass = "outdoor";
                    break;
                default:
                    return;
            }

            XNamespace ns = XmlHandler.DvmNameSpace;
            // Takes the first descendant whose id attribute equals id. An element of that name
            // without an id attribute would throw on .Value, and no match leaves the defaults.
            XElement unitElement = XmlHandler.GetElementOfSpaceLayout()
                .Descendants(ns + unitClass)
                .Where(unit => unit.Attribute("id").Value == id).FirstOrDefault();

            if (unitElement != null)
            {
                // A missing sctc or shtc attribute throws here. An empty attribute value is turned
                // into "-" below.
                xHTML.calcCpctCool = unitElement.Attribute("sctc").Value;
                // Outdoor units have no sensible-heat value, so calcSH stays "-" for them.
                if (type != UnitType.OutdoorDVM_FJM)
                {
                    xHTML.calcSH = unitElement.Attribute("scshc").Value;
                }
                xHTML.calcCpctHeat = unitElement.Attribute("shtc").Value;

                if (string.IsNullOrEmpty(xHTML.calcCpctCool))
                {
                    xHTML.calcCpctCool = "-";
                }
                else
                {
                    double tmp = 0;
                    // When parsing fails, tmp stays 0 and the field shows "0.00". A value like
                    // "12.3456" becomes "12.35".
                    double.TryParse(xHTML.calcCpctCool, out tmp);
                    xHTML.calcCpctCool = string.Format("{0:0.00}", tmp);
                }

                // This repeats the outdoor check so that calcSH is formatted only when it was
                // actually read.
                if (type != UnitType.OutdoorDVM_FJM)
                {
                    if (string.IsNullOrEmpty(xHTML.calcSH))
                    {
                        xHTML.calcSH = "-";
                    }
                    else
                    {
                        double tmp = 0;
                        double.TryParse(xHTML.calcSH, out tmp);
                        xHTML.calcSH = string.Format("{0:0.00}", tmp);
                    }
                }

                // The same empty-check and two-decimal formatting applies to the heating capacity.
                if (string.IsNullOrEmpty(xHTML.calcCpctHeat))
                {
                    xHTML.calcCpctHeat = "-";
                }
                else
                {
                    double tmp = 0;
                    double.TryParse(xHTML.calcCpctHeat, out tmp);
                    xHTML.calcCpctHeat = string.Format("{0:0.00}", tmp);
                }
            }
        }
        #endregion

        #endregion

        #region private static string HTMLReplacer(string rHtml, HtmlHandler.structHTMLData data, UnitType type)
        /// <summary>
        /// html 데이터 치환
        /// </summary>
        /// <param name="rHtml">치환할 html 원본</param>
        /// <param name="data">중개자</param>
        /// <param name="type">치환할 html 종류</param>
        /// <returns></returns>
        private static string HTMLReplacer(string rHtml, HtmlHandler.structHTMLData data, UnitType type)
        {
            // Works on a local copy of the template and returns the filled text. Tokens that the
            // chosen case does not list stay in the result unchanged.
            string resultHtml = rHtml;
            // Images are resolved in the Image folder beside the executable, as
            // "<StartupPath>\Image\<name>.jpg".
            string imgPath = System.Windows.Forms.Application.StartupPath + @"\Image";

            // ReformDataUnit runs before any replacement, so every token receives the reformed
            // values rather than the raw ones.
            ReformDataUnit(ref data);

            // Each unit type has its own token set matching its template. A type with no case,
            // such as one not listed here, only gets the four design-condition tokens below.
            switch (type)
            {
                // The outdoor FJM set includes circuit breaker, refrigerant volume and operating
                // ranges, but not sensible heat or ESP.
                case UnitType.OutdoorDVM_FJM:
                    resultHtml = resultHtml.Replace("@@modelClass@@", data.modelClass);
                    resultHtml = resultHtml.Replace("@@modelNM@@", data.modelNM);
                    resultHtml = resultHtml.Replace("@@powerSpec@@", data.powerSpec);
                    resultHtml = resultHtml.Replace("@@image@@", string.Format(@"{0}\{1}.jpg", imgPath, data.image));
                    resultHtml = resultHtml.Replace("@@stdCpctCool@@", data.stdCpctCool);
                    resultHtml = resultHtml.Replace("@@stdCpctHeat@@", data.stdCpctHeat);
                    resultHtml = resultHtml.Replace("@@calcCpctCool@@", data.calcCpctCool);
                    resultHtml = resultHtml.Replace("@@calcCpctHeat@@", data.calcCpctHeat);
                    resultHtml = resultHtml.Replace("@@powerCool@@", data.powerCool);
                    resultHtml = resultHtml.Replace("@@powerHeat@@", data.powerHeat);
                    resultHtml = resultHtml.Replace("@@currentCool@@", data.currentCool);
                    resultHtml = resultHtml.Replace("@@currentHeat@@", data.currentHeat);
                    resultHtml = resultHtml.Replace("@@airFlow@@", data.airFlow);
                    resultHtml = resultHtml.Replace("@@sound@@", data.sound);
                    resultHtml = resultHtml.Replace("@@liqPipe@@", data.liqPipe);
                    resultHtml = resultHtml.Replace("@@gasPipe@@", data.gasPipe);
                    resultHtml = resultHtml.Replace("@@highGasPipe@@", data.highGasPipe);
                    resultHtml = resultHtml.Replace("@@wire@@", data.wire);
                    resultHtml = resultHtml.Replace("@@cable@@", data.cable);
                    resultHtml = resultHtml.Replace("@@circuitBreaker@@", data.circuitBreaker);
                    resultHtml = resultHtml.Replace("@@refriType@@", data.refriType);
                    resultHtml = resultHtml.Replace("@@refriVol@@", data.refriVol);
                    resultHtml = resultHtml.Replace("@@weight@@", data.weight);
                    resultHtml = resultHtml.Replace("@@size@@", data.size);
                    resultHtml = resultHtml.Replace("@@rangeCool@@", data.rangeCool);
                    resultHtml = resultHtml.Replace("@@rangeHeat@@", data.rangeHeat);
                    break;
                // The indoor FJM set adds sensible heat, ESP and control, and it has no
                // refrigerant volume, breaker or ranges.
                case UnitType.IndoorDVM_FJM:
                    resultHtml = resultHtml.Replace("@@modelClass@@", data.modelClass);
                    resultHtml = resultHtml.Replace("@@modelNM@@", data.modelNM);
                    resultHtml = resultHtml.Replace("@@powerSpec@@", data.powerSpec);
                    resultHtml = resultHtml.Replace("@@image@@", string.Format(@"{0}\{1}.jpg", imgPath, data.image));
                    resultHtml = resultHtml.Replace("@@stdCpctCool@@", data.stdCpctCool);
                    resultHtml = resultHtml.Replace("@@coolingSH@@", data.coolingSH);
                    resultHtml = resultHtml.Replace("@@stdCpctHeat@@", data.stdCpctHeat);
                    resultHtml = resultHtml.Replace("@@calcCpctCool@@", data.calcCpctCool);
                    resultHtml = resultHtml.Replace("@@calcSH@@", data.calcSH);
                    resultHtml = resultHtml.Replace("@@calcCpctHeat@@", data.calcCpctHeat);
                    resultHtml = resultHtml.Replace("@@powerCool@@", data.powerCool);
                    resultHtml = resultHtml.Replace("@@powerHeat@@", data.powerHeat);
                    resultHtml = resultHtml.Replace("@@currentCool@@", data.currentCool);
                    resultHtml = resultHtml.Replace("@@currentHeat@@", data.currentHeat);
                    resultHtml = resultHtml.Replace("@@airFlow@@", data.airFlow);
                    resultHtml = resultHtml.Replace("@@esp@@", data.esp);
                    resultHtml = resultHtml.Replace("@@sound@@", data.sound);
                    resultHtml = resultHtml.Replace("@@liqPipe@@", data.liqPipe);
                    resultHtml = resultHtml.Replace("@@gasPipe@@", data.gasPipe);
                    // In this template the @@highGasPipe@@ token is filled with drainPipe, not
                    // highGasPipe.
                    resultHtml = resultHtml.Replace("@@highGasPipe@@", data.drainPipe);
                    resultHtml = resultHtml.Replace("@@wire@@", data.wire);
                    resultHtml = resultHtml.Replace("@@cable@@", data.cable);
                    resultHtml = resultHtml.Replace("@@refriType@@", data.refriType);
                    resultHtml = resultHtml.Replace("@@control@@", data.control);
                    resultHtml = resultHtml.Replace("@@weight@@", data.weight);
                    resultHtml = resultHtml.Replace("@@size@@", data.size);
                    break;

                // The hydro unit set has the indoor-style fields plus the HY-prefixed compressor
                // and heat-exchanger values.
                case UnitType.HYDRO_UNIT:
                    resultHtml = resultHtml.Replace("@@modelClass@@", data.modelClass);
                    resultHtml = resultHtml.Replace("@@modelNM@@", data.modelNM);
                    resultHtml = resultHtml.Replace("@@powerSpec@@", data.powerSpec);
                    resultHtml = resultHtml.Replace("@@image@@", string.Format(@"{0}\{1}.jpg", imgPath, data.image));
                    resultHtml = resultHtml.Replace("@@stdCpctCool@@", data.stdCpctCool);
                    resultHtml = resultHtml.Replace("@@coolingSH@@", data.coolingSH);
                    resultHtml = resultHtml.Replace("@@stdCpctHeat@@", data.stdCpctHeat);
                    resultHtml = resultHtml.Replace("@@calcCpctCool@@", data.calcCpctCool);
                    resultHtml = resultHtml.Replace("@@calcSH@@", data.calcSH);
                    resultHtml = resultHtml.Replace("@@calcCpctHeat@@", data.calcCpctHeat);
                    resultHtml = resultHtml.Replace("@@powerCool@@", data.powerCool);
                    resultHtml = resultHtml.Replace("@@powerHeat@@", data.powerHeat);
                    resultHtml = resultHtml.Replace("@@currentCool@@", data.currentCool);
                    resultHtml = resultHtml.Replace("@@currentHeat@@", data.currentHeat);
                    resultHtml = resultHtml.Replace("@@compType@@", data.HYCprsType);
                    resultHtml = resultHtml.Replace("@@compOutput@@", data.HYCprsOutput);
                    resultHtml = resultHtml.Replace("@@heatType@@", data.HYHeatType);
                    resultHtml = resultHtml.Replace("@@heatQty@@", data.HYHeatQty);
                    resultHtml = resultHtml.Replace("@@heatPipeSize@@", data.HYHeatPipeSize);
                    resultHtml = resultHtml.Replace("@@heatFlowRate@@", data.HYHeatFlowRate);
                    resultHtml = resultHtml.Replace("@@heatFlowSwitch@@", data.HYHeatFlowSwitch);
                    resultHtml = resultHtml.Replace("@@sound@@", data.sound);
                    resultHtml = resultHtml.Replace("@@liqPipe@@", data.liqPipe);
                    resultHtml = resultHtml.Replace("@@gasPipe@@", data.gasPipe);
                    // As in the indoor case, @@highGasPipe@@ receives drainPipe here.
                    resultHtml = resultHtml.Replace("@@highGasPipe@@", data.drainPipe);
                    resultHtml = resultHtml.Replace("@@wire@@", data.wire);
                    resultHtml = resultHtml.Replace("@@cable@@", data.cable);
                    resultHtml = resultHtml.Replace("@@refriType@@", data.refriType);
                    resultHtml = resultHtml.Replace("@@control@@", data.control);
                    resultHtml = resultHtml.Replace("@@weight@@", data.weight);
                    resultHtml = resultHtml.Replace("@@size@@", data.size);
                    break;

                // A CAC sheet shows both sides. OD tokens take the unprefixed fields, which come
                // from the outdoor row, and ID tokens take the ID-prefixed fields.
                case UnitType.CAC:
                    resultHtml = resultHtml.Replace("@@modelClass@@", data.modelClass);
                    resultHtml = resultHtml.Replace("@@outdoorNM@@", data.modelNM);
                    resultHtml = resultHtml.Replace("@@indoorNM@@", data.IDModelNM);
                    resultHtml = resultHtml.Replace("@@ODPowerSpec@@", data.powerSpec);
                    resultHtml = resultHtml.Replace("@@IDPowerSpec@@", data.IDPowerSpec);
                    resultHtml = resultHtml.Replace("@@ODImage@@", string.Format(@"{0}\{1}.jpg", imgPath, data.image));
                    resultHtml = resultHtml.Replace("@@IDImage@@", string.Format(@"{0}\{1}.jpg", imgPath, data.IDImage));
                    resultHtml = resultHtml.Replace("@@stdCpctCool@@", data.stdCpctCool);
                    resultHtml = resultHtml.Replace("@@coolingSH@@", data.coolingSH);
                    resultHtml = resultHtml.Replace("@@stdCpctHeat@@", data.stdCpctHeat);
                    resultHtml = resultHtml.Replace("@@calcCpctCool@@", data.calcCpctCool);
                    resultHtml = resultHtml.Replace("@@calcSH@@", data.calcSH);
                    resultHtml = resultHtml.Replace("@@calcCpctHeat@@", data.calcCpctHeat);
                    resultHtml = resultHtml.Replace("@@powerCool@@", data.powerCool);
                    resultHtml = resultHtml.Replace("@@powerHeat@@", data.powerHeat);
                    resultHtml = resultHtml.Replace("@@currentCool@@", data.currentCool);
                    resultHtml = resultHtml.Replace("@@currentHeat@@", data.currentHeat);
                    resultHtml = resultHtml.Replace("@@ODAirFlow@@", data.airFlow);
                    resultHtml = resultHtml.Replace("@@IDAirFlow@@", data.IDAirFlow);
                    resultHtml = resultHtml.Replace("@@ODESP@@", data.esp);
                    resultHtml = resultHtml.Replace("@@IDESP@@", data.IDESP);
                    resultHtml = resultHtml.Replace("@@ODSound@@", data.sound);
                    resultHtml = resultHtml.Replace("@@IDSound@@", data.IDSound);
                    resultHtml = resultHtml.Replace("@@liqPipe@@", data.liqPipe);
                    resultHtml = resultHtml.Replace("@@gasPipe@@", data.gasPipe);
                    // The outdoor drain token is filled from highGasPipe, and the indoor drain
                    // token from IDHighGasPipe.
                    resultHtml = resultHtml.Replace("@@ODDrain@@", data.highGasPipe);
                    resultHtml = resultHtml.Replace("@@IDDrain@@", data.IDHighGasPipe);
                    resultHtml = resultHtml.Replace("@@ODWire@@", data.wire);
                    resultHtml = resultHtml.Replace("@@IDWire@@", data.IDWire);
                    resultHtml = resultHtml.Replace("@@cable@@", data.cable);
                    resultHtml = resultHtml.Replace("@@refriType@@", data.refriType);
                    resultHtml = resultHtml.Replace("@@refriVol@@", data.refriVol);
                    resultHtml = resultHtml.Replace("@@ODWeight@@", data.weight);
                    resultHtml = resultHtml.Replace("@@IDWeight@@", data.IDWeight);
                    resultHtml = resultHtml.Replace("@@ODSize@@", data.size);
                    resultHtml = resultHtml.Replace("@@IDSize@@", data.IDSize);
                    break;

                // The water-cooled set matches the outdoor FJM set plus condenser type, pipe size
                // and water flow rate.
                case UnitType.OutdoorDVM_WATER:
                    resultHtml = resultHtml.Replace("@@modelClass@@", data.modelClass);
                    resultHtml = resultHtml.Replace("@@modelNM@@", data.modelNM);
                    resultHtml = resultHtml.Replace("@@powerSpec@@", data.powerSpec);
                    resultHtml = resultHtml.Replace("@@image@@", string.Format(@"{0}\{1}.jpg", imgPath, data.image));
                    resultHtml = resultHtml.Replace("@@stdCpctCool@@", data.stdCpctCool);
                    resultHtml = resultHtml.Replace("@@stdCpctHeat@@", data.stdCpctHeat);
                    resultHtml = resultHtml.Replace("@@calcCpctCool@@", data.calcCpctCool);
                    resultHtml = resultHtml.Replace("@@calcCpctHeat@@", data.calcCpctHeat);
                    resultHtml = resultHtml.Replace("@@powerCool@@", data.powerCool);
                    resultHtml = resultHtml.Replace("@@powerHeat@@", data.powerHeat);
                    resultHtml = resultHtml.Replace("@@currentCool@@", data.currentCool);
                    resultHtml = resultHtml.Replace("@@currentHeat@@", data.currentHeat);
                    resultHtml = resultHtml.Replace("@@condType@@", data.CondType);
                    resultHtml = resultHtml.Replace("@@pipeSize@@", data.PipeSize);
                    resultHtml = resultHtml.Replace("@@waterFlowRate@@", data.WaterFlowRate);
                    resultHtml = resultHtml.Replace("@@sound@@", data.sound);
                    resultHtml = resultHtml.Replace("@@liqPipe@@", data.liqPipe);
                    resultHtml = resultHtml.Replace("@@gasPipe@@", data.gasPipe);
                    resultHtml = resultHtml.Replace("@@highGasPipe@@", data.highGasPipe);
                    resultHtml = resultHtml.Replace("@@wire@@", data.wire);
                    resultHtml = resultHtml.Replace("@@cable@@", data.cable);
                    resultHtml = resultHtml.Replace("@@circuitBreaker@@", data.circuitBreaker);
                    resultHtml = resultHtml.Replace("@@refriType@@", data.refriType);
                    resultHtml = resultHtml.Replace("@@refriVol@@", data.refriVol);
                    resultHtml = resultHtml.Replace("@@weight@@", data.weight);
                    resultHtml = resultHtml.Replace("@@size@@", data.size);
                    resultHtml = resultHtml.Replace("@@rangeCool@@", data.rangeCool);
                    resultHtml = resultHtml.Replace("@@rangeHeat@@", data.rangeHeat);
                    break;
            }

            // These four design-condition tokens are replaced for every unit type after the
            // per-type replacements.
            resultHtml = resultHtml.Replace("@@coolDBT@@", data.coolDBT);
            resultHtml = resultHtml.Replace("@@coolWBT@@", data.coolWBT);
            resultHtml = resultHtml.Replace("@@heatDBT@@", data.heatDBTOut);
            // @@heatWBT@@ takes heatDBTIn, the value GetXMLGeneralSpec read from the indoor
            // heating WBT element.
            resultHtml = resultHtml.Replace("@@heatWBT@@", data.heatDBTIn);

            return resultHtml;
        }
        #endregion

    }

}
