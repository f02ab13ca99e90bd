/*
 * Reads unit records from the database through the single command object held by Globals.DBHandler
 * and turns them into display strings and structHTMLData values for a preview of a selected unit.
 * GetUnitType decides which kind of unit an id refers to. The three Get..._Specification methods
 * each read one row and fill a structHTMLData through small helpers that translate codes into
 * names in the current language. Each lookup clears that shared command's parameters, adds its own
 * through AddParameter, then runs GetDataSet, so parameters from an earlier query do not carry
 * into the next one. Missing values mostly come back as "-".
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;


using DVMPro.Resources;

namespace DVMPro.Data
{
    partial class HtmlHandler
    {
        #region About Auto Select Preview HTML
        /// <summary>
        /// Classifies a unit id by reading its class code, with bOutdoor choosing between the
        /// OutdoorDVM and IndoorDVM tables. An id that is not an integer gives UNKNOWN without a
        /// query. A negative id gives CAC in either branch, also without a query. An exception
        /// during the query or a missing row gives UNKNOWN as well, so a database error shows up as
        /// UNKNOWN rather than being thrown from the lookup.
        /// </summary>
        public static UnitType GetUnitType(string dbid, bool bOutdoor)
        //true면 실외기, false면 실내기
        {
            // Used only for the parse check and the sign test; the query binds the original dbid
            // string, not this integer.
            int intDBID = 0;

            //dbid가 int값이 아니면 (dbid가 없으면) - UNKNOWN
            if (int.TryParse(dbid, out intDBID) == false)
            { return UnitType.UNKNOWN; }

            //지정된 db tables
            string sqlText = string.Empty;
            DataSet ds;

            if (bOutdoor == true)
            //조회하는 유닛이 실외기일 때
            {
                // Negative ids are taken as CAC units and are never looked up in OutdoorDVM.
                if (intDBID < 0)
                {//CAC인 경우
                    return UnitType.CAC;
                }

                // The id is bound as a parameter rather than concatenated into the SQL text.
                sqlText = "Select outdoorClass2BCD From OutdoorDVM Where outdoorID = @outdoorID;";

                // Reset here so that an exception inside the try leaves ds null and control falls
                // through to UNKNOWN.
                ds = null;
                try
                {
                    // Clearing comes first because the command is shared, and parameters left by
                    // another lookup would otherwise still be attached.
                    Globals.DBHandler.Command.Parameters.Clear();
                    AddParameter("@outdoorID", dbid);
                    ds = Globals.DBHandler.GetDataSet(sqlText);
                }
                catch (Exception)
                {
                }

                // Only the first row is read, and an id with no row in OutdoorDVM ends in UNKNOWN.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    //실외기코드의 앞 2자리로 실외기 구분자를 알아냄
                    string groupBCD = string.Empty;
                    string tmpBCD = ds.Tables[0].Rows[0]["outdoorClass2BCD"].ToString();
                    if (string.IsNullOrEmpty(tmpBCD) == false)
                    {
                        // The group is the first two characters of the code. An empty or null code
                        // leaves groupBCD empty, which matches neither test below, so it ends in
                        // OutdoorDVM_FJM.
                        groupBCD = tmpBCD.Substring(0, 2);
                    }

                    // The group test runs first, so a code starting with 06 returns CHILLER before
                    // the full-code comparison is reached. The water check compares the whole
                    // code, so 0104 matches but 01040 does not. Everything else falls to
                    // OutdoorDVM_FJM.
                    if (groupBCD == "06")
                    { return UnitType.CHILLER; }
                    else if (tmpBCD == "0104" || tmpBCD == "0114")
                    { return UnitType.OutdoorDVM_WATER; }
                    else
                    { return UnitType.OutdoorDVM_FJM; }
                }
                else
                { return UnitType.UNKNOWN; }
            }
            else
            //(실외기가 아니면)실내기
            {
                // Same negative-id rule as the outdoor branch: CAC, with no IndoorDVM query.
                if (intDBID < 0)
                {//CAC인 경우
                    return UnitType.CAC;
                }

                //지정된 db tables
                sqlText = "Select indoorClass2BCD From IndoorDVM Where indoorID=@indoorID;";

                // As in the outdoor branch, a caught exception leaves ds null and leads to
                // UNKNOWN.
                ds = null;
                try
                {
                    Globals.DBHandler.Command.Parameters.Clear();
                    AddParameter("@indoorID", dbid);
                    ds = Globals.DBHandler.GetDataSet(sqlText);
                }
                catch (Exception)
                {
                }

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    //실내기코드의 앞 2자리로 실내기 구분자를 알아냄
                    string tmpBCD = ds.Tables[0].Rows[0]["indoorClass2BCD"].ToString();
                    // A code shorter than two characters, including an empty one, is compared
                    // whole, so "4" stays "4" and does not match "04".
                    string tmpGroupBCD = (tmpBCD.Length >= 2) ? tmpBCD.Substring(0, 2) : tmpBCD;

                    // Group 04 marks a hydro unit; any other group, an empty one included, is
                    // treated as IndoorDVM_FJM.
                    if (tmpGroupBCD == "04")
                    { return UnitType.HYDRO_UNIT; }
                    else
                    { return UnitType.IndoorDVM_FJM; }
                }
                else
                { return UnitType.UNKNOWN; }
            }
        }

        /// <summary>
        /// Creates a parameter on the shared Globals.DBHandler command and appends it. It never
        /// clears, so callers must call Parameters.Clear before their first AddParameter. Values
        /// are passed as given, so a dbid stays a string.
        /// </summary>
        private static void AddParameter(string name, object value)
        {
            var parameter = Globals.DBHandler.Command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            Globals.DBHandler.Command.Parameters.Add(parameter);
        }

        /// <summary>
        /// Returns the localized name for baseCD in code group 1501 and the given language, or "-"
        /// when no row matches. There is no try block here, so anything GetDataSet throws reaches
        /// the caller.
        /// </summary>
        private static string GetOutdoorName(string baseCD, string langBCD)
        {
            Globals.DBHandler.Command.Parameters.Clear();
            string sqlText =
             "Select name From BaseCodeNaming Where groupCD='1501' And baseCD=@baseCD And langBCD=@langBCD;";
            AddParameter("@baseCD", baseCD);
            AddParameter("@langBCD", langBCD);

            DataSet ds = Globals.DBHandler.GetDataSet(sqlText);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["name"].ToString();
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Returns the IndoorType name for a class code, limited to indoorTypeID 1 and the given
        /// language. It takes the first row if several match and returns "-" if none do.
        /// </summary>
        private static string GetIndoorName(string indoorClass2BCD, string langBCD)
        {
            Globals.DBHandler.Command.Parameters.Clear();
            string sqlText =
              "Select name From IndoorType Where indoorClass2BCD=@indoorClass2BCD And indoorTypeID=1 And langBCD=@langBCD;";
            AddParameter("@indoorClass2BCD", indoorClass2BCD);
            AddParameter("@langBCD", langBCD);

            DataSet ds = Globals.DBHandler.GetDataSet(sqlText);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["name"].ToString();
            }
            else
            {
                return "-";
            }
        }

        /// <summary>
        /// Joins a minimum and a maximum into one display value, and null counts the same as empty.
        /// Both missing gives "-". One missing gives the other alone, e.g. min "" and max "20"
        /// gives "20". Both present gives "min ~ max", e.g. "5 ~ 20".
        /// </summary>
        private static string GetRangeString(string min, string max)
        {
            bool minEmpty = string.IsNullOrEmpty(min);
            bool maxEmpty = string.IsNullOrEmpty(max);

            if (minEmpty && maxEmpty)
            {//둘 다 입력되지 않은 경우
                return "-";
            }
            else if (minEmpty)
            {//min값이 없는 경우
                return max;
            }
            else if (maxEmpty)
            {//max값이 없는 경우
                return min;
            }
            else
            {//모두 입력된 경우
                return string.Format("{0} ~ {1}", min, max);
            }
        }

        /// <summary>
        /// Returns the OutdoorCombi rows whose mixOutdoorID equals dbid, as the raw DataSet from
        /// GetDataSet.
        /// </summary>
        private static DataSet GetCombinationTableInfo(string dbid)
        {
            string tmpSQL;
            // This empty DataSet is replaced by the query result below, so a null from GetDataSet
            // is returned as null.
            DataSet ds = new DataSet();

            tmpSQL = "Select * From OutdoorCombi Where mixOutdoorID = @mixOutdoorID;";
            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@mixOutdoorID", dbid);
            ds = Globals.DBHandler.GetDataSet(tmpSQL);

            return ds;
        }

        /// <summary>
        /// True only for the exact code "01"; null, "1" and " 01" all give false.
        /// </summary>
        private static bool IsModule(string moduleBCD)
        {
            if (moduleBCD == "01")
            { return true; }

            return false;
        }

        /// <summary>
        /// Same missing-value rules as GetRangeString, but both values are joined with " / ", e.g.
        /// min "40" and max "45" gives "40 / 45".
        /// </summary>
        private static string GetSoundString(string min, string max)
        {
            string retString;

            if (string.IsNullOrEmpty(min) && string.IsNullOrEmpty(max))
            { retString = "-"; }
            else if (string.IsNullOrEmpty(min))
            { retString = max; }
            else if (string.IsNullOrEmpty(max))
            { retString = min; }
            else
            { retString = string.Format("{0} / {1}", min, max); }

            return retString;
        }

        /// <summary>
        /// Maps a pipe id to its caliberMM text from PipeCaliber. An empty id returns "-" without a
        /// query, and so does an id with no row.
        /// </summary>
        private static string GetPipeSizeString(string pipeID)
        {
            if (string.IsNullOrEmpty(pipeID))
            { return "-"; }

            string tmpSQL = "Select caliberMM From PipeCaliber Where pipeID=@pipeID;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@pipeID", pipeID);
            DataSet ds = Globals.DBHandler.GetDataSet(tmpSQL);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["caliberMM"].ToString();
            }
            else
            { return "-"; }
        }

        /// <summary>
        /// Returns the millimetre size as Key and the inch size as Value for a water pipe id. An
        /// empty id or a null DataSet returns null. An id with no matching row returns a pair of
        /// two empty strings, so callers must handle both shapes.
        /// </summary>
        private static KeyValuePair<string, string>? GetWaterPipeSizes(string waterPipeID)
        {
            if (string.IsNullOrEmpty(waterPipeID))
            { return null; }

            string tmpSQL =
                "Select caliberMM, caliberInch From PipeCaliberWater Where waterPipeID=@waterPipeID;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@waterPipeID", waterPipeID);
            DataSet ds = Globals.DBHandler.GetDataSet(tmpSQL);

            string mmValue = string.Empty;
            string inchValue = string.Empty;

            if (ds != null)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    mmValue = ds.Tables[0].Rows[0]["caliberMM"].ToString();
                    inchValue = ds.Tables[0].Rows[0]["caliberInch"].ToString();
                }
            }
            else
            { return null; }

            return new KeyValuePair<string, string>(mmValue, inchValue);
        }

        /// <summary>
        /// Looks up the name in code group 20 for the current LocalStrings.LanguageCode; an empty
        /// code or a missing row gives "-".
        /// </summary>
        private static string GetDrainPipeSizeString(string baseCD)
        {
            if (string.IsNullOrEmpty(baseCD))
            { return "-"; }

            string tmpSQL =
                "Select name From BaseCodeNaming Where groupCD='20' And baseCD=@baseCD "
                + "And langBCD=@langBCD;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@baseCD", baseCD);
            AddParameter("@langBCD", LocalStrings.LanguageCode);
            DataSet ds = Globals.DBHandler.GetDataSet(tmpSQL);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["name"].ToString();
            }
            else
            { return "-"; }
        }

        /// <summary>
        /// Same lookup as GetDrainPipeSizeString but in code group 12; the verbatim string only
        /// spreads the SQL over two lines.
        /// </summary>
        private static string GetRefriTypeString(string baseCD)
        {
            if (string.IsNullOrEmpty(baseCD))
            { return "-"; }

            string tmpSQL =
                @"Select name From BaseCodeNaming Where groupCD='12' And baseCD=@baseCD 
                                  And langBCD=@langBCD;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@baseCD", baseCD);
            AddParameter("@langBCD", LocalStrings.LanguageCode);
            DataSet ds = Globals.DBHandler.GetDataSet(tmpSQL);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return ds.Tables[0].Rows[0]["name"].ToString();
            }
            else
            { return "-"; }
        }

        /// <summary>
        /// Builds a power description "phase,wire,powerSupply,frequency" for a PowerSpec id, with
        /// the frequency code joined to BaseCodeNaming group 04 so its localized name appears
        /// instead of the code. Unlike most helpers, an empty id, a null DataSet or a missing row
        /// returns an empty string rather than "-".
        /// </summary>
        public static string GetPowerString(string powerSpecID)
        {
            if (string.IsNullOrEmpty(powerSpecID))
            { return string.Empty; }

            string tmpSQL = string.Empty;
            DataSet ds = null;

            // The inner join drops the PowerSpec row when its freqBCD has no name in the current
            // language, so such ids also end with an empty string.
            tmpSQL =
                "Select a.phase As phase,a.wire As wire,a.powerSupply As powerSupply,b.name As freqBCD From PowerSpec a\r\n" +
                "                                  Inner Join BaseCodeNaming b On a.freqBCD = b.baseCD\r\n" +
                "                                  Where a.powerSpecID=@powerSpecID And b.groupCD='04' And b.langBCD=@langBCD;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@powerSpecID", powerSpecID);
            AddParameter("@langBCD", LocalStrings.LanguageCode);
            ds = Globals.DBHandler.GetDataSet(tmpSQL);

            if (ds == null || ds.Tables[0].Rows.Count == 0)
            { return string.Empty; }

            // Fields are joined with commas and no spaces, and a DBNull field prints as empty. For
            // example, phase 1, wire 2, supply 220 and frequency name 50Hz give "1,2,220,50Hz".
            return string.Format("{0},{1},{2},{3}",
                                 ds.Tables[0].Rows[0]["phase"],
                                 ds.Tables[0].Rows[0]["wire"],
                                 ds.Tables[0].Rows[0]["powerSupply"],
                                 ds.Tables[0].Rows[0]["freqBCD"]);
        }

        /// <summary>
        /// Returns the localized name of a control method code from group 06. There is no early
        /// return for an empty code, so the query still runs, and a missing row gives "-".
        /// </summary>
        public static string GetControlString(string ctrlMethodBCD)
        {
            string tmpSQL = "";
            DataSet ds = null;

            tmpSQL =
                @"Select name From BaseCodeNaming Where groupCD='06' And baseCD=@baseCD 
                                  And langBCD=@langBCD;";

            Globals.DBHandler.Command.Parameters.Clear();
            AddParameter("@baseCD", ctrlMethodBCD);
            AddParameter("@langBCD", LocalStrings.LanguageCode);
            ds = Globals.DBHandler.GetDataSet(tmpSQL);

            // EmptyReplacer also turns a row whose name is empty into "-".
            if (ds == null || ds.Tables[0].Rows.Count == 0)
            { return "-"; }
            else
            { return EmptyReplacer(ds.Tables[0].Rows[0]["name"].ToString()); }
        }

        /// <summary>
        /// Builds the text for the compressors of one hydro unit and records their counts in
        /// compDic. Each Compressor row whose cprsID equals either id adds "form type" to the
        /// returned text, joined by " + ". It also sets compDic at its output, formatted to two
        /// decimals, to the count for the id it matched. Returns "-" when both ids are empty or the
        /// compressor table cannot be loaded.
        /// </summary>
        public static string MakeHydroCompStringMap(string cprs1ID, int cprs1Count,
                                                    string cprs2ID, int cprs2Count,
                                                    ref Dictionary<string, int> compDic)
        {
            //cprs1Count, cprs2Count는 2대를 사용하는 경우-(2)값이 들어옴.
            if (string.IsNullOrEmpty(cprs1ID) && string.IsNullOrEmpty(cprs2ID))
            { return "-"; }

            // The whole Compressor table is loaded and filtered in memory rather than queried by
            // id.
            DataSet dsComp = LoadCompressorInfo();
            if (dsComp == null)
            { return "-"; }

            // Rows keep the table's order, not cprs1/cprs2 order, and that order sets both the
            // order of the text and the insertion order of compDic.
            var enumerableComp = dsComp.Tables[0].AsEnumerable().Where(
                comp => ((Convert.ToString(comp.Field<object>("cprsID").ToString()) == cprs1ID)
                         || (Convert.ToString(comp.Field<object>("cprsID").ToString()) == cprs2ID)));

            //compDic(key:"output", value:"count")형태로 만듬.
            //result string - 1행에 표시할 압축기 리스트, result map에는 용량별 압축기 대수를 표시. Compressor for HYDRO
            string resultString = "";
            foreach (DataRow tmpRow in enumerableComp)
            {
                // The separator goes in before every entry but the first, so two matches give "A B
                // + C D".
                if (string.IsNullOrEmpty(resultString) == false)
                    resultString += " + ";

                //DataRow에서 cprsType, cprsForm, output의 값을 읽어옴.
                string tmpCprsID = tmpRow.Field<object>("cprsID").ToString();
                // A null cprsForm or cprsType prints as empty, so the pair can start or end with
                // the space from the format below.
                string tmpCprsForm = (tmpRow.IsNull("cprsForm")) ? "" :
                                      tmpRow.Field<object>("cprsForm").ToString();
                string tmpCprsType = (tmpRow.IsNull("cprsType")) ? "" :
                                      tmpRow.Field<object>("cprsType").ToString();
                resultString += string.Format("{0} {1}", tmpCprsForm, tmpCprsType);
                // A null output counts as 0.00. Other values are parsed to double and reformatted
                // with two decimals, so 5.5 and 5.50 both become the key "5.50".
                string tmpOutput = (tmpRow.IsNull("output")) ? "0.00" :
                                   tmpRow.Field<object>("output").ToString();
                double tmpDoubleOutput = Convert.ToDouble(tmpOutput);
                tmpOutput = string.Format("{0:0.00}", tmpDoubleOutput);
                //IndoorDVM DB의 XXXCprs1Count를 사용하여, count값을 Dictionary에 Set.
                //Kcal이 중복되는 Compressor가 있으므로, count값을 add하는 것이 아니고,
                //해당 Key에 update하는 방식을 사용해야 중복체크가 발생하지 않으며,
                //동일한 Compressor가 중복체크되는 문제가 발생하지 않음.
                if (tmpCprsID == cprs1ID)
                {
                    // The indexer sets rather than adds, so an existing key is overwritten. If
                    // both compressors share an output, the later row's count wins instead of the
                    // two counts being summed. When cprs1ID equals cprs2ID, the match is taken as
                    // cprs1 and gets cprs1Count.
                    try { compDic[tmpOutput] = cprs1Count; }
                    catch (ArgumentException) { }
                }
                else
                {
                    // A matched row whose id is not cprs1ID must equal cprs2ID, so it takes
                    // cprs2Count.
                    try { compDic[tmpOutput] = cprs2Count; }
                    catch (ArgumentException) { }
                }
            }

            // With no matching rows the text stays empty, and EmptyReplacer turns it into "-".
            return EmptyReplacer(resultString);
        }

        /// <summary>
        /// Reads the whole Compressor table. Any exception during the query gives null, which
        /// MakeHydroCompStringMap turns into "-".
        /// </summary>
        private static DataSet LoadCompressorInfo()
        {
            string sqlText = "Select * From Compressor;";
            DataSet ds = null;

            try
            {
                Globals.DBHandler.Command.Parameters.Clear();
                ds = Globals.DBHandler.GetDataSet(sqlText);
            }
            catch (Exception)
            { return null; }

            return ds;
        }

        /// <summary>
        /// Shared fallback for display values: null or empty gives "-", and anything else is
        /// returned unchanged, so this method's result is never empty.
        /// </summary>
        public static string EmptyReplacer(string strTarget)
        {
            string retString = "-";

            if (string.IsNullOrEmpty(strTarget))
                return retString;
            else
                return strTarget;
        }
        #endregion

        /// <summary>
        /// Reads one IndoorDVM row by id and fills a structHTMLData with display strings for an FJM
        /// indoor unit. When the DataSet is null or has no row, the struct comes back freshly
        /// constructed, with none of its fields set here. Each helper that queries runs on the
        /// shared command, so these calls run one after another and each clears the parameters left
        /// by the one before.
        /// </summary>
        public static structHTMLData GetIndoorDVM_FJM_Specification(string dbid)
        {
            string tmpMakeSQL;
            DataSet tmpDs;
            structHTMLData retValue;

            // The extra braces below only scope the block and add no condition.
            retValue = new structHTMLData();
            {
                tmpMakeSQL = "Select * From IndoorDVM Where indoorID=@indoorID;";

                //query문 실행
                Globals.DBHandler.Command.Parameters.Clear();
                AddParameter("@indoorID", dbid);
                tmpDs = Globals.DBHandler.GetDataSet(tmpMakeSQL);

                // A null result and an empty result both leave the default struct.
                if (tmpDs != null)
                {
                    if (tmpDs.Tables[0].Rows.Count > 0)
                    {
                        // modelNM and image are copied raw, so an empty value stays empty, unlike
                        // the fields passed through EmptyReplacer.
                        retValue.modelNM = tmpDs.Tables[0].Rows[0]["modelNM"].ToString();
                        // The class name is looked up in the current LocalStrings.LanguageCode.
                        retValue.modelClass =
                            GetIndoorName(tmpDs.Tables[0].Rows[0]["indoorClass2BCD"].ToString(),
                                          LocalStrings.LanguageCode);

                        // An empty powerSpecID gives an empty powerSpec, since GetPowerString
                        // returns "" rather than "-".
                        retValue.powerSpec =
                            GetPowerString(tmpDs.Tables[0].Rows[0]["powerSpecID"].ToString());
                        retValue.image = tmpDs.Tables[0].Rows[0]["image"].ToString();
                        retValue.stdCpctCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCpct"].ToString());
                        retValue.coolingSH =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingSHCpct"].ToString());
                        retValue.stdCpctHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCpct"].ToString());
                        retValue.powerCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingPower"].ToString());
                        retValue.powerHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingPower"].ToString());
                        retValue.currentCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCurrent"].ToString());
                        retValue.currentHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCurrent"].ToString());
                        // Each fan step is replaced on its own, so high 12, an empty mid and low 8
                        // give "12/-/8", with no spaces around the slashes.
                        retValue.airFlow = string.Format("{0}/{1}/{2}",
                                                         EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowHigh"].ToString()),
                                                         EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowMid"].ToString()),
                                                         EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowLow"].ToString()));
                        retValue.esp = EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanStdESP"].ToString());
                        // Sound uses GetSoundString, so both levels appear as "min / max".
                        retValue.sound = GetSoundString(tmpDs.Tables[0].Rows[0]["minSound"].ToString(),
                                                        tmpDs.Tables[0].Rows[0]["maxSound"].ToString());
                        retValue.liqPipe =
                            GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipeID"].ToString());
                        retValue.gasPipe =
                            GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipeID"].ToString());
                        retValue.drainPipe =
                            GetDrainPipeSizeString(tmpDs.Tables[0].Rows[0]["drainPipeBCD"].ToString());
                        // baseWire and maxWire form a "base ~ max" range through GetRangeString.
                        retValue.wire = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["baseWire"].ToString(),
                            tmpDs.Tables[0].Rows[0]["maxWire"].ToString());
                        retValue.cable = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["minCable"].ToString(),
                            tmpDs.Tables[0].Rows[0]["maxCable"].ToString());
                        retValue.refriType =
                            GetRefriTypeString(tmpDs.Tables[0].Rows[0]["refriTypeBCD"].ToString());
                        retValue.control =
                            GetControlString(tmpDs.Tables[0].Rows[0]["ctrlMethodBCD"].ToString());
                        retValue.weight =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["netWeight"].ToString());

                        {
                            // Each dimension has already passed through EmptyReplacer, so a
                            // missing one shows as "-". For example, width 900, an empty height
                            // and depth 600 give "900x-x600".
                            string net_width =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netWidth"].ToString());
                            string net_height =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netHeight"].ToString());
                            string net_depth =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netDepth"].ToString());

                            if (string.IsNullOrEmpty(net_width)
                                && string.IsNullOrEmpty(net_height)
                                && string.IsNullOrEmpty(net_depth))
                            { retValue.size = "-"; }
                            else
                            {
                                retValue.size = string.Format("{0}x{1}x{2}",
                                                              net_width, net_height, net_depth);
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Same lookup and field mapping as GetIndoorDVM_FJM_Specification, except that air flow
        /// and ESP are not filled and the compressor and heating fields are added.
        /// </summary>
        public static structHTMLData GetHydro_Specification(string dbid)
        {
            string tmpMakeSQL;
            DataSet tmpDs;
            structHTMLData retValue;

            retValue = new structHTMLData();
            {
                tmpMakeSQL = "Select * From IndoorDVM Where indoorID=@indoorID;";

                //query문 실행
                Globals.DBHandler.Command.Parameters.Clear();
                AddParameter("@indoorID", dbid);
                tmpDs = Globals.DBHandler.GetDataSet(tmpMakeSQL);

                if (tmpDs != null)
                {
                    if (tmpDs.Tables[0].Rows.Count > 0)
                    {
                        retValue.modelNM = tmpDs.Tables[0].Rows[0]["modelNM"].ToString();
                        retValue.modelClass =
                            GetIndoorName(tmpDs.Tables[0].Rows[0]["indoorClass2BCD"].ToString(),
                                          LocalStrings.LanguageCode);

                        retValue.powerSpec =
                            GetPowerString(tmpDs.Tables[0].Rows[0]["powerSpecID"].ToString());
                        retValue.image = tmpDs.Tables[0].Rows[0]["image"].ToString();
                        retValue.stdCpctCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCpct"].ToString());
                        retValue.coolingSH =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingSHCpct"].ToString());
                        retValue.stdCpctHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCpct"].ToString());
                        retValue.powerCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingPower"].ToString());
                        retValue.powerHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingPower"].ToString());
                        retValue.currentCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCurrent"].ToString());
                        retValue.currentHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCurrent"].ToString());
                        {
                            // A DBNull id becomes the empty string so that MakeHydroCompStringMap
                            // can test it with IsNullOrEmpty.
                            string cprs1ID =
                                (tmpDs.Tables[0].Rows[0]["cprs1ID"] == System.DBNull.Value) ? "" :
                                tmpDs.Tables[0].Rows[0]["cprs1ID"].ToString();
                            int cprs1Count = 0;
                            string cprs2ID =
                                (tmpDs.Tables[0].Rows[0]["cprs2ID"] == System.DBNull.Value) ? "" :
                                tmpDs.Tables[0].Rows[0]["cprs2ID"].ToString();
                            int cprs2Count = 0;
                            Dictionary<string, int> compDic = new Dictionary<string, int>();

                            // Both counts are parsed in one try, so if either fails, for example
                            // an empty cprs2Count, both are reset to 0.
                            try
                            {
                                cprs1Count = Convert.ToInt32(
                                    tmpDs.Tables[0].Rows[0]["cprs1Count"].ToString());
                                cprs2Count = Convert.ToInt32(
                                    tmpDs.Tables[0].Rows[0]["cprs2Count"].ToString());
                            }
                            catch (Exception)
                            {
                                cprs1Count = 0;
                                cprs2Count = 0;
                            }

                            // compDic is filled by this call and read straight after to build the
                            // output text.
                            retValue.HYCprsType = MakeHydroCompStringMap(cprs1ID, cprs1Count,
                                                                         cprs2ID, cprs2Count,
                                                                         ref compDic);

                            string tmpString = "";
                            // Each entry stands for one distinct two-decimal output value.
                            foreach (KeyValuePair<string, int> tmpPair in compDic)
                            {
                                if (string.IsNullOrEmpty(tmpString) == false)
                                    tmpString += " + ";

                                // A count of 0 or 1 shows only the output, and larger counts
                                // append a multiplier. For example, {"5.50":2, "3.00":1} gives
                                // "5.50x2 + 3.00", with keys in the dictionary's enumeration
                                // order.
                                if (tmpPair.Value <= 1)
                                    tmpString += string.Format("{0}", tmpPair.Key);
                                else
                                    tmpString += string.Format("{0}x{1}", tmpPair.Key, tmpPair.Value);
                            }

                            // An empty compDic gives "-".
                            retValue.HYCprsOutput = EmptyReplacer(tmpString);
                        }

                        // The heating fields are copied as stored, with "-" for empty ones.
                        retValue.HYHeatType =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatType"].ToString());
                        retValue.HYHeatQty =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatQty"].ToString());
                        retValue.HYHeatPipeSize =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatPipeSize"].ToString());
                        retValue.HYHeatFlowRate =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatFlowRate"].ToString());
                        retValue.HYHeatFlowSwitch =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatFlowSwitch"].ToString());

                        retValue.sound = GetSoundString(tmpDs.Tables[0].Rows[0]["minSound"].ToString(),
                                                        tmpDs.Tables[0].Rows[0]["maxSound"].ToString());
                        retValue.liqPipe =
                            GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipeID"].ToString());
                        retValue.gasPipe =
                            GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipeID"].ToString());
                        retValue.drainPipe =
                            GetDrainPipeSizeString(tmpDs.Tables[0].Rows[0]["drainPipeBCD"].ToString());
                        retValue.wire = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["baseWire"].ToString(),
                            tmpDs.Tables[0].Rows[0]["maxWire"].ToString());
                        retValue.cable = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["minCable"].ToString(),
                            tmpDs.Tables[0].Rows[0]["maxCable"].ToString());
                        retValue.refriType =
                            GetRefriTypeString(tmpDs.Tables[0].Rows[0]["refriTypeBCD"].ToString());
                        retValue.control =
                            GetControlString(tmpDs.Tables[0].Rows[0]["ctrlMethodBCD"].ToString());
                        retValue.weight =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["netWeight"].ToString());

                        {
                            string net_width =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netWidth"].ToString());
                            string net_height =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netHeight"].ToString());
                            string net_depth =
                                EmptyReplacer(tmpDs.Tables[0].Rows[0]["netDepth"].ToString());

                            if (string.IsNullOrEmpty(net_width)
                                && string.IsNullOrEmpty(net_height)
                                && string.IsNullOrEmpty(net_depth))
                            { retValue.size = "-"; }
                            else
                            {
                                retValue.size = string.Format("{0}x{1}x{2}",
                                                              net_width, net_height, net_depth);
                            }
                        }
                    }
                }
            }

            return retValue;
        }

        /// <summary>
        /// Reads one CAC row by cacID and fills both the plain fields and their ID-prefixed
        /// counterparts. Several plain fields come from od-prefixed columns, while the ID-prefixed
        /// fields take the unprefixed ones. Capacity, power and current come from the Std columns.
        /// A null DataSet or a missing row returns the default struct.
        /// </summary>
        public static structHTMLData GetCAC_Specification(string dbid)
        {
            string tmpMakeSQL;
            DataSet tmpDs;
            structHTMLData retValue;

            retValue = new structHTMLData();
            {
                tmpMakeSQL = "Select * From CAC Where cacID=@cacID;";

                //query문 실행
                Globals.DBHandler.Command.Parameters.Clear();
                AddParameter("@cacID", dbid);
                tmpDs = Globals.DBHandler.GetDataSet(tmpMakeSQL);

                if (tmpDs != null)
                {
                    if (tmpDs.Tables[0].Rows.Count > 0)
                    {
                        // tmpInt receives each parsed pipe count, and tmpString collects the
                        // liquid pipe text first and then the gas pipe text.
                        int tmpInt = 0;
                        string tmpString = "";

                        retValue.modelNM = tmpDs.Tables[0].Rows[0]["odModelNM"].ToString();
                        retValue.IDModelNM = tmpDs.Tables[0].Rows[0]["modelNM"].ToString();
                        retValue.modelClass =
                            GetIndoorName(tmpDs.Tables[0].Rows[0]["indoorClass2BCD"].ToString(),
                                          LocalStrings.LanguageCode);

                        // The two power lookups use different PowerSpec ids, and either may give
                        // an empty string rather than "-" when its id is missing.
                        retValue.powerSpec =
                            GetPowerString(tmpDs.Tables[0].Rows[0]["odPowerSpecID"].ToString());
                        retValue.IDPowerSpec =
                            GetPowerString(tmpDs.Tables[0].Rows[0]["powerSpecID"].ToString());

                        retValue.image = tmpDs.Tables[0].Rows[0]["odImage"].ToString();
                        retValue.IDImage = tmpDs.Tables[0].Rows[0]["image"].ToString();

                        retValue.stdCpctCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCpctStd"].ToString());
                        retValue.coolingSH =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingSHCpct"].ToString());
                        retValue.stdCpctHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCpctStd"].ToString());
                        retValue.powerCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingPowerStd"].ToString());
                        retValue.powerHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingPowerStd"].ToString());
                        retValue.currentCool =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["coolingCurrentStd"].ToString());
                        retValue.currentHeat =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["heatingCurrentStd"].ToString());
                        // airFlow is a single value, while IDAirFlow shows three fan steps
                        // separated by " / " with spaces, unlike the "/" used by the FJM reader.
                        retValue.airFlow = EmptyReplacer(tmpDs.Tables[0].Rows[0]["odFanAirflow"].ToString());
                        retValue.IDAirFlow = string.Format("{0} / {1} / {2}",
                                               EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowHigh"].ToString()),
                                               EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowMid"].ToString()),
                                               EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanAirflowLow"].ToString()));

                        retValue.esp = EmptyReplacer(tmpDs.Tables[0].Rows[0]["odFanESP"].ToString());
                        // IDESP lists minimum, standard and maximum ESP, each replaced by "-" on
                        // its own.
                        retValue.IDESP = string.Format("{0} / {1} / {2}",
                                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanMinESP"].ToString()),
                                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanStdESP"].ToString()),
                                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["fanMaxESP"].ToString()));

                        retValue.sound = EmptyReplacer(tmpDs.Tables[0].Rows[0]["odSound"].ToString());
                        retValue.IDSound = GetSoundString(tmpDs.Tables[0].Rows[0]["minSound"].ToString(),
                                               tmpDs.Tables[0].Rows[0]["maxSound"].ToString());
                        
                        // A pipe is listed only when its id is non-empty and its count parses as
                        // an integer; a count that fails to parse leaves the pipe out.
                        if ((string.IsNullOrEmpty(tmpDs.Tables[0].Rows[0]["liqPipe1ID"].ToString()) == false)
                            && int.TryParse(tmpDs.Tables[0].Rows[0]["liqPipe1Count"].ToString(), out tmpInt))
                        {
                            // A count above 1 adds a multiplier, so size 9.52 with count 2 gives
                            // "9.52x2". A count of 1, 0 or a negative value shows the size alone.
                            if (tmpInt > 1)
                            { tmpString = string.Format("{0}x{1}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipe1ID"].ToString()), tmpInt); }
                            else
                            { tmpString = string.Format("{0}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipe1ID"].ToString())); }
                        }

                        if ((string.IsNullOrEmpty(tmpDs.Tables[0].Rows[0]["liqPipe2ID"].ToString()) == false)
                            && int.TryParse(tmpDs.Tables[0].Rows[0]["liqPipe2Count"].ToString(), out tmpInt))
                        {
                            // The second pipe is joined with "+" and no spaces, e.g.
                            // "9.52x2+12.70"; with no first pipe it stands alone.
                            if (string.IsNullOrEmpty(tmpString) == false)
                            { tmpString += "+"; }

                            if (tmpInt > 1)
                            { tmpString += string.Format("{0}x{1}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipe2ID"].ToString()), tmpInt); }
                            else
                            { tmpString += string.Format("{0}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["liqPipe2ID"].ToString())); }
                        }

                        // If neither liquid pipe qualifies, liqPipe is the empty string, not "-".
                        retValue.liqPipe = tmpString;

                        // Gas pipes follow the same listing, multiplier and "+" rules as the
                        // liquid pipes.
                        if ((string.IsNullOrEmpty(tmpDs.Tables[0].Rows[0]["gasPipe1ID"].ToString()) == false)
                            && int.TryParse(tmpDs.Tables[0].Rows[0]["gasPipe1Count"].ToString(), out tmpInt))
                        {
                            if (tmpInt > 1)
                            { tmpString = string.Format("{0}x{1}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipe1ID"].ToString()), tmpInt); }
                            else
                            { tmpString = string.Format("{0}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipe1ID"].ToString())); }
                        }

                        if ((string.IsNullOrEmpty(tmpDs.Tables[0].Rows[0]["gasPipe2ID"].ToString()) == false)
                            && int.TryParse(tmpDs.Tables[0].Rows[0]["gasPipe2Count"].ToString(), out tmpInt))
                        {
                            if (string.IsNullOrEmpty(tmpString) == false)
                            { tmpString += "+"; }

                            if (tmpInt > 1)
                            { tmpString += string.Format("{0}x{1}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipe2ID"].ToString()), tmpInt); }
                            else
                            { tmpString += string.Format("{0}", GetPipeSizeString(tmpDs.Tables[0].Rows[0]["gasPipe2ID"].ToString())); }
                        }

                        retValue.gasPipe = tmpString;
                        // highGasPipe is fixed to "-", and IDHighGasPipe takes the result of the
                        // drain pipe name lookup.
                        retValue.highGasPipe = "-";
                        retValue.IDHighGasPipe = GetDrainPipeSizeString(tmpDs.Tables[0].Rows[0]["drainPipeBCD"].ToString());
                        // Wire ranges here pair a base column with a condition column, instead of
                        // a max column as in the other readers.
                        retValue.wire = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["odBaseWire"].ToString(),
                            tmpDs.Tables[0].Rows[0]["odConditionWire"].ToString());
                        retValue.IDWire = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["baseWire"].ToString(),
                            tmpDs.Tables[0].Rows[0]["conditionWire"].ToString());
                        retValue.cable = GetRangeString(
                            tmpDs.Tables[0].Rows[0]["minCable"].ToString(),
                            tmpDs.Tables[0].Rows[0]["maxCable"].ToString());
                        retValue.weight =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["odNetWeight"].ToString());
                        retValue.IDWeight =
                            EmptyReplacer(tmpDs.Tables[0].Rows[0]["netWeight"].ToString());

                        {
                            // These dimensions are read raw, without EmptyReplacer, so the
                            // all-empty checks below can match and give "-". A partly missing set
                            // prints empty parts, e.g. "900xx600".
                            string net_width = tmpDs.Tables[0].Rows[0]["netWidth"].ToString();
                            string net_height = tmpDs.Tables[0].Rows[0]["netHeight"].ToString();
                            string net_depth = tmpDs.Tables[0].Rows[0]["netDepth"].ToString();
                            string od_net_width = tmpDs.Tables[0].Rows[0]["odNetWidth"].ToString();
                            string od_net_height = tmpDs.Tables[0].Rows[0]["odNetHeight"].ToString();
                            string od_net_depth = tmpDs.Tables[0].Rows[0]["odNetDepth"].ToString();

                            if (string.IsNullOrEmpty(od_net_width)
                                && string.IsNullOrEmpty(od_net_height)
                                && string.IsNullOrEmpty(od_net_depth))
                            { retValue.size = "-"; }
                            else
                            {
                                retValue.size = string.Format("{0}x{1}x{2}",
                                                              od_net_width, od_net_height, od_net_depth);
                            }

                            if (string.IsNullOrEmpty(net_width)
                                && string.IsNullOrEmpty(net_height)
                                && string.IsNullOrEmpty(net_depth))
                            { retValue.IDSize = "-"; }
                            else
                            {
                                retValue.IDSize = string.Format("{0}x{1}x{2}",
                                                                net_width, net_height, net_depth);
                            }
                        }
                    }
                }
            }

            return retValue;
        }
    }
}
