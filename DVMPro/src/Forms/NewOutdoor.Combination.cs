/*
 * Supports the outdoor-unit selection form. It sets the hydro and combination ratio limits,
 * removes indoor units, runs the final checks for OAP ducts and wall-mounted units, and loads the
 * default class selections. Removing indoor rows recomputes HydroMode from the remaining indoor
 * IDs, then refreshes the combinations, models and DOAS status in that order. Each final check
 * returns false and writes a localized message to the status label when a limit is broken. Default
 * class codes come either from the recent outdoor info or from the saved XML element plus a
 * database lookup, and are applied to a combo box only if it holds a matching item.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using DVMPro.Resources;

#endregion

namespace DVMPro.Forms
{
    public partial class NewOutdoor : Form
    {
        #region Private Method
        #region Hydro Validation

        /// <summary>
        /// Load each combination limit from hydromode
        /// </summary>
        private void LoadHydroCombinationLimit(bool bOutdoorEHS = false)
        {
            // In mixed mode the combination ratio is reset to 1–100 only when the
            // simultaneous-operation box is off, and the hydro ratio tops out at 80 unless
            // _bEHSHydroSelection is set, which allows 100.
            if (HydroMode == HydroMixMode.MIXED)
            {
                if (!chkHySimops.Checked)
                {
                    numCombRatio.Minimum = 1;
                    numCombRatio.Maximum = 100;
                    numCombRatio.Value = 100;
                }

                if (!_bEHSHydroSelection)
                {
                    numHydroRatio.Minimum = 1;
                    numHydroRatio.Maximum = 80;
                    numHydroRatio.Value = 80;
                }
                else
                {
                    numHydroRatio.Minimum = 1;
                    numHydroRatio.Maximum = 100;
                    numHydroRatio.Value = 100;
                }
            }
            else
            {
                // Outside mixed mode only the hydro ratio is bounded, to 50–80 with a default of
                // 80. numCombRatio is left as it was.
                numHydroRatio.Minimum = 50;
                numHydroRatio.Maximum = 80;
                numHydroRatio.Value = 80;
            }
        }

        private void numHydroRatio_ValueChanged(object sender, EventArgs e)
        {
            if (HydroMode == HydroMixMode.MIXED && !chkHySimops.Checked)
            {
                // Keeps the combination and hydro ratios summing to at least 50 by raising the
                // hydro minimum. For example, combination 20 and hydro 25 sum to 45, so the
                // minimum becomes 25 + 5 = 30, and NumericUpDown pulls Value up to that new
                // minimum.
                if (numCombRatio.Value + numHydroRatio.Value < 50)
                    numHydroRatio.Minimum = numHydroRatio.Value + (50 - (numCombRatio.Value + numHydroRatio.Value));
                else
                    numHydroRatio.Minimum = 1;
            }
            // Recalculation runs on every change, whatever the mode.
            CalcCombinationHydro();
        }
        #endregion
        #region Indoor Handling
        private void btnAddIndoor_Click(object sender, EventArgs e)
        {
            this.Hide();
            // Setting Retry, rather than OK or Cancel, is how the code that showed this form can
            // tell that more indoor units were requested.
            this.DialogResult = DialogResult.Retry;
        }

        private void btnRemoveIndoor_Click(object sender, EventArgs e)
        {
            if (ugrdIndoors.Selected.Rows != null)
            {
                // Selected rows are copied into a list first, because deleting rows while
                // enumerating Selected.Rows would change the collection being walked.
                List<UltraGridRow> removeIndoorRows = new List<UltraGridRow>();
                foreach (UltraGridRow ugr in ugrdIndoors.Selected.Rows)
                {
                    removeIndoorRows.Add(ugr);
                }

                foreach (UltraGridRow ugr in removeIndoorRows)
                {
                    // Matches Indoors entries to the grid row by comparing the "id" values as
                    // strings. ToArray below materializes the lazy query so that Indoors is not
                    // modified while it is being enumerated.
                    var cell = from ugc in Indoors
                               where ugc.Row.GetCellValue("id").ToString() == ugr.GetCellValue("id").ToString()
                               select ugc;

                    if (cell.Count() > 0)
                    {
                        foreach (var ugc in cell.ToArray())
                        {
                            Indoors.Remove(ugc);
                        }
                    }
                    // Passing false deletes the row without showing a confirmation prompt.
                    ugr.Delete(false);
                }

                // After removal, the hydro mode is recomputed from the indoor IDs that remain, so
                // the enabled combinations and model list match the new set of indoors.
                List<string> indoorIDs = new List<string>();
                foreach (UltraGridCell ugc in Indoors)
                    indoorIDs.Add(ugc.Row.GetCellValue("indoorID").ToString());

                HydroMode = (HydroMixMode)DVMPro.Data.HydroUtility.CheckHydroStatus(indoorIDs);
                EnableCombinations();
                LoadAppropriateModels();
                CheckDOASConnection();
            }
        }
        #endregion
        #region OAP Duct Validation
        /// <summary>
        /// Checks combination ratios and OAP duct capacity share. Capacities that fail to convert
        /// and rates that fail to parse count as 0. Rows whose isOAPDuct is "1" or "true" (any
        /// case) are counted and their original capacities summed; the other rows are counted
        /// separately. If there are no OAP duct rows, the check passes.
        /// </summary>
        private bool FinalChk_OAPDuct(object objCoolingCpct, object objHeatingCpct, string cbRateCool, string cbRateHeat)
        {
            int otherIndoorCount = 0;
            int oapDuctCount = 0;
            double outdoorCoolingCpct = 0;
            double outdoorHeatingCpct = 0;
            double totalOAPCpctCool = 0;
            double totalOAPCpctHeat = 0;
            double cbRateCoolConvert = 0;
            double cbRateHeatConvert = 0;

            try{ outdoorCoolingCpct = Convert.ToDouble(objCoolingCpct); } catch (Exception) { };
            try { outdoorHeatingCpct = Convert.ToDouble(objHeatingCpct);  } catch (Exception){};

            if (!double.TryParse(cbRateCool, out cbRateCoolConvert))
                cbRateCoolConvert = 0d;

            if (!double.TryParse(cbRateHeat, out cbRateHeatConvert))
                cbRateHeatConvert = 0d;

            foreach (UltraGridRow ugr in this.ugrdIndoors.Rows)
            {
                string oapDuct = ugr.GetCellValue("isOAPDuct").ToString();
                if (oapDuct == "1" || String.Compare(oapDuct, "true", true) == 0)
                {
                    oapDuctCount++;

                    double tmpCoolingCpct = 0;
                    double tmpHeatingCpct = 0;

                    if (ugr.GetCellValue("oriCoolingCpct") != null && ugr.GetCellValue("oriCoolingCpct") != DBNull.Value)
                    {
                        double.TryParse(ugr.GetCellValue("oriCoolingCpct").ToString(), out tmpCoolingCpct);
                    }

                    if (ugr.GetCellValue("oriHeatingCpct") != null && ugr.GetCellValue("oriHeatingCpct") != DBNull.Value)
                    {
                        double.TryParse(ugr.GetCellValue("oriHeatingCpct").ToString(), out tmpHeatingCpct);
                    }

                    totalOAPCpctCool += tmpCoolingCpct;
                    totalOAPCpctHeat += tmpHeatingCpct;
                }
                else
                {
                    ++otherIndoorCount;
                }
            }


            // With only OAP ducts connected, both the cooling and heating combination rates must
            // lie within 50–100.
            if (oapDuctCount > 0 && otherIndoorCount <= 0)
            {
                if (cbRateCoolConvert < 50 || cbRateCoolConvert > 100 || cbRateHeatConvert < 50 || cbRateHeatConvert > 100)
                {
                    this.SetStatusLabel(LocalStrings.GetLocalString(30519));
                    return false;
                }
            }
            else if (oapDuctCount > 0 && otherIndoorCount > 0)
            {
                // Any of these grid summaries that fails to parse ends the check with false and no
                // status message.
                double oriCoolingTC = 0d;
                double oriHeatingTC = 0d;
                double oriCoolingTCHydro = 0d;
                double oriHeatingTCHydro = 0d;
                double coolingVTHydro = 0d;

                if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriCoolingTC"].Value.ToString(), out oriCoolingTC))
                {
                    return false;
                }

                if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriHeatingTC"].Value.ToString(), out oriHeatingTC))
                {
                    return false;
                }

                if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriCoolingTCHydro"].Value.ToString(), out oriCoolingTCHydro))
                {
                    return false;
                }

                if (!double.TryParse(ugrdIndoors.Rows.SummaryValues["oriHeatingTCHydro"].Value.ToString(), out oriHeatingTCHydro))
                {
                    return false;
                }

                // coolingVTHydro is parsed only when that summary exists; otherwise it stays 0.
                if(ugrdIndoors.Rows.SummaryValues["coolingVTHydro"] != null && !double.TryParse(ugrdIndoors.Rows.SummaryValues["coolingVTHydro"].Value.ToString(), out coolingVTHydro))
                {
                    return false;
                }

                if (chkHySimops.Checked && oriCoolingTCHydro <= 0)
                    oriCoolingTCHydro = coolingVTHydro;

                // When simultaneous operation is on, or there is no hydro capacity in either mode,
                // neither rate may exceed 100.
                if (chkHySimops.Checked || (!(oriCoolingTCHydro > 0) && !(oriHeatingTCHydro > 0)))
                {
                    if (cbRateCoolConvert > 100 || cbRateHeatConvert > 100)
                    {
                        this.SetStatusLabel(LocalStrings.GetLocalString(30499));
                        return false;
                    }
                }

                bool bPass = true;

                // OAP capacity must not exceed 30% of the outdoor capacity in either mode. For
                // example, 35 of 100 gives 0.35 and fails. A zero outdoor capacity skips the
                // ratio, which avoids dividing by zero.
                if (outdoorCoolingCpct > 0 && (totalOAPCpctCool / outdoorCoolingCpct) > 0.3)
                {
                    bPass = false;
                }

                if (outdoorHeatingCpct > 0 && (totalOAPCpctHeat / outdoorHeatingCpct) > 0.3)
                {
                    bPass = false;
                }

                if (!bPass)
                {
                    this.SetStatusLabel(LocalStrings.GetLocalString(30518));
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// A bound of 0 or less disables that side of the check. For example, with upper 130 and
        /// lower 50, cooling 120 and heating 45 returns false because heating is below 50.
        /// </summary>
        private bool CheckCombinationLimit(decimal cbRateCool, decimal cbRateHeat, decimal volUpper, decimal volLower)
        {
            if (volUpper > 0)
            {
                if (cbRateCool > volUpper || cbRateHeat > volUpper)
                    return false;
            }
            if (volLower > 0)
            {
                if (cbRateCool < volLower || cbRateHeat < volLower)
                    return false;
            }
            return true;
        }
        #endregion
        /// <summary>
        /// Runs only for a DOAS selection with more than one indoor row. The message depends on
        /// whether more than one row is flagged as DOAS.
        /// </summary>
        private void CheckDOASConnection()
        {
            if (!IsDOASSelection)
                return;

            if (ugrdIndoors.Rows.Count > 1)
            {
                var validDOASIndoors = from _r in ugrdIndoors.Rows
                                       where _r.GetCellValue("isDOAS").ToString() == "1"
                                       select _r;
                if (validDOASIndoors.Count() > 1)
                {
                    this.SetStatusLabel(LocalStrings.GetLocalString(30613));
                }
                else
                {
                    this.SetStatusLabel(LocalStrings.GetLocalString(30614));
                }

                DataSet ds = ugrdOutdoors.DataSource as DataSet;
                if (ds != null)
                {
                    // In both cases the first table of the outdoor grid's data set is emptied, so
                    // outdoor models listed earlier no longer show.
                    ds.Tables[0].Rows.Clear();
                }
            }
        }

        /// <summary>
        /// The defaults are simultaneous operation on and the other two options off. Without a
        /// saved outdoor ID, all values come from the recent outdoor info.
        /// </summary>
        private void LoadDefaultClassInfo()
        {
            bool cbUseCpct46 = false;
            bool cbHyConcurrent = true;
            bool cbOprCpct5 = false;

            string outdoorClass1BCD = string.Empty;
            string outdoorClass2BCD = string.Empty;
            string outdoorClass3BCD = string.Empty;
            string hvacTypeBCD = string.Empty;

            if (String.IsNullOrEmpty(this.xmlOutdoorID))
            {
                DVMPro.Data.XmlHandler.GetRecentOutdoorInfo(ref outdoorClass1BCD, ref outdoorClass2BCD, ref outdoorClass3BCD, ref hvacTypeBCD, ref cbUseCpct46, ref cbHyConcurrent, ref cbOprCpct5);
            }
            else
            {
                string outdoorID = DVMPro.Data.XmlHandler.GetOutdoorDBID(this.xmlOutdoorID);
                var targetElement = DVMPro.Data.XmlHandler.GetElementOfOutdoor(this.xmlOutdoorID);

                if (targetElement != null && !String.IsNullOrEmpty(outdoorID))
                {
                    // The stored ID string is rebuilt as a list of plain integers before it goes
                    // into the SQL. A null result skips the query and leaves the class codes
                    // empty.
                    string idList = FormatOutdoorIDList(outdoorID);
                    if (idList != null)
                    {
                        string query = String.Format(@"Select outdoorClass2BCD,hvacTypeBCD,outdoorClass3BCD From OutdoorDVM where outdoorID in ({0})", idList);
                        DataTable dtTemp = Globals.DBHandler.GetDataSet(query).Tables[0];

                        if (dtTemp.Rows.Count > 0)
                        {
                            // Only the first returned row is used. The class 1 code is the first
                            // two characters of that row's class 2 code.
                            outdoorClass1BCD = dtTemp.Rows[0]["outdoorClass2BCD"].ToString().Substring(0, 2);
                            outdoorClass2BCD = dtTemp.Rows[0]["outdoorClass2BCD"].ToString();
                            outdoorClass3BCD = dtTemp.Rows[0]["outdoorClass3BCD"].ToString();
                            hvacTypeBCD = dtTemp.Rows[0]["hvacTypeBCD"].ToString();
                        }
                    }

                    if (targetElement.Attribute("cbHyConcurrent") != null)
                    {
                        // Only "1" or the exact text of bool.TrueString counts as true. The
                        // comparison is case-sensitive, so lowercase "true" gives false.
                        cbHyConcurrent = targetElement.Attribute("cbHyConcurrent").Value == "1" ||
                                            targetElement.Attribute("cbHyConcurrent").Value == bool.TrueString ? true : false;
                    }

                    // The HA option is read from the XML only while its check box is enabled;
                    // otherwise it stays false.
                    if (targetElement.Attribute("cbUseCpct46") != null && chkApplyHA.Enabled)
                    {
                        cbUseCpct46 = targetElement.Attribute("cbUseCpct46").Value == "1" ||
                                        targetElement.Attribute("cbUseCpct46").Value == bool.TrueString ? true : false;
                    }

                    if (targetElement.Attribute("cbOprCpct5") != null)
                    {
                        cbOprCpct5 = targetElement.Attribute("cbOprCpct5").Value == "1" ||
                                        targetElement.Attribute("cbOprCpct5").Value == bool.TrueString ? true : false;
                        // Applied right away. Setting it to true from unchecked raises
                        // chkOpr5_CheckedChanged, which opens the guide dialog.
                        chkOpr5.Checked = cbOprCpct5;
                    }
                }
            }

            // Each combo box is set only if an item's first column equals the code; otherwise the
            // current selection is kept.
            if (cmbClass1.Items.Count > 0)
            {
                if (cmbClass1.Items.Cast<DataRowView>().Any(_item => _item.Row.ItemArray[0] as string == outdoorClass1BCD))
                {
                    cmbClass1.SelectedValue = outdoorClass1BCD;
                }
            }

            if (cmbClass2.Items.Count > 0)
            {
                if (cmbClass2.Items.Cast<DataRowView>().Any(_item => _item.Row.ItemArray[0] as string == outdoorClass2BCD))
                {
                    cmbClass2.SelectedValue = outdoorClass2BCD;
                }
            }
            if (cmbHvac.Items.Count > 0)
            {
                if (cmbHvac.Items.Cast<DataRowView>().Any(_item => _item.Row.ItemArray[0] as string == hvacTypeBCD))
                {
                    cmbHvac.SelectedValue = hvacTypeBCD;
                }
            }
            if (cmbClass3.Items.Count > 0)
            {
                if (cmbClass3.Items.Cast<DataRowView>().Any(_item => _item.Row.ItemArray[0] as string == outdoorClass3BCD))
                {
                    cmbClass3.SelectedValue = outdoorClass3BCD;
                }
            }

            // Disabled check boxes keep their current state. chkOpr5 was already applied above,
            // and only when the attribute exists.
            if(chkApplyHA.Enabled)
                chkApplyHA.Checked = cbUseCpct46;
            if(chkHySimops.Enabled)
                chkHySimops.Checked = cbHyConcurrent;
        }

        /// <summary>
        /// Splits on commas and parses each trimmed part as a long using the invariant culture. Any
        /// part that fails, an empty one included, makes the whole result null. For example, " 12,
        /// 7" becomes "12,7", while "12,,7" returns null.
        /// </summary>
        private static string FormatOutdoorIDList(string ids)
        {
            List<string> values = new List<string>();
            foreach (string part in ids.Split(','))
            {
                long value;
                if (!long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    return null;
                values.Add(value.ToString(CultureInfo.InvariantCulture));
            }
            return String.Join(",", values);
        }
        #endregion

        #region Public Method
        #region Cassette validation
        /// <summary>
        /// Fails when more than 32 indoor rows are wall-mounted. Convert.ToString turns a null cell
        /// into an empty string, so such rows are not counted.
        /// </summary>
        private bool FinalChk_WallMounted()
        {
            var _iResult = from _r in ugrdIndoors.Rows
                           where String.Compare(Convert.ToString(_r.GetCellValue("isWallmounted")), "1") == 0
                           select _r;

            if (_iResult.Count() > 32)
            {
                this.SetStatusLabel(LocalStrings.GetLocalString(30635));
                return false;
            }

            return true;
        }
        #endregion
        #endregion

        private void chkOpr5_CheckedChanged(object sender, EventArgs e)
        {
            // The guide dialog is shown modally and only when the box becomes checked, not when it
            // is cleared.
            if (chkOpr5.Checked)
            {
                OprCpct5Guide popUp = new OprCpct5Guide();
                popUp.ShowDialog();
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// Form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
