/*
 * Builds display strings for an outdoor unit's specification sheet from the OutdoorDVM table, in
 * two variants: one reports fan airflow and the other reports water-side fields instead. Each
 * method reads the unit's row by ID and uses the first two characters of outdoorClass2BCD to
 * decide whether piping is treated as rotating. When IsModule says the unit is a combination, each
 * method loads the member units with GetCombinationTableInfo. The member IDs become a
 * comma-separated list for follow-up IN queries, whose rows are grouped by value with their unit
 * counts summed into strings such as "180x2 + 220". Every query goes through the shared
 * Globals.DBHandler, and the filled structHTMLData is returned, with nothing set when the row, the
 * class code or the combination data is missing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace DVMPro.Data
{
    partial class HtmlHandler
    {
        /// <summary>
        /// Returns the spec fields for one outdoor unit, with dbid placed directly into the SQL
        /// text as the outdoorID value. Unlike the water variant, it reports fan airflow, and for
        /// combination units that airflow is summed per member model.
        /// </summary>
        public static structHTMLData GetOutdoorDVM_FJM_Specification(string dbid)
        {
            string strQuery = "";
            // Comma-separated member IDs for combination units; for example, entries ("11",2) and
            // ("12",1) give "11,12". It stays empty for single units, which skips every
            // combination query below.
            string comboOutdoorIDs = "";

            DataSet dsOutdoorDvm, dsComboDVM;
            // Pairs each member unit ID with how many of that unit the combination holds. The same
            // ID can appear in several entries, and later steps add their counts together.
            List<KeyValuePair<string, int>> outdoorIDs = new List<KeyValuePair<string, int>>();

            // Returned as it is when the row is not found or an early exit is taken, so callers
            // then receive it with no fields filled.
            structHTMLData rData = new structHTMLData();

            /*
             * 실외기 읽기
             */
            strQuery = string.Format("Select * From OutdoorDVM Where outdoorID = {0};", dbid);
            // Clears parameters on the shared command so that any left by an earlier caller are
            // not sent with this plain-text query.
            Globals.DBHandler.Command.Parameters.Clear();
            dsOutdoorDvm = Globals.DBHandler.GetDataSet(strQuery);

            // Only the first row is read from here on; a null DataSet or an empty table falls
            // straight through to the final return.
            if (dsOutdoorDvm != null && dsOutdoorDvm.Tables[0].Rows.Count > 0)
            {
                bool isCombo = false;
                // When true, the liquid, gas and high-pressure gas pipes each come from a single
                // ID. When false, liquid and gas are built from two ID/count pairs and the
                // high-pressure gas pipe is shown as "-".
                bool IsRotating = false;

                /* ============================
                    RotaryType
                   ========================== */
                switch (dsOutdoorDvm.Tables[0].Rows[0]["outdoorClass2BCD"].ToString().Substring(0, 2))
                {
                    // Only these three prefixes are accepted. The class code needs at least two
                    // characters for Substring, and any other prefix ends the method with an empty
                    // result.
                    case "02": IsRotating = false;
                        break;
                    case "01":
                    case "05": IsRotating = true;
                        break;
                    // An unknown class prefix returns before any field is filled.
                    default: 
                        return rData;
                }
                /* ====================
                    조합 파트
                   ==================== */
                if (isCombo = IsModule(dsOutdoorDvm.Tables[0].Rows[0]["moduleBCD"].ToString()))
                {
                    //조합 정보 얻기
                    dsComboDVM = GetCombinationTableInfo(dbid);

                    // The if above both assigns isCombo and tests it, and isCombo is read again
                    // for weight, size and airflow. A null combination set aborts with an empty
                    // result, while a non-combination unit leaves outdoorIDs empty.
                    if (dsComboDVM != null)
                    {
                        foreach (DataRow dr in dsComboDVM.Tables[0].Rows)
                        {
                            int count = 0;

                            // A missing or non-numeric count is read as one unit; for example, ""
                            // gives 1 while "3" gives 3.
                            if (!int.TryParse(dr["singleOutdoorCount"].ToString(), out count))
                                count = 1;

                            outdoorIDs.Add(
                                new KeyValuePair<string, int>(dr["singleOutdoorID"].ToString()
                                                , count));
                        }
                    }
                    else
                        return rData;
                }
                else
                    dsComboDVM = null;

                /* =======================
                 * 조합 쿼리 만들기
                 * ======================*/
                foreach (KeyValuePair<string, int> kvp in outdoorIDs)
                {
                    // The separator goes only between entries, so "11" then "12" builds "11,12"
                    // with no leading comma. A repeated ID is repeated in the list, and the IN
                    // queries treat it as a single match.
                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                        comboOutdoorIDs += ",";

                    comboOutdoorIDs += string.Format("{0}", kvp.Key);
                }
                /* ===========
                 * 실외기 정보
                 * ==========*/
                //수치 외적인 부분
                rData.modelClass = GetOutdoorName(dsOutdoorDvm.Tables[0].Rows[0]["outdoorClass2BCD"].ToString(), DVMPro.Resources.LocalStrings.LanguageCode);
                // The model name is copied raw, while the capacity, power and current fields below
                // go through EmptyReplacer, as most numeric fields here do.
                rData.modelNM = dsOutdoorDvm.Tables[0].Rows[0]["modelNM"].ToString();
                rData.powerSpec = GetPowerString(dsOutdoorDvm.Tables[0].Rows[0]["powerSpecID"].ToString());
                rData.image = dsOutdoorDvm.Tables[0].Rows[0]["image"].ToString();

                //냉난방 정보
                rData.stdCpctCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingCpct"].ToString());
                rData.stdCpctHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingCpct"].ToString());
                rData.powerCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingPower"].ToString());
                rData.powerHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingPower"].ToString());
                rData.currentCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingCurrent"].ToString());
                rData.currentHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingCurrent"].ToString());
                
                //실외기 풍량
                if (isCombo)
                {//조합
                    // Stays empty for a combination with no members, in which case EmptyReplacer
                    // receives an empty string.
                    string result = "";
                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                    {
                        // The key is the fan airflow text and the value is the number of units
                        // sharing it, so members with equal airflow merge into one term.
                        Dictionary<string, int> outAF = new Dictionary<string, int>();

                        strQuery = string.Format(@"Select outdoorID, fanAirflow From OutdoorDVM 
                                              Where outdoorID in ({0}) Order by fanAirflow ASC;",
                                        comboOutdoorIDs);
                        // Rows come back sorted by fanAirflow in ascending order, and this sets
                        // the order in which keys are added to outAF.
                        DataSet dsAirflow = Globals.DBHandler.GetDataSet(strQuery);

                        foreach (DataRow dr in dsAirflow.Tables[0].Rows)
                        {
                            // Finds every outdoorIDs entry for this row's unit. An ID listed twice
                            // in the combination matches both entries, because the IN query
                            // returns its row only once.
                            IEnumerable<KeyValuePair<string, int>> keyPairList = outdoorIDs.Where(item => item.Key == dr["outdoorID"].ToString());

                            if (keyPairList.Count() > 0)
                            {
                                int combos = 0;

                                foreach (KeyValuePair<string, int> kvp in keyPairList)
                                {
                                    // Totals the units of this model; for example, entries
                                    // ("11",2) and ("11",1) give 3.
                                    combos += kvp.Value;
                                }

                                try
                                {
                                    // Dictionary.Add throws ArgumentException when this airflow is
                                    // already a key, for example when a second model also runs at
                                    // 180. The catch then adds the new count to the existing one,
                                    // so 180 with counts 2 and then 1 ends as 3.
                                    outAF.Add(dr["fanAirflow"].ToString(), combos);
                                }
                                catch (ArgumentException)
                                {
                                    outAF[dr["fanAirflow"].ToString()] = outAF[dr["fanAirflow"].ToString()] + combos;
                                }
                            }
                        }

                        // Joins the groups with " + " and writes a count only when it is above
                        // one: {180:3, 220:1} gives "180x3 + 220".
                        foreach (KeyValuePair<string, int> kvp in outAF)
                        {
                            if (!string.IsNullOrEmpty(result))
                                result += " + ";

                            if (kvp.Value > 1)
                                result += string.Format("{0}x{1}", kvp.Key, kvp.Value);
                            else
                                result += string.Format("{0}", kvp.Key);
                        }
                    }

                    rData.airFlow = EmptyReplacer(result);
                }
                else
                {//단체
                    // A single unit shows its own fanAirflow value, with no count.
                    rData.airFlow = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["fanAirflow"].ToString());
                }

                //실외기 풍량은 콤비일때 다르게 출력..
                rData.sound = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["sound"].ToString());

                //냉매배관
                if (IsRotating)//Rotating : Centrifugal = liq : discharge
                    rData.liqPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString());
                else
                {
                    // count is shared by both TryParse calls, so the second call overwrites it. A
                    // pipe is included only when its ID is non-empty and its count parses. For
                    // example, liqPipe1ID with count 2 and liqPipe2ID with count 1 give
                    // "<size1>x2+<size2>", while an unparsable count drops that pipe.
                    int count = 0;
                    string pipeString = "";

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1Count"].ToString(), out count))
                    {
                        // A count of one or less is written without a multiplier.
                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString()), count);
                        else
                            pipeString += string.Format("{0}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString()));
                    }

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString()) 
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2Count"].ToString(), out count))
                    {
                        // The "+" is added only after an earlier pipe, so a lone second pipe
                        // appears without it.
                        if (!string.IsNullOrEmpty(pipeString))
                            pipeString += "+";

                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString()), count);
                        else
                            pipeString += GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString());
                    }

                    // This is empty when neither pipe qualified, and unlike most fields it is not
                    // passed through EmptyReplacer.
                    rData.liqPipe = pipeString;
                }

                if (IsRotating)
                    rData.gasPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString());
                else
                {//가스 파이프를 나눠야함
                    // Applies the same two-pipe rule as the liquid side, using the gas pipe ID and
                    // count columns.
                    int count = 0;
                    string pipeString = "";

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1Count"].ToString(), out count))
                    {
                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString()), count);
                        else
                            pipeString += string.Format("{0}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString()));
                    }

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2Count"].ToString(), out count))
                    {
                        if (!string.IsNullOrEmpty(pipeString))
                            pipeString += "+";

                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString()), count);
                        else
                            pipeString += GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString());
                    }

                    rData.gasPipe = pipeString;
                }

                // In the rotating case, gasPipe2ID is shown as the high-pressure gas pipe; in the
                // other case, that same column is the second gas pipe.
                if (IsRotating)
                    rData.highGasPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString());
                else
                    rData.highGasPipe = "-";

                //Power Supply Wire - Cable
                rData.wire = GetRangeString(dsOutdoorDvm.Tables[0].Rows[0]["baseWire"].ToString(), dsOutdoorDvm.Tables[0].Rows[0]["conditionWire"].ToString());
                // GetRangeString receives each pair of column values: base and condition for the
                // wire, min and max for the cable.
                rData.cable = GetRangeString(dsOutdoorDvm.Tables[0].Rows[0]["minCable"].ToString(), dsOutdoorDvm.Tables[0].Rows[0]["maxCable"].ToString());

                //실외기 무게 콤비 정리
                if (isCombo)
                {//조합
                    string result = "";

                    // Weights are grouped by netWeight text in the same way airflow is grouped by
                    // fanAirflow, except that this query has no ORDER BY.
                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                    {
                        strQuery = string.Format("Select outdoorID, netWeight From OutdoorDVM Where outdoorID in ({0});", comboOutdoorIDs);

                        DataSet dsGrossWeight = Globals.DBHandler.GetDataSet(strQuery);

                        // A null DataSet leaves result empty, and that empty string is then passed
                        // to EmptyReplacer.
                        if (dsGrossWeight != null)
                        {
                            Dictionary<string, int> outWt = new Dictionary<string, int>();

                            foreach (DataRow dr in dsGrossWeight.Tables[0].Rows)
                            {
                                IEnumerable<KeyValuePair<string, int>> keyPairList = outdoorIDs.Where(item => item.Key == dr["outdoorID"].ToString());

                                if (keyPairList.Count() > 0)
                                {
                                    int combos = 0;

                                    foreach (KeyValuePair<string, int> kvp in keyPairList)
                                    {
                                        combos += kvp.Value;
                                    }

                                    try
                                    {
                                        // Duplicate weights merge through the ArgumentException
                                        // catch; for example, two models at 200 with counts 1 and
                                        // 2 become "200x3".
                                        outWt.Add(dr["netWeight"].ToString(), combos);
                                    }
                                    catch (ArgumentException)
                                    {
                                        outWt[dr["netWeight"].ToString()] = outWt[dr["netWeight"].ToString()] + combos;
                                    }
                                }
                            }

                            foreach (KeyValuePair<string, int> kvp in outWt)
                            {
                                if (!string.IsNullOrEmpty(result))
                                    result += " + ";

                                if (kvp.Value > 1)
                                    result += string.Format("{0}x{1}", kvp.Key, kvp.Value);
                                else
                                    result += string.Format("{0}", kvp.Key);
                            }

                        }
                    }

                    rData.weight = EmptyReplacer(result);
                }
                else
                {//단체
                    // A single unit shows its own netWeight value, with no count.
                    rData.weight = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netWeight"].ToString());
                }

                //실외기 크기
                if (isCombo)
                {//조합
                    // Holds the text of each combination size term. Multiples are wrapped in
                    // parentheses, as in "(WxHxD)x2".
                    string gross = "";
                    Dictionary<string, int> outSize = new Dictionary<string, int>();

                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                    {
                        // The SQL builds width x height x depth per row and puts '-' in place of
                        // any null column, so 930, null, 765 becomes "930x-x765". Rows are ordered
                        // by netWidth.
                        strQuery = string.Format(@"Select outdoorID, 

                                              CASE WHEN netWidth is null Then '-' 
                                              ELSE netWidth
                                              END || 'x' ||

                                              CASE WHEN netHeight is null Then '-' 
                                              ELSE netHeight
                                              END || 'x' ||

                                              CASE WHEN netDepth is null Then '-' 
                                              ELSE netDepth
                                              END As Dimension

                                              FROM OutdoorDVM Where outdoorID in ({0}) Order by netWidth", comboOutdoorIDs);

                        DataSet dsSize = Globals.DBHandler.GetDataSet(strQuery);

                        // This result is checked for tables and rows before the loop; with no
                        // rows, size is left unset.
                        if (dsSize.Tables.Count > 0 && dsSize.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsSize.Tables[0].Rows)
                            {
                                string _outdoorID = dr["outdoorID"].ToString();
                                string _dimension = dr["Dimension"].ToString();

                                //조합에 있는 행인지 검사
                                foreach (KeyValuePair<string, int> kvp in outdoorIDs)
                                {
                                    // Each matching entry adds its count to that dimension's
                                    // total. This merges repeated IDs, and also different models
                                    // with identical dimensions, into one term.
                                    if (kvp.Key == _outdoorID)
                                    {//키가 일치하면, 치수 기록, 중복 치수면 +
                                        if (!outSize.ContainsKey(_dimension))
                                        {
                                            outSize.Add(_dimension, kvp.Value);
                                        }
                                        else
                                        {
                                            outSize[_dimension] = outSize[_dimension] + kvp.Value;
                                        }
                                    }
                                }
                            }

                            foreach (KeyValuePair<string, int> kvp in outSize)
                            {
                                // A total of one prints the bare dimension, while a larger total
                                // prints "(dimension)xN".
                                if (kvp.Value == 1)
                                    gross = kvp.Key;
                                else
                                    gross = string.Format("({0})x{1}", kvp.Key, kvp.Value);

                                // IsEmptySpec decides whether a "+" is needed before this term.
                                // Terms are joined without spaces, for example
                                // "(930x1695x765)x2+1295x1695x765".
                                if (!IsEmptySpec(rData.size))
                                    rData.size = rData.size + "+";

                                rData.size = rData.size + gross;
                            }
                        }
                    }
                }
                else
                {//단체
                    // For a single unit, the three net dimensions are formatted with EmptyReplacer
                    // on each. In the combination path, the SQL supplies '-' for nulls instead.
                    rData.size = string.Format("{0}x{1}x{2}",
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netWidth"].ToString()),
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netHeight"].ToString()),
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netDepth"].ToString()));
                }
            }

            // Returns with whatever fields the steps above filled in.
            return rData;
        }

        /// <summary>
        /// Follows the same flow as the airflow variant, but for water-cooled units. Airflow is
        /// fixed at "-" and the condenser type, pipe size and water flow columns are filled
        /// instead, while piping, wiring, weight and size follow the same rules.
        /// </summary>
        public static structHTMLData GetOutdoorDVM_Water_Specification(string dbid)
        {
            string strQuery = "";
            string comboOutdoorIDs = "";

            DataSet dsOutdoorDvm, dsComboDVM;
            List<KeyValuePair<string, int>> outdoorIDs = new List<KeyValuePair<string, int>>();

            structHTMLData rData = new structHTMLData();

            /* *********************
             * 실외기 SELECT
             *   조합 / 단체
             * *********************/
            strQuery = string.Format("Select * From OutdoorDVM Where outdoorID = {0};", dbid);
            // Clears leftover parameters on the shared command before the plain-text lookup by
            // outdoorID.
            Globals.DBHandler.Command.Parameters.Clear();
            dsOutdoorDvm = Globals.DBHandler.GetDataSet(strQuery);

            // A null DataSet or no row for dbid leads straight to returning the empty structure.
            if (dsOutdoorDvm != null && dsOutdoorDvm.Tables[0].Rows.Count > 0)
            {
                bool isCombo = false;
                bool IsRotating = false;

                /* ============================
                    RotaryType
                   ========================== */
                switch (dsOutdoorDvm.Tables[0].Rows[0]["outdoorClass2BCD"].ToString().Substring(0, 2))
                {
                    // Uses the same class-prefix rule: these codes set IsRotating, any other
                    // prefix ends the method with an empty result, and the code needs at least two
                    // characters.
                    case "02":
                        IsRotating = false;
                        break;
                    case "01":
                    case "05":
                        IsRotating = true;
                        break;
                    default:
                        return rData;
                }

                /* ====================
                    조합 파트
                   ==================== */
                if (isCombo = IsModule(dsOutdoorDvm.Tables[0].Rows[0]["moduleBCD"].ToString()))
                {
                    //조합 정보 얻기
                    dsComboDVM = GetCombinationTableInfo(dbid);

                    // isCombo was assigned in the if above, and a null combination set returns an
                    // empty result here.
                    if (dsComboDVM != null)
                    {
                        foreach (DataRow dr in dsComboDVM.Tables[0].Rows)
                        {
                            int count = 0;

                            // An unparsable member count is treated as one unit.
                            if (!int.TryParse(dr["singleOutdoorCount"].ToString(), out count))
                                count = 1;

                            outdoorIDs.Add(
                                new KeyValuePair<string, int>(dr["singleOutdoorID"].ToString()
                                                , count));
                        }
                    }
                    else
                        return rData;
                }
                else
                    dsComboDVM = null;

                /* =======================
                 * 조합 쿼리 만들기
                 * ======================*/
                foreach (KeyValuePair<string, int> kvp in outdoorIDs)
                {
                    // Builds the comma-separated ID list used by the weight and size IN queries;
                    // it stays empty for single units.
                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                        comboOutdoorIDs += ",";

                    comboOutdoorIDs += string.Format("{0}", kvp.Key);
                }
                /* ===========
                 * 실외기 정보
                 * ==========*/
                //수치 외적인 부분
                rData.modelClass = GetOutdoorName(dsOutdoorDvm.Tables[0].Rows[0]["outdoorClass2BCD"].ToString(), DVMPro.Resources.LocalStrings.LanguageCode);
                // The model name is copied raw, while the capacity, power and current fields go
                // through EmptyReplacer.
                rData.modelNM = dsOutdoorDvm.Tables[0].Rows[0]["modelNM"].ToString();
                rData.powerSpec = GetPowerString(dsOutdoorDvm.Tables[0].Rows[0]["powerSpecID"].ToString());
                rData.image = dsOutdoorDvm.Tables[0].Rows[0]["image"].ToString();

                //냉난방 정보
                rData.stdCpctCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingCpct"].ToString());
                rData.stdCpctHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingCpct"].ToString());
                rData.powerCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingPower"].ToString());
                rData.powerHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingPower"].ToString());
                rData.currentCool = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["coolingCurrent"].ToString());
                rData.currentHeat = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["heatingCurrent"].ToString());

                // Water-cooled units report no fan airflow, so combinations here run no airflow
                // query.
                rData.airFlow = "-";

                //수냉식 정보
                rData.CondType = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["condType"].ToString());
                // condPipeCal and condFlux feed PipeSize and WaterFlowRate, going through
                // EmptyReplacer just as condType does above.
                rData.PipeSize = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["condPipeCal"].ToString());
                rData.WaterFlowRate = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["condFlux"].ToString());

                // Sound comes from the unit's own row even for combinations.
                rData.sound = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["sound"].ToString());

                //냉매배관
                if (IsRotating)//Rotating : Centrifugal = liq : discharge
                    rData.liqPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString());
                else
                {
                    // Uses the two-pipe rule: a pipe appears only when its ID is non-empty and its
                    // count parses, with "xN" added for counts above one. count is reused by the
                    // second TryParse.
                    int count = 0;
                    string pipeString = "";

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1Count"].ToString(), out count))
                    {
                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString()), count);
                        else
                            pipeString += string.Format("{0}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe1ID"].ToString()));
                    }

                    // The "+" goes only between two qualifying pipes.
                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2Count"].ToString(), out count))
                    {
                        if (!string.IsNullOrEmpty(pipeString))
                            pipeString += "+";

                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString()), count);
                        else
                            pipeString += GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["liqPipe2ID"].ToString());
                    }

                    // Left empty when neither liquid pipe qualified, with no EmptyReplacer
                    // applied.
                    rData.liqPipe = pipeString;
                }

                if (IsRotating)
                    rData.gasPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString());
                else
                {//가스 파이프를 나눠야함
                    // Builds the gas pipe string the same way, from gasPipe1 and gasPipe2 IDs and
                    // counts.
                    int count = 0;
                    string pipeString = "";

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1Count"].ToString(), out count))
                    {
                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString()), count);
                        else
                            pipeString += string.Format("{0}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe1ID"].ToString()));
                    }

                    if (!string.IsNullOrEmpty(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString())
                        && int.TryParse(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2Count"].ToString(), out count))
                    {
                        if (!string.IsNullOrEmpty(pipeString))
                            pipeString += "+";

                        if (count > 1)
                            pipeString += string.Format("{0}x{1}", GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString()), count);
                        else
                            pipeString += GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString());
                    }

                    rData.gasPipe = pipeString;
                }

                // For rotating units, gasPipe2ID becomes the high-pressure gas pipe; otherwise "-"
                // is shown.
                if (IsRotating)
                    rData.highGasPipe = GetPipeSizeString(dsOutdoorDvm.Tables[0].Rows[0]["gasPipe2ID"].ToString());
                else
                    rData.highGasPipe = "-";

                //Power Supply Wire - Cable
                rData.wire = GetRangeString(dsOutdoorDvm.Tables[0].Rows[0]["baseWire"].ToString(), dsOutdoorDvm.Tables[0].Rows[0]["conditionWire"].ToString());
                // Wire and cable ranges come from GetRangeString on the base/condition and min/max
                // column pairs.
                rData.cable = GetRangeString(dsOutdoorDvm.Tables[0].Rows[0]["minCable"].ToString(), dsOutdoorDvm.Tables[0].Rows[0]["maxCable"].ToString());

                //실외기 무게 콤비 정리
                if (isCombo)
                {//조합
                    string result = "";

                    // Runs only when members exist. Net weights are then grouped by their text,
                    // with unit counts summed per weight.
                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                    {
                        strQuery = string.Format("Select outdoorID, netWeight From OutdoorDVM Where outdoorID in ({0});", comboOutdoorIDs);

                        DataSet dsGrossWeight = Globals.DBHandler.GetDataSet(strQuery);

                        if (dsGrossWeight != null)
                        {
                            Dictionary<string, int> outWt = new Dictionary<string, int>();

                            foreach (DataRow dr in dsGrossWeight.Tables[0].Rows)
                            {
                                IEnumerable<KeyValuePair<string, int>> keyPairList = outdoorIDs.Where(item => item.Key == dr["outdoorID"].ToString());

                                if (keyPairList.Count() > 0)
                                {
                                    int combos = 0;

                                    foreach (KeyValuePair<string, int> kvp in keyPairList)
                                    {
                                        combos += kvp.Value;
                                    }

                                    try
                                    {
                                        // A duplicate weight key makes Add throw
                                        // ArgumentException, and the catch adds this model's count
                                        // to the existing total.
                                        outWt.Add(dr["netWeight"].ToString(), combos);
                                    }
                                    catch (ArgumentException)
                                    {
                                        outWt[dr["netWeight"].ToString()] = outWt[dr["netWeight"].ToString()] + combos;
                                    }
                                }
                            }

                            foreach (KeyValuePair<string, int> kvp in outWt)
                            {
                                if (!string.IsNullOrEmpty(result))
                                    result += " + ";

                                if (kvp.Value > 1)
                                    result += string.Format("{0}x{1}", kvp.Key, kvp.Value);
                                else
                                    result += string.Format("{0}", kvp.Key);
                            }

                        }
                    }

                    // Joined weights such as "200x3 + 250" pass through EmptyReplacer; an empty
                    // result is passed in as an empty string.
                    rData.weight = EmptyReplacer(result);
                }
                else
                {//단체
                    // A single unit shows its own net weight.
                    rData.weight = EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netWeight"].ToString());
                }

                //실외기 크기
                if (isCombo)
                {//조합
                    // Collects dimension totals; a key is the 'WxHxD' text built by SQL, and a
                    // value is the unit count.
                    string gross = "";
                    Dictionary<string, int> outSize = new Dictionary<string, int>();

                    if (!string.IsNullOrEmpty(comboOutdoorIDs))
                    {
                        // Null dimensions become '-' inside the concatenated Dimension column, and
                        // rows are ordered by netWidth.
                        strQuery = string.Format(@"Select outdoorID, 

                                              CASE WHEN netWidth is null Then '-' 
                                              ELSE netWidth
                                              END || 'x' ||

                                              CASE WHEN netHeight is null Then '-' 
                                              ELSE netHeight
                                              END || 'x' ||

                                              CASE WHEN netDepth is null Then '-' 
                                              ELSE netDepth
                                              END As Dimension

                                              FROM OutdoorDVM Where outdoorID in ({0}) Order by netWidth", comboOutdoorIDs);

                        DataSet dsSize = Globals.DBHandler.GetDataSet(strQuery);

                        // The loop runs only when the size query returned a table with rows.
                        if (dsSize.Tables.Count > 0 && dsSize.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsSize.Tables[0].Rows)
                            {
                                string _outdoorID = dr["outdoorID"].ToString();
                                string _dimension = dr["Dimension"].ToString();

                                //조합에 있는 행인지 검사
                                foreach (KeyValuePair<string, int> kvp in outdoorIDs)
                                {
                                    // Each outdoorIDs entry matching this row adds its count, so
                                    // equal dimensions from repeated IDs or from different models
                                    // merge.
                                    if (kvp.Key == _outdoorID)
                                    {//키가 일치하면, 치수 기록, 중복 치수면 +
                                        if (!outSize.ContainsKey(_dimension))
                                        {
                                            outSize.Add(_dimension, kvp.Value);
                                        }
                                        else
                                        {
                                            outSize[_dimension] = outSize[_dimension] + kvp.Value;
                                        }
                                    }
                                }
                            }

                            foreach (KeyValuePair<string, int> kvp in outSize)
                            {
                                // A count of one gives the bare dimension, and more gives
                                // "(dimension)xN".
                                if (kvp.Value == 1)
                                    gross = kvp.Key;
                                else
                                    gross = string.Format("({0})x{1}", kvp.Key, kvp.Value);

                                // A "+" is inserted only when IsEmptySpec reports that size
                                // already holds a term.
                                if (!IsEmptySpec(rData.size))
                                    rData.size = rData.size + "+";

                                rData.size = rData.size + gross;
                            }
                        }
                    }
                }
                else
                {//단체
                    // For a single unit, width, height and depth are joined with "x" after
                    // EmptyReplacer.
                    rData.size = string.Format("{0}x{1}x{2}",
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netWidth"].ToString()),
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netHeight"].ToString()),
                                                                EmptyReplacer(dsOutdoorDvm.Tables[0].Rows[0]["netDepth"].ToString()));
                }
            }

            // Returns the structure, whose fields are filled only on the paths that completed
            // above.
            return rData;
        }
    }
}
