/*
 * Offers outdoor unit models that suit the indoor units listed in ugrdIndoors, and saves the
 * chosen model into the project XML. LoadAppropriateModels reads capacity totals from the indoor
 * grid summaries and queries models that match the selected class, HVAC type and nation. For each
 * model it works out combination ratios, filters by HydroMode and the hydro checkboxes, and binds
 * up to four rows to ugrdOutdoors. btnOK_Click takes the ratios from the active row according to
 * HydroMode and runs the FinalChk checks. It then calls UpdateOutdoor when xmlOutdoorID is set, or
 * InsertNewOutdoor when it is not. Both use RemoveConnectInfo so that each indoor id sits under
 * only one outdoor in the unit layout.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinGrid;
using DVMPro.Data;
using System.Collections.Generic;

namespace DVMPro.Forms
{
    /// <summary>
    /// New outdoor screen.
    /// </summary>
    public partial class NewOutdoor : Form
    {
        #region UI Event
        /// <summary>
        /// Loads appropriate models.
        /// </summary>
        /// <returns></returns>
        private bool LoadAppropriateModels()
        {
            // When chkApplyHA is checked, the query reads the coolingCpct46 column under the alias
            // coolingCpct, so every later read of r["coolingCpct"] gets that capacity without
            // further branching.
            bool bUsemode46 = chkApplyHA.Checked;
            bool bDOASOutdoor = IsDOASSelection;

            double capacity_cool = 0,
                   capacity_heat = 0,
                   capacity_cool_hyd = 0,
                   capacity_heat_hyd = 0,
                   hyd_cool_value = 0;

            decimal ratio = 0;

            // All four summaries must parse as doubles, or the method returns false and leaves
            // ugrdOutdoors as it was. The coolingVTHydro summary is optional: when it is absent,
            // hyd_cool_value stays 0.
            if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriCoolingTC"].Value.ToString(), out capacity_cool))
                return false;
            if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriHeatingTC"].Value.ToString(), out capacity_heat))
                return false;
            if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriCoolingTCHydro"].Value.ToString(), out capacity_cool_hyd))
                return false;
            if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriHeatingTCHydro"].Value.ToString(), out capacity_heat_hyd))
                return false;
            if (ugrdIndoors.Rows.SummaryValues["coolingVTHydro"] != null)
                if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["coolingVTHydro"].Value.ToString(), out hyd_cool_value))
                    return false;
            // Only in mixed mode with chkHySimops checked are hydro capacities added to the
            // general totals, so the general ratios cover both kinds of indoor. For example, 20
            // general plus 8 hydro cooling gives capacity_cool 28.
            if (this.HydroMode == HydroMixMode.MIXED && chkHySimops.Checked )
            {
                capacity_cool = capacity_cool + capacity_cool_hyd;
                capacity_heat = capacity_heat + capacity_heat_hyd;
            }
            string class2, hvac, class3;


            // If a combo has no selection, SelectedValue.ToString throws; the catch turns that
            // into a false return.
            try
            {
                class2 = cmbClass2.SelectedValue.ToString();
                hvac = cmbHvac.SelectedValue.ToString();
                class3 = cmbClass3.SelectedValue.ToString();
            }
            catch (Exception ex)
            {
                return false;
            }

            // numCombRatio.Value is the upper ratio limit in the range checks below, and
            // numCombRatio.Minimum is the lower limit.
            ratio = numCombRatio.Value;
            String query;
            DataSet ds;
            DataSet result;
            DataTable table;

            string selectString = string.Empty;

            // The alias keeps the result column name coolingCpct in both cases. The Order By
            // clause still sorts on the base a.coolingCpct column.
            if (bUsemode46)
            {                                                                        /* Apply 46% security to Heating*/
                selectString = "a.coolingCpct46 As coolingCpct";
            }
            else
            {                                                                        /* Don't apply 46% security to Heating*/
                selectString = "a.coolingCpct";
            }
            
            // Both queries share the same filters and joins. The DOAS query also joins
            // DOASConfigOutdoor, which keeps only outdoors configured for the id taken from the
            // first indoor row.
            if (!bDOASOutdoor)
            {
                
                // The results are sorted by ascending cooling capacity, then heating capacity,
                // then phase. Because the loop keeps the first four rows that pass, the smallest
                // suitable models are the ones offered.
                query = string.Format(@"Select a.outdoorID,a.modelNM,{8},a.heatingCpct,a.volUpper,a.volLower,b.phase,b.wire,b.powerSupply,s.name As saleStateBCD
                                      From (((OutdoorDVM a 
                                      Inner Join PowerSpec b On a.powerSpecID = b.powerSpecID) 
                                      Inner Join BaseCodeNaming c On b.freqBCD = c.baseCD)
                                      Inner Join BaseCodeNaming s On a.saleStateBCD = s.baseCD)
                                      Inner Join DepartNation d On a.outdoorID=d.equipID
                                      Where outdoorClass2BCD='{0}'
                                      And a.hvacTypeBCD='{1}'
                                      And a.outdoorClass3BCD='{2}'
                                      And a.saleStateBCD <> '01'
                                      And c.groupCD='04' And c.langBCD='{7}'
                                      And s.groupCD='05' And s.langBCD='{7}'
                                      And d.equipTypeBCD='02'
                                      And d.nationID = {6} Order By a.coolingCpct, a.heatingCpct, b.phase;", 
                                          class2, 
                                          hvac, 
                                          class3, 
                                          capacity_cool,
                                          ratio, 
                                          capacity_heat,
                                          Globals.MyNationID,
                                          Resources.LocalStrings.LanguageCode, 
                                          selectString);
            }
            else
            {
                // The first indoor row's dbid cell is used. With no indoor rows, "0" is used
                // instead.
                string strBuildingID = string.Empty;
                if (this.ugrdIndoors.Rows.Any())
                {
                    strBuildingID = this.ugrdIndoors.Rows.First().Cells["dbid"].Value.ToString();
                }
                else
                {
                    strBuildingID = "0";
                }

                long buildingID;
                // The value must parse as an integer, or the method returns false. It is then
                // written back in invariant form, so only digits and an optional sign reach the
                // e.indoorID filter.
                if (!long.TryParse(strBuildingID, NumberStyles.Integer, CultureInfo.InvariantCulture, out buildingID))
                    return false;
                strBuildingID = buildingID.ToString(CultureInfo.InvariantCulture);

                query = string.Format(@"Select a.outdoorID,a.modelNM,{8},a.heatingCpct,a.volUpper,a.volLower,b.phase,b.wire,b.powerSupply,s.name As saleStateBCD
                                      From (((OutdoorDVM a 
                                      Inner Join PowerSpec b On a.powerSpecID = b.powerSpecID) 
                                      Inner Join BaseCodeNaming c On b.freqBCD = c.baseCD)
                                      Inner Join BaseCodeNaming s On a.saleStateBCD = s.baseCD)
                                      Inner Join DepartNation d On a.outdoorID=d.equipID
                                      Inner Join DOASConfigOutdoor e On a.outdoorID=e.outdoorID
                                      Where outdoorClass2BCD='{0}'
                                      And a.hvacTypeBCD='{1}'
                                      And a.outdoorClass3BCD='{2}'
                                      And a.saleStateBCD <> '01'
                                      And c.groupCD='04' And c.langBCD='{7}'
                                      And s.groupCD='05' And s.langBCD='{7}'
                                      And d.equipTypeBCD='02'
                                      And d.nationID = {6}
                                      And e.indoorID = {9} Order By a.coolingCpct, a.heatingCpct, b.phase;",
                                          class2,
                                          hvac,
                                          class3,
                                          capacity_cool,
                                          ratio,
                                          capacity_heat,
                                          Globals.MyNationID,
                                          Resources.LocalStrings.LanguageCode,
                                          selectString,
                                          strBuildingID);
            }

            try
            {
                // Globals.DBHandler.Command is shared, so parameters left by an earlier command
                // are cleared before this query runs. If the query throws, the method returns
                // false.
                Globals.DBHandler.Command.Parameters.Clear();
                result = Globals.DBHandler.GetDataSet(query);
            }
            catch (Exception ex)
            {
                return false;
            }
            // A fresh table is built on each call. Ratio columns hold text formatted with two
            // decimals.
            ds = new DataSet();
            table = new DataTable();
            table.Columns.Add("outdoorID");
            table.Columns.Add("modelNM");
            table.Columns.Add("coolingCpct");
            table.Columns.Add("heatingCpct");
            table.Columns.Add("powerSpec");
            table.Columns.Add("cbRateCool");
            table.Columns.Add("cbRateHeat");
            // orderField is the only typed column. It stores the unformatted cooling ratio as a
            // decimal.
            table.Columns.Add("orderField", typeof(decimal));
            table.Columns.Add("saleStateBCD");
            table.Columns.Add("cbHydroRateCool");
            table.Columns.Add("cbHydroRateHeat");

            // Rows are checked in query order. A row is added only when outRanged ends up true.
            foreach (DataRow r in result.Tables[0].Rows)
            {
                bool outRanged = false;

                // The check runs before the next row is examined, so the grid never shows more
                // than four models.
                if (table.Rows.Count >= 4)
                {
                    break;
                }

                double tempCoolingCpct = 0, tempHeatingCpct = 0;
                decimal tempCoolingRate = 0.00m, tempHeatingRate = 0.00m, cbRateCool = 0, cbRateHeat = 0, cbHydroCool = 0, cbHydroHeat = 0;

                // If a capacity fails to parse, it stays 0. A zero capacity takes the zero-ratio
                // branch below instead of dividing by zero.
                double.TryParse(r["coolingCpct"].ToString(), out tempCoolingCpct);
                double.TryParse(r["heatingCpct"].ToString(), out tempHeatingCpct);

                // Calculate the capacity cb rate
                if (tempCoolingCpct == 0)
                {
                    // A model with no cooling capacity gets both cooling ratios set to 0.
                    cbRateCool = 0;
                    cbHydroCool = 0;
                }
                else
                {
                    // The cooling ratio is the connected capacity as a percentage of the model
                    // capacity. For example, capacity_cool 28 with chkHySimops checked,
                    // hyd_cool_value 0 and model capacity 22.4 gives 28 / 22.4 * 100 = 125.
                    double cbRateCoolDouble = 0.0f, cbHydroRateCoolDouble = 0.0f;
                    if (chkHySimops.Checked)
                    {
                        cbRateCoolDouble = (capacity_cool + hyd_cool_value) / tempCoolingCpct * 100;
                    }
                    else
                    {
                        cbRateCoolDouble = (capacity_cool) / tempCoolingCpct * 100;
                    }
                    // The hydro cooling ratio always includes hyd_cool_value, whatever state
                    // chkHySimops is in.
                    cbHydroRateCoolDouble = ((capacity_cool_hyd + hyd_cool_value) / tempCoolingCpct * 100);
                    cbRateCool = Convert.ToDecimal(cbRateCoolDouble);
                    cbHydroCool = Convert.ToDecimal(cbHydroRateCoolDouble);
                }

                if (tempHeatingCpct == 0)
                {
                    cbRateHeat = 0;
                    cbHydroHeat = 0;
                }
                else
                {
                    // The heating ratios use the same percentage rule. For example, capacity_heat
                    // 30 against a model heating capacity of 25 gives 120.
                    double cbRateHeatDouble = (capacity_heat / tempHeatingCpct * 100);
                    double cbHydroRateHeatDouble = (capacity_heat_hyd / tempHeatingCpct * 100);
                    cbRateHeat = Convert.ToDecimal(cbRateHeatDouble);
                    cbHydroHeat = Convert.ToDecimal(cbHydroRateHeatDouble);
                }

                // volUpper acts as an upper bound on a ratio and volLower as a lower bound,
                // despite the local names. A null column leaves the bound at 0, and most branches
                // below then skip that bound.
                if (r["volUpper"] != DBNull.Value)
                    tempCoolingRate = Convert.ToDecimal(r["volUpper"].ToString());
                if (r["volLower"] != DBNull.Value)
                    tempHeatingRate = Convert.ToDecimal(r["volLower"].ToString());

                // Every DOAS candidate is accepted here, because the DOASConfigOutdoor join has
                // already narrowed the rows.
                if (bDOASOutdoor)
                {
                    outRanged = true;
                }
                else
                {
                    // A positive heating capacity marks a heat-capable model. Zero sends the row
                    // to the cool-only branch.
                    if (tempHeatingCpct > 0)
                    {
                        switch (this.HydroMode)
                        {
                            // For general indoors only, both ratios must lie within the
                            // numCombRatio range. CheckCombinationLimit, given the model's bounds,
                            // then has the final say. A HydroMode not listed in this switch leaves
                            // outRanged false.
                            case HydroMixMode.ALL_GENERAL_IDU: /*<<All general IDU>>*/
                                if (cbRateCool >= numCombRatio.Minimum && cbRateCool <= numCombRatio.Value &&
                                    cbRateHeat >= numCombRatio.Minimum && cbRateHeat <= numCombRatio.Value)
                                {
                                    outRanged = CheckCombinationLimit(cbRateCool, cbRateHeat, tempCoolingRate, tempHeatingRate);
                                }
                                break;

                            // With chkHySimops checked, the ratios already include hydro capacity
                            // from the earlier sum, so the same range check and
                            // CheckCombinationLimit apply.
                            case HydroMixMode.MIXED: /*<<Mixed>>*/
                                if (chkHySimops.Checked) /*<<Simultaneous supply and independent heating>>*/
                                {
                                    if (cbRateCool >= numCombRatio.Minimum && cbRateCool <= numCombRatio.Value &&
                                    cbRateHeat >= numCombRatio.Minimum && cbRateHeat <= numCombRatio.Value &&
                                    !bDOASOutdoor)
                                    {
                                        outRanged = CheckCombinationLimit(cbRateCool, cbRateHeat, tempCoolingRate, tempHeatingRate);
                                    }
                                }
                                else /*<<Working simultaneously (or Heating only)>>*/
                                {
                                    // Without chkHySimops, the general and hydro cooling ratios
                                    // are limited separately by numCombRatio.Value and
                                    // numHydroRatio.Value, and their sum is also checked.
                                    bool bCombCoolsGood = false;
                                    bool bCombHeatGood = false;
                                    bool bCoolCpctValid = false;
                                    // This requires a cooling-capable model and a combined cooling
                                    // ratio of at least 50. For example, 80 general plus 30 hydro
                                    // gives 110.
                                    if (tempCoolingCpct > 0 && ((cbRateCool +cbHydroCool) >= 50))
                                    {
                                        bCoolCpctValid = true;
                                    }

                                    if (cbRateCool <= numCombRatio.Value)
                                    {
                                        bCombCoolsGood = true;
                                    }

                                    if (cbHydroCool <= numHydroRatio.Value)
                                    {
                                        bCombHeatGood = true;
                                    }


                                    // These bounds are compared without a greater-than-zero guard.
                                    // A volLower of 0 therefore always passes, and a volUpper of 0
                                    // admits only a hydro ratio of 0. Accepted rows have their
                                    // heating ratio shown and saved as 0.00.
                                    if (bCombCoolsGood && bCombHeatGood && bCoolCpctValid && (cbRateCool + cbHydroCool) >= tempHeatingRate && cbHydroCool <= tempCoolingRate)
                                    {
                                        outRanged = true;
                                        cbRateHeat = 00.00m;
                                    }
                                }
                                break;

                            // In the all-hydro branch, when there is cooling load, both hydro
                            // ratios must be in range and pass CheckCombinationLimit.
                            case HydroMixMode.ALL_HYDRO_UNIT: /*<<All Hydro Unit>>*/
                                if (capacity_cool > 0)
                                {
                                    if (cbHydroCool >= numCombRatio.Minimum && cbHydroCool <= numCombRatio.Value &&
                                        cbHydroHeat >= numCombRatio.Minimum && cbHydroHeat <= numCombRatio.Value)
                                    {
                                        outRanged = CheckCombinationLimit(cbHydroCool, cbHydroHeat, tempCoolingRate, tempHeatingRate);
                                    }
                                }
                                else
                                {
                                    // With no cooling load, only the hydro heating ratio is
                                    // checked, then clipped by positive bounds. For example, 120
                                    // with volUpper 130 and volLower 50 is kept, while 140 is
                                    // dropped.
                                    if (cbHydroHeat >= numCombRatio.Minimum && cbHydroHeat <= numCombRatio.Value)
                                    {
                                        outRanged = true;
                                    }

                                    if ((tempCoolingRate > 0) && (cbHydroHeat > tempCoolingRate))
                                    {
                                        outRanged = false;
                                    }

                                    if ((tempHeatingRate > 0) && (cbHydroHeat < tempHeatingRate))
                                    {
                                        outRanged = false;
                                    }
                                }
                                break;
                        }
                    }
                    else /*<<cool only Outdoor>>*/
                    {
                        // A cool-only model in mixed mode must fit both the cooling ratio and a
                        // heating-side ratio within the numCombRatio range.
                        if (this.HydroMode == HydroMixMode.MIXED) /*<<Cool only에서 Mixed 조합의 경우 Combination Ratio와 Hyd_ Combination비교해서 모델리스트 추출>>*/
                        {
                            if (chkHySimops.Checked) /*<<Simultaneous supply and independent heating>>*/
                            {
                                // With chkHySimops checked, the range check uses cbRateHeat, but
                                // CheckCombinationLimit is given cbHydroHeat.
                                if (cbRateCool >= numCombRatio.Minimum
                                && cbRateCool <= numCombRatio.Value
                                && cbRateHeat >= numCombRatio.Minimum
                                && cbRateHeat <= numCombRatio.Value)
                                {
                                    if (!bDOASOutdoor)
                                        outRanged = CheckCombinationLimit(cbRateCool, cbHydroHeat, tempCoolingRate, tempHeatingRate);
                                    else
                                        outRanged = false;
                                }
                            }
                            else /*<<Working simultaneously (or Heating only)>>*/
                            {
                                // Without chkHySimops, both the range check and
                                // CheckCombinationLimit use the hydro heating ratio.
                                if (cbRateCool >= numCombRatio.Minimum
                                    && cbRateCool <= numCombRatio.Value
                                    && cbHydroHeat >= numCombRatio.Minimum
                                    && cbHydroHeat <= numCombRatio.Value)
                                {
                                    if (!bDOASOutdoor)
                                        outRanged = CheckCombinationLimit(cbRateCool, cbHydroHeat, tempCoolingRate, tempHeatingRate);
                                    else
                                        outRanged = false;
                                }
                            }
                        }
                        else
                        {
                            // In other modes, a cool-only model is judged only on its cooling
                            // ratio: it must be in range and inside any positive volUpper and
                            // volLower bounds.
                            if (cbRateCool >= numCombRatio.Minimum
                                && cbRateCool <= numCombRatio.Value)
                            {
                                outRanged = true;
                            }

                            if (tempCoolingRate > 0 && cbRateCool > tempCoolingRate)
                            {
                                outRanged = false;
                            }

                            if (tempHeatingRate > 0 && cbRateCool < tempHeatingRate)
                            {
                                outRanged = false;
                            }
                        }
                    }
                }


                // Power data is joined into a "phase,wire,powerSupply" text cell for display.
                if (outRanged)
                {
                    string phase = r["phase"].ToString();
                    string wire = r["wire"].ToString();
                    string powerSupply = r["powerSupply"].ToString();
                    string powerSpec = string.Format("{0},{1},{2}", phase, wire, powerSupply);

                    
                        // Ratios are formatted with two decimals, so 125 becomes "125.00".
                        // Capacities are converted through Units.ToDisplayCapacity before display.
                        table.Rows.Add(
                            r["outdoorID"],
                            r["modelNM"],
                            Units.ToDisplayCapacity(r["coolingCpct"]),
                            Units.ToDisplayCapacity(r["heatingCpct"]),
                            powerSpec,
                            string.Format("{0:0.00}", cbRateCool),
                            string.Format("{0:0.00}", cbRateHeat),
                            cbRateCool,
                            r["saleStateBCD"],
                            string.Format("{0:0.00}", cbHydroCool),
                            string.Format("{0:0.00}", cbHydroHeat));
                }
            }   // End foreach (DataRow r in result.Tables[0].Rows)

            // The grid is rebound to the new DataSet, replacing earlier candidates. The method
            // returns true even when no model passed, leaving the grid empty.
            ds.Tables.Add(table);
            ugrdOutdoors.DataSource = ds;

            return true;
        }

        /// <summary>
        /// Each newly activated candidate row loads the spec for its outdoorID.
        /// </summary>
        private void ugrdOutdoors_AfterRowActivate(object sender, EventArgs e)
        {
            string outdoorId = ugrdOutdoors.Rows[ugrdOutdoors.ActiveRow.Index].Cells["outdoorID"].Value.ToString();
            LoadOutdoorSpec(outdoorId);
        }
        #endregion

        #region Procedure

        #region Private
        /// <summary>
        /// OK 버튼을 눌렸을 때.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Ratios are kept as the grid's formatted text. "0.00" is the value for any ratio the
            // current mode does not use.
            string strOutdoorID;
            string cbRateCool = "0.00"; 
            string cbRateHeat = "0.00";
            string cbHyRateCool = "0.00";
            string cbHyRateHeat = "0.00";

            try
            {
                // Without a candidate row or an active row, a localized message is shown and
                // nothing is saved.
                if (this.ugrdOutdoors.Rows.Count == 0 || this.ugrdOutdoors.ActiveRow == null)
                {
                    MessageBox.Show(Resources.LocalStrings.GetLocalString(11032));
                    return;
                }
                // Any exception while reading cells here ends the click silently through the catch
                // below.
                strOutdoorID = ugrdOutdoors.ActiveRow.Cells["outdoorID"].Value.ToString();

                // Mixed mode with chkHySimops checked saves only the general ratios, because hydro
                // capacity was already folded into them. Without it, all four ratios are saved.
                // All-hydro mode saves only the hydro ratios.
                switch (this.HydroMode)
                {
                    case HydroMixMode.ALL_GENERAL_IDU: /*<<All general IDU>>*/
                        cbRateCool = ugrdOutdoors.ActiveRow.Cells["cbRateCool"].Value.ToString();
                        cbRateHeat = ugrdOutdoors.ActiveRow.Cells["cbRateHeat"].Value.ToString();
                        cbHyRateCool = "0.00";
                        cbHyRateHeat = "0.00";
                        break;

                    case HydroMixMode.MIXED: /*<<Mixed>>*/
                        if (chkHySimops.Checked)
                        {
                            cbRateCool = ugrdOutdoors.ActiveRow.Cells["cbRateCool"].Value.ToString();
                            cbRateHeat = ugrdOutdoors.ActiveRow.Cells["cbRateHeat"].Value.ToString();
                            cbHyRateCool = "0.00";
                            cbHyRateHeat = "0.00";
                        }
                        else
                        {
                            cbRateCool = ugrdOutdoors.ActiveRow.Cells["cbRateCool"].Value.ToString();
                            cbRateHeat = ugrdOutdoors.ActiveRow.Cells["cbRateHeat"].Value.ToString();
                            cbHyRateCool = ugrdOutdoors.ActiveRow.Cells["cbHydroRateCool"].Value.ToString();
                            cbHyRateHeat = ugrdOutdoors.ActiveRow.Cells["cbHydroRateHeat"].Value.ToString();
                        }
                        break;

                    case HydroMixMode.ALL_HYDRO_UNIT: /*<<All Hydro Unit>>*/
                        cbRateCool = "0.00";
                        cbRateHeat = "0.00";
                        cbHyRateCool = ugrdOutdoors.ActiveRow.Cells["cbHydroRateCool"].Value.ToString();
                        cbHyRateHeat = ugrdOutdoors.ActiveRow.Cells["cbHydroRateHeat"].Value.ToString();
                        break;

                    default:
                        cbRateCool = "0.00";
                        cbRateHeat = "0.00";
                        cbHyRateCool = "0.00";
                        cbHyRateHeat = "0.00";
                        break;
                }
            }
            catch (Exception ex)
            {
                return;
            }

            // The checks run in order and stop at the first failure, which returns without saving
            // and leaves the form open. The OAP duct check receives the active row's capacities
            // and the general ratios.
            if (!FinalChk_WallMounted())
                return;
            else if (!FinalChk_OAPDuct(ugrdOutdoors.ActiveRow.Cells["coolingCpct"].Value, ugrdOutdoors.ActiveRow.Cells["heatingCpct"].Value, cbRateCool, cbRateHeat))
                return;
            else
            {
                // The && operator short-circuits, so a later connection check runs only after the
                // earlier ones pass.
                if (FinalChk_DisabledConnection(strOutdoorID) && FinalChk_FJMPipingAvaliable(strOutdoorID) && FinalChk_IndoorConnectLimitation(strOutdoorID))
                {

                    // A non-null xmlOutdoorID means an existing outdoor is being edited. Otherwise
                    // a new outdoor element is created.
                    if (xmlOutdoorID != null)
                    {
                        //update
                        String dbOutdoorID = string.Empty;
                        // dbOutdoorID is captured before UpdateOutdoor runs, so it holds the model
                        // id stored before this save.
                        var xElement = XmlHandler.GetElementOfOutdoor(xmlOutdoorID);

                        if (xElement != null)
                            dbOutdoorID = xElement.Attribute("dbid").Value;

                        // When chkHySimops is disabled, the concurrent flag is saved as true
                        // whatever its check state. UpdateOutdoor takes the 46% flag before the
                        // hydro flag, which is the reverse of InsertNewOutdoor.
                        if (chkHySimops.Enabled)
                        {
                            UpdateOutdoor(strOutdoorID,
                                          cbRateCool,
                                          cbRateHeat,
                                          cbHyRateCool,
                                          cbHyRateHeat,
                                          chkApplyHA.Enabled && chkApplyHA.Checked,
                                          chkHySimops.Checked,
                                          IsDOASSelection,
                                          chkOpr5.Checked
                                          );
                        }
                        else
                        {
                            UpdateOutdoor(strOutdoorID,
                                          cbRateCool,
                                          cbRateHeat,
                                          cbHyRateCool,
                                          cbHyRateHeat,
                                          chkApplyHA.Enabled && chkApplyHA.Checked,
                                          true,
                                          IsDOASSelection,
                                          chkOpr5.Checked
                                          );
                        }

                        // The result of XmlHandler.UpdateOutdoorUnit is kept in _bUpdatedOutdoor.
                        _bUpdatedOutdoor = XmlHandler.UpdateOutdoorUnit(strOutdoorID, dbOutdoorID, xmlOutdoorID);


                        // Wiring information is cleared on every update of an existing outdoor.
                        XmlHandler.ClearWiringCbrkInfo(xmlOutdoorID);

                        // Accessories are cleared only when the chosen model id differs from the
                        // stored one.
                        if (string.Compare(strOutdoorID, dbOutdoorID) != 0)
                            XmlHandler.ClearOutdoorAccessories(xmlOutdoorID);
                    }
                    else
                    {
                        // new 
                        InsertNewOutdoor(strOutdoorID, cbRateCool, cbRateHeat,
                            cbHyRateCool, cbHyRateHeat,
                            chkHySimops.Checked,
                            chkApplyHA.Enabled && chkApplyHA.Checked,
                            IsDOASSelection,
                            chkOpr5.Checked
                            );
                    }

                    DialogResult = DialogResult.OK;

                    // The class and HVAC selections are recorded only when all four combos have a
                    // value. The dialog result is already OK either way.
                    if (cmbClass1.SelectedValue != null &&
                        cmbClass2.SelectedValue != null &&
                        cmbClass3.SelectedValue != null &&
                        cmbHvac.SelectedValue != null)
                    {
                        var c1bcd = cmbClass1.SelectedValue.ToString();
                        var c2bcd = cmbClass2.SelectedValue.ToString();
                        var c3bcd = cmbClass3.SelectedValue.ToString();
                        var hvacBcd = cmbHvac.SelectedValue.ToString();

                        DVMPro.Data.XmlHandler.WriteRecentOutdoorInfo(c1bcd, c2bcd, c3bcd, hvacBcd, chkApplyHA.Checked, chkHySimops.Checked, chkOpr5.Checked);
                    }
                    Close();
                }
            }
            return;
        }

        /// <summary>
        /// Close 버튼을 눌렸을 때
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Cancel closes the form without touching the XML.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        /// <summary>
        /// New outdoor information to xml table.
        /// </summary>
        /// <param name="outdoorID"></param>
        /// <param name="cbRateCool">Capacity Ratio for Cooling</param> 
        /// <param name="cbRateHeat">Capacity Ratio for Heating</param>
        /// <param name="cbHyRateCool">Hydro Capacity Ratio for Cooling</param> 
        /// <param name="cbHyRateHeat">Hydro Capacity Ratio for Heating</param>
        /// <param name="bHySimops">Flag for Hydro Simultaneous and independent</param>
        /// <param name="cbUseCpct46">Flag for Useing 46% applyment</param> 
        private void InsertNewOutdoor(string outdoorID,
            string cbRateCool,
            string cbRateHeat,
            string cbHyRateCool,
            string cbHyRateHeat,
            bool bHySimops,
            bool cbUseCpct46,
            bool isDOAS,
            bool cbOprCpct5)
        {
            // The building and unit layout elements are fetched once and reused for the whole
            // insert.
            var buildingElement = XmlHandler.GetElementOfBuilding(BuildingId);
            var unitElement = XmlHandler.GetElementOfUnitLayout();
            var indoorElements = unitElement.Elements(XmlHandler.DvmNameSpace + "indoor");

            // A new outdoor element is added under the building with a freshly created id, the
            // chosen model id, the name and ratios, the flags, and empty strings for the remaining
            // values.
            XmlHandler.AddElementOfOutdoor(buildingElement,
                                  XmlHandler.CreateId(XmlHandler.TypeOfElement.Outdoor).ToString(),
                                  outdoorID, txtName.Text, cbRateCool, cbRateHeat,
                                  cbHyRateCool, cbHyRateHeat, string.Empty, string.Empty,
                                  bHySimops, cbUseCpct46, isDOAS, cbOprCpct5,
                                  string.Empty, string.Empty, string.Empty, string.Empty, string.Empty
                                  );

            
            // Each indoor row is attached to the new outdoor unless its isOk cell reads exactly
            // "False".
            for (int index = 0; index < ugrdIndoors.Rows.Count; ++index)
            {
                // Only the text "False" skips a row. Any other value, including empty text, counts
                // as OK.
                if (ugrdIndoors.Rows[index].Cells["isOk"].Value.ToString() == bool.FalseString)
                {
                    continue;
                }
                var indoorId = ugrdIndoors.Rows[index].Cells["id"].Value.ToString();
                var idAttr = new XAttribute("id", indoorId);
                var indoor2Elements = unitElement.Descendants(XmlHandler.DvmNameSpace + "outdoor");

                RemoveConnectInfo(indoorId);

                // The query is evaluated here, and the indoor goes under whichever outdoor is last
                // in the unit layout. This is the new outdoor only if AddElementOfOutdoor places
                // it there. RemoveConnectInfo runs first so the id appears once.
                var target = indoor2Elements.Last();
                var indoor = new XElement(XmlHandler.DvmNameSpace + "indoor", idAttr);
                target.Add(indoor);
            }

            DialogResult = DialogResult.OK;
        }

        private void UpdateOutdoor(string outdoorID, 
            string cbRateCool,
            string cbRateHeat, 
            string cbHyRateCool,
            string cbHyRateHeat,
            bool bUseCpct46,
            bool bHySimopsEnabled,
            bool isDOAS,
            bool bOprCpct5)
        {
            // The outdoor element in the building is found by matching its id attribute to
            // xmlOutdoorID.
            var buildingElement = XmlHandler.GetElementOfBuilding(BuildingId);
            var unitElement = XmlHandler.GetElementOfUnitLayout();
            var indoorElements = unitElement.Elements(XmlHandler.DvmNameSpace + "indoor");

            var outdoorElements = buildingElement.Descendants(XmlHandler.DvmNameSpace + "outdoor")
                                                  .Where(a => a.Attribute("id").Value == xmlOutdoorID);
            // SingleOrDefault throws on more than one match and gives null on none. With null
            // nothing is changed, and DialogResult is not set here.
            var el = outdoorElements.SingleOrDefault();
            if (el != null)
            {
                // Attribute(...).SetValue needs these attributes to exist already.
                // SetAttributeValue, used further down, creates the attribute if it is missing.
                el.Attribute("dbid").SetValue(ugrdOutdoors.ActiveRow.Cells["outdoorID"].Value.ToString());
                el.Attribute("name").SetValue(txtName.Text);
                el.Attribute("cbRateCool").SetValue(cbRateCool);
                el.Attribute("cbRateHeat").SetValue(cbRateHeat);
                el.Attribute("cbUseCpct46").SetValue(bUseCpct46 ? "1" : "0");
                // sysType is "DOAS" for a DOAS selection and empty otherwise. The flags are stored
                // as "1" or "0".
                el.SetAttributeValue("sysType", isDOAS ? "DOAS" : string.Empty);
                el.SetAttributeValue("cbHyRateCool", cbHyRateCool);
                el.SetAttributeValue("cbHyRateHeat", cbHyRateHeat);
                el.SetAttributeValue("cbHyConcurrent", bHySimopsEnabled ? "1" : "0");
                el.SetAttributeValue("cbOprCpct5", bOprCpct5 ? "1" : "0");

                XElement elOutdoor = null;
                indoorElements = unitElement.Elements(XmlHandler.DvmNameSpace + "indoor");
                var elOutdoors = unitElement.Descendants(XmlHandler.DvmNameSpace + "outdoor");

                // The loop finds the unit-layout outdoor with the same id as the building element
                // being edited.
                foreach (var outdoor in elOutdoors)
                {
                    bool isOne = outdoor.Attribute("id").Value == xmlOutdoorID;

                    if (isOne)
                    {
                        elOutdoor = outdoor;
                        break;
                    }
                }

                if (elOutdoor != null)
                {
                    List<string> existIndoorList = new List<string>();

                    // Attach new groups.
                    for (int index = 0; index < ugrdIndoors.Rows.Count; ++index)
                    {
                        // Every accepted row is detached from wherever it was and attached to this
                        // outdoor, and its id is recorded in existIndoorList.
                        if (ugrdIndoors.Rows[index].Cells["isOk"].Value.ToString() == bool.FalseString)
                        {
                            continue;
                        }
                        var indoorID = ugrdIndoors.Rows[index].Cells["id"].Value.ToString();
                        var idAttr = new XAttribute("id", indoorID);
                        var indoor = new XElement(XmlHandler.DvmNameSpace + "indoor", idAttr);

                        RemoveConnectInfo(indoorID);

                        elOutdoor.Add(indoor);
                        existIndoorList.Add(indoorID);
                    }

                    // find disconnected indoor list.
                    var elOutdoorInUnitLayout = XmlHandler.GetElementOfOutdoorInUnitLayout(elOutdoor.Attribute("id").Value);
                    // This selects indoors under this outdoor that were not attached in this pass.
                    // For example, a previously connected row now marked isOk "False" ends up
                    // here.
                    var disconnectedIndoorElements = elOutdoorInUnitLayout
                        .Descendants(XmlHandler.DvmNameSpace + "indoor")
                        .Where(indoor => existIndoorList.Contains(indoor.Attribute("id").Value) == false);

                    // The ids are added to the _disConnectedIDList field, which keeps its earlier
                    // entries.
                    foreach (var element in disconnectedIndoorElements)
                    {
                        _disConnectedIDList.Add(element.Attribute("id").Value);
                    }

                    // The disconnected indoors are removed from this outdoor.
                    disconnectedIndoorElements.Remove();
                    // Every id in the list is then re-added directly under the unit layout as an
                    // unattached indoor.
                    foreach (var indoorId in _disConnectedIDList)
                    {
                        var indoor = new XElement(XmlHandler.DvmNameSpace + "indoor", new XAttribute("id", indoorId));
                        unitElement.Add(indoor);
                    }

                    DialogResult = DialogResult.OK;
                }
             }
        }

        private void RemoveConnectInfo(String targetID)
        {
            // The helper removes every indoor element with the target id from the unit layout, so
            // a caller can attach that id exactly once.
            var unitElement = XmlHandler.GetElementOfUnitLayout();
            var indoorElements = unitElement.Elements(XmlHandler.DvmNameSpace + "indoor");
            var idAttr = new XAttribute("id", targetID);
            var indoor = new XElement(XmlHandler.DvmNameSpace + "indoor", idAttr);

            // Descendants reaches both indoors nested under outdoors and those directly under the
            // unit layout.
            var indoorList = unitElement.Descendants(XmlHandler.DvmNameSpace + "indoor")
                                         .Where(a => a.Attribute("id").Value == targetID);

            // Remove on this query first collects the matches and then detaches them, so removing
            // while enumerating does not skip elements.
            indoorList.Remove();

            indoorElements.Where(o => o.Attribute("id").Value == targetID).Remove();
        }

        #endregion
    }
}
