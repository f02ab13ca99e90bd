/*
 * Confirms revised capacities for one outdoor unit, its indoor units and its hydro units, and
 * writes them back into the XML elements that XmlHandler returns. The outdoor values come from
 * fields, and the per-unit values come from the udsIndoor and udsHydro data-source rows. Pressing
 * OK writes everything and closes the form with DialogResult.OK, while Cancel closes it without
 * writing. The grid handlers add footer totals, check hydro flow rates against per-row limits and
 * control airflow mode. Airflow mode can be set one cell at a time or in bulk through the column
 * filter dropdown, and each change goes to XmlHandler.UpdateAirflowMode.
 * ugrdIndoors_InitializeLayout creates the airflow value lists that the filter dropdown and row
 * initialization rely on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using DVMPro.UserControls;
using Infragistics.Win;
using DVMPro.Data;
using System.Xml.Linq;
using System.Linq;
using DVMPro.Resources;
using Infragistics.Win.UltraWinDataSource;

namespace DVMPro.Forms
{
    public partial class AbilityRevGeneralHydroNoSimops : Form
    {
        /// <summary>
        /// Writes every value shown in the form into the project XML, and only then sets
        /// DialogResult and closes, so a caller that checks for OK can rely on the XML having been
        /// updated.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // The element must already have sctc and shtc attributes. XElement.Attribute returns
            // null for a missing attribute, so SetValue on it would throw. SetAttributeValue, used
            // for the other keys, creates the attribute when it is missing.
            XElement elemOutdoor = XmlHandler.GetElementOfOutdoor(_outdoorId.ToString());

            // When cbHyConcurrent is present and equals "0", the heating totals come from the
            // hydro fields _hyHtc and _hyMaxHtc. In every other case, including when the attribute
            // is absent, they come from the outdoor fields. Cooling always uses the outdoor
            // fields.
            if (elemOutdoor.Attribute("cbHyConcurrent") != null && elemOutdoor.Attribute("cbHyConcurrent").Value == "0")
            {
                elemOutdoor.Attribute("sctc").SetValue(_odrSctc);	    // 실외기 SCTC (냉방 Sensible Total Capacity)
                elemOutdoor.Attribute("shtc").SetValue(_hyHtc);		// 실외기 SHTC (난방 Sensible Heat Total Capacity)
                elemOutdoor.SetAttributeValue("sMaxCtc", _odrMaxSctc);
                elemOutdoor.SetAttributeValue("sMaxHtc", _hyMaxHtc);
            }
            else
            {
                elemOutdoor.Attribute("sctc").SetValue(_odrSctc);
                elemOutdoor.Attribute("shtc").SetValue(_odrShtc);
                elemOutdoor.SetAttributeValue("sMaxCtc", _odrMaxSctc);
                elemOutdoor.SetAttributeValue("sMaxHtc", _odrMaxShtc);
            }

            // With altitude correction off, the alt attribute is kept but set to an empty string,
            // so any altitude stored earlier is cleared.
            if (_bAltitudeCorrection)
            {
                elemOutdoor.SetAttributeValue("alt", _dLastAltitude);
            }
            else
            {
                elemOutdoor.SetAttributeValue("alt", string.Empty);
            }

            // The last outdoor cooling and heating dry-bulb temperatures are stored whichever
            // branches ran above.
            elemOutdoor.SetAttributeValue("sOdrCdbt", _dLastOdrCdbt);
            elemOutdoor.SetAttributeValue("sOdrHdbt", _dLastOdrHdbt);

            // Each indoor row is matched to its XML element by the id cell. Capacities pass
            // through Units.ToInnerCapacity and temperatures through Units.ToInnerTemperature. The
            // three max values are copied as the grid holds them, with no unit conversion.
            foreach (UltraDataRow row in udsIndoor.Rows)
            {
                //Capacity 입력
                XElement elemIndoor = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());
                elemIndoor.SetAttributeValue("sctc", Units.ToInnerCapacity(row.GetCellValue("sCoolingTC")));
                elemIndoor.SetAttributeValue("scshc", Units.ToInnerCapacity(row.GetCellValue("sCoolingSHC")));
                elemIndoor.SetAttributeValue("shtc", Units.ToInnerCapacity(row.GetCellValue("sHeatingTC")));
                elemIndoor.SetAttributeValue("cwb", Units.ToInnerTemperature(row.GetCellValue("coolingTempWB")));
                elemIndoor.SetAttributeValue("hdb", Units.ToInnerTemperature(row.GetCellValue("heatingTempDB")));
                elemIndoor.SetAttributeValue("sMaxCtc", row.GetCellValue("sMaxCtc"));
                elemIndoor.SetAttributeValue("sMaxCshc", row.GetCellValue("sMaxCshc"));
                elemIndoor.SetAttributeValue("sMaxHtc", row.GetCellValue("sMaxHtc"));
            }

            // Hydro rows are written into indoor elements too. Sensible cooling and max sensible
            // cooling are always stored as a converted zero, and the cwb and hdb temperatures are
            // blanked, whatever the row contains.
            foreach (UltraDataRow row in udsHydro.Rows)
            {
                //Capacity 입력
                XElement elemIndoor = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());
                elemIndoor.SetAttributeValue("sctc", Units.ToInnerCapacity(row.GetCellValue("sCoolingTC")));
                elemIndoor.SetAttributeValue("scshc", Units.ToInnerCapacity(0d));
                elemIndoor.SetAttributeValue("shtc", Units.ToInnerCapacity(row.GetCellValue("sHeatingTC")));
                elemIndoor.SetAttributeValue("cwb", string.Empty);
                elemIndoor.SetAttributeValue("hdb", string.Empty);
                elemIndoor.SetAttributeValue("sMaxCtc", row.GetCellValue("sMaxCtc"));
                elemIndoor.SetAttributeValue("sMaxCshc", Units.ToInnerCapacity(0d));
                elemIndoor.SetAttributeValue("sMaxHtc", row.GetCellValue("sMaxHtc"));
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Leaves the XML untouched; nothing from the grids or fields is written.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Adds six Sum footers to the indoor grid, for the three rated and three revised capacity
        /// columns. Each is formatted with Units.CapacityFormat, right-aligned and fixed at the
        /// bottom.
        /// </summary>
        private void ugrdIndoors_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = ugrdIndoors.DisplayLayout.Bands[0];
            SummarySettings summTotalCoolingTC = band.Summaries.Add("coolingTC", SummaryType.Sum, band.Columns["coolingTC"], SummaryPosition.UseSummaryPositionColumn);
            summTotalCoolingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            summTotalCoolingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            summTotalCoolingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalCoolingSHC = band.Summaries.Add("coolingSHC", SummaryType.Sum, band.Columns["coolingSHC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalCoolingSHC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalCoolingSHC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalCoolingSHC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalHeatingTC = band.Summaries.Add("heatingTC", SummaryType.Sum, band.Columns["heatingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalHeatingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalHeatingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalHeatingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalSCoolingTC = band.Summaries.Add("sCoolingTC", SummaryType.Sum, band.Columns["sCoolingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalSCoolingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalSCoolingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalSCoolingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalSCoolingSHC = band.Summaries.Add("sCoolingSHC", SummaryType.Sum, band.Columns["sCoolingSHC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalSCoolingSHC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalSCoolingSHC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalSCoolingSHC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalSHeatingTC = band.Summaries.Add("sHeatingTC", SummaryType.Sum, band.Columns["sHeatingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalSHeatingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalSHeatingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalSHeatingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            band.SummaryFooterCaption = "Totals";

            // Both lists are built only once, so running the layout again reuses the same
            // instances. Only the normal list is bound to the whole column; InitializeRow gives
            // the high list to individual rows.
            if (_airflowValueList == null)
            {
                _airflowValueList = Globals.CreateAirflowValueList();
            }

            if (_highAirflowValueList == null)
            {
                _highAirflowValueList = Globals.CreateHighAirflowValueListOnly();
            }

            e.Layout.Bands[0].Columns["airflowMode"].ValueList = _airflowValueList;
        }

        /// <summary>
        /// Adds four capacity Sum footers to the hydro grid. It also adds footers for the two
        /// outlet temperature columns, whose DisplayFormat of "-" shows a dash instead of the
        /// summed temperature.
        /// </summary>
        private void ugrdHydro_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            UltraGridBand band = ugrdHydro.DisplayLayout.Bands[0];
            SummarySettings summTotalCoolingTC = band.Summaries.Add("coolingTC", SummaryType.Sum, band.Columns["coolingTC"], SummaryPosition.UseSummaryPositionColumn);
            summTotalCoolingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            summTotalCoolingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            summTotalCoolingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalHeatingTC = band.Summaries.Add("heatingTC", SummaryType.Sum, band.Columns["heatingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalHeatingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalHeatingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalHeatingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalSCoolingTC = band.Summaries.Add("sCoolingTC", SummaryType.Sum, band.Columns["sCoolingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalSCoolingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalSCoolingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalSCoolingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumTotalSHeatingTC = band.Summaries.Add("sHeatingTC", SummaryType.Sum, band.Columns["sHeatingTC"], SummaryPosition.UseSummaryPositionColumn);
            sumTotalSHeatingTC.DisplayFormat = "{0:" + Units.CapacityFormat + "}";
            sumTotalSHeatingTC.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumTotalSHeatingTC.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumOutTempCooling = band.Summaries.Add("outTempCooling", SummaryType.Sum, band.Columns["outTempCooling"], SummaryPosition.UseSummaryPositionColumn);
            sumOutTempCooling.DisplayFormat = "-";
            sumOutTempCooling.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumOutTempCooling.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;

            SummarySettings sumOutTempHeating = band.Summaries.Add("outTempHeating", SummaryType.Sum, band.Columns["outTempHeating"], SummaryPosition.UseSummaryPositionColumn);
            sumOutTempHeating.DisplayFormat = "-";
            sumOutTempHeating.Appearance.TextHAlign = Infragistics.Win.HAlign.Right;
            sumOutTempHeating.SummaryDisplayArea = SummaryDisplayAreas.BottomFixed;


            band.SummaryFooterCaption = "Totals";
        }

        /// <summary>
        /// Key handling is delegated to AbilityRevUtility so that grids sharing this behaviour stay
        /// consistent.
        /// </summary>
        private void ugrdHydro_KeyDown(object sender, KeyEventArgs e)
        {
            AbilityRevUtility.HandleGridKeyDown(sender, e);
        }

       

        /// <summary>
        /// Checks only edits to the coolingLPM and heatingLPM columns. A new value that cannot be
        /// parsed counts as 0. A DBNull limit becomes -1, and when both limits are missing any
        /// value is accepted. Example: with min 10 and max 40, entering 45 or "abc" (taken as 0)
        /// shows the message and cancels the edit. With only max 40 set, min is -1, so 0 passes the
        /// lower check.
        /// </summary>
        private void ugrdHydro_BeforeCellUpdate(object sender, BeforeCellUpdateEventArgs e)
        {
            string[] cols = new string[2] { "coolingLPM", "heatingLPM" };

            if (cols.Contains(e.Cell.Column.Key))
            {
                double minFlowRate = 0;
                double maxFlowRate = 0;
                double flowRate = 0;

                double.TryParse(e.NewValue.ToString(), out flowRate);

                if (e.Cell.Row.Cells["minFlowRate"].Value != System.DBNull.Value)
                {
                    double.TryParse(e.Cell.Row.Cells["minFlowRate"].Value.ToString(), out  minFlowRate);
                }
                else
                {
                    minFlowRate = -1;
                }

                if (e.Cell.Row.Cells["maxFlowRate"].Value != System.DBNull.Value)
                {
                    double.TryParse(e.Cell.Row.Cells["maxFlowRate"].Value.ToString(), out  maxFlowRate);
                }
                else
                {
                    maxFlowRate = -1;
                }

                if (minFlowRate == -1 && maxFlowRate == -1)
                    return;

                if (flowRate < minFlowRate || (maxFlowRate != -1 && flowRate > maxFlowRate))
                {
                    MessageBox.Show(LocalStrings.GetLocalString(30489));
                    e.Cancel = true;
                }
            }
        }

		/// <summary>
		/// A click on empty grid space, meaning not on a cell, column header, band or either
		/// scrollbar, clears the active cell and the selection. This matters because
		/// BeforeRowFilterChanged applies to the selected cells, or to every row when none are
		/// selected.
		/// </summary>
		private void ugrdIndoors_MouseUp(object sender, MouseEventArgs e)
		{
			UltraGrid grid = sender as UltraGrid;

			UIElement element = grid.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));

			if (element == null)
				return;

			UltraGridCell cell = element.GetContext(typeof(UltraGridCell)) as UltraGridCell;
			UltraGridColumn column = element.GetContext(typeof(UltraGridColumn)) as UltraGridColumn;
			UltraGridBand band = element.GetContext(typeof(UltraGridBand)) as UltraGridBand;

			if (cell == null && column == null && band == null &&
				element.GetAncestor(typeof(RowScrollbarUIElement)) == null &&
				element.GetAncestor(typeof(ColScrollbarUIElement)) == null)
			{
				grid.ActiveCell = null;
				grid.Selected.Cells.Clear();
			}
		}

		/// <summary>
		/// Replaces the items in the filter dropdown with the airflow list items, turning it into
		/// an airflow mode picker. The column is not checked. _airflowValueList must already exist,
		/// which InitializeLayout ensures.
		/// </summary>
		private void ugrdIndoors_BeforeRowFilterDropDown(object sender, BeforeRowFilterDropDownEventArgs e)
		{
			e.ValueList.Reset();

			foreach (ValueListItem item in _airflowValueList.ValueListItems)
			{
				e.ValueList.ValueListItems.Add(item.DataValue, item.DisplayText);
			}
		}

		/// <summary>
		/// The filter is always cancelled, so no rows are hidden. Instead, the chosen value is read
		/// when there is exactly one condition, and rows whose AHUType is "NO" (case-insensitive)
		/// get airflowMode 1, 2 or 3. Any other value, or more than one condition, changes nothing.
		/// Example: picking data value 2 with cells selected in two "no" rows sets both rows to 2.
		/// </summary>
		private void ugrdIndoors_BeforeRowFilterChanged(object sender, BeforeRowFilterChangedEventArgs e)
		{
			e.Cancel = true;

			UltraGrid grid = sender as UltraGrid;

			string s = (e.NewColumnFilter.FilterConditions.Count == 1) ? e.NewColumnFilter.FilterConditions[0].CompareValue.ToString() : "";

			string ahuType;

			if(grid.Selected.Cells.Count == 0)
			{
				foreach (UltraGridRow row in grid.Rows)
				{
					ahuType = row.Cells["AHUType"].Value.ToString();

					if (string.Compare(ahuType, "NO", true) == 0)
					{
						if (s == "1")
							row.Cells["airflowMode"].Value = 1;
						else if (s == "2")
							row.Cells["airflowMode"].Value = 2;
                        else if (s == "3")
                            row.Cells["airflowMode"].Value = 3;
					}
				}
			}
			else
			{
				// A row with several selected cells is visited once per cell and simply gets the
				// same value again.
				foreach (UltraGridCell cell in grid.Selected.Cells)
				{
					ahuType = cell.Row.Cells["AHUType"].Value.ToString();

					if (string.Compare(ahuType, "NO", true) == 0)
					{
						if (s == "1")
							cell.Row.Cells["airflowMode"].Value = 1;
						else if (s == "2")
							cell.Row.Cells["airflowMode"].Value = 2;
                        else if (s == "3")
                            cell.Row.Cells["airflowMode"].Value = 3;
					}
				}
			}
		}

		/// <summary>
		/// Only airflowMode changes are passed on. A DBNull id or mode is sent to XmlHandler as an
		/// empty string.
		/// </summary>
		private void ugrdIndoors_AfterCellUpdate(object sender, CellEventArgs e)
		{
			if (string.Compare(e.Cell.Column.Key, "airflowMode", true) != 0)
				return;

			string id = e.Cell.Row.Cells["id"].Value == System.DBNull.Value ? string.Empty : e.Cell.Row.Cells["id"].Value.ToString();
			string airflowMode = e.Cell.Row.Cells["airflowMode"].Value == System.DBNull.Value ? string.Empty : e.Cell.Row.Cells["airflowMode"].Value.ToString();

			XmlHandler.UpdateAirflowMode(id, airflowMode);
		}

        // 두번째 표 AHU type 에 따라
        protected virtual void ugrdIndoors_InitializeRow(object sender, InitializeRowEventArgs e)
        {
            // Only the first initialization of a row is handled, so a mode the user chooses later
            // is not reset to 1 on reinitialization. Rows whose AHUType is not "NO" get the
            // high-airflow list and are set to mode 1.
            if (e.ReInitialize == true)
                return;

            // Any exception from reading or setting these cells is discarded, and the row keeps
            // whatever state it had reached.
            try
            {
                string ahuType = e.Row.Cells["AHUType"].Value.ToString();

                if (string.Compare(ahuType, "NO", true) != 0)
                {
                    e.Row.Cells["airflowMode"].ValueList = _highAirflowValueList;
                    e.Row.Cells["airflowMode"].Value = 1;
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Pressing Enter in either design-condition box copies a value to every indoor row (hydro
        /// rows are not touched). The box that raised the event decides the direction: the cooling
        /// wet-bulb box sets coolingTempWB, and any other TextBox sets heatingTempDB. Example:
        /// typing 19 in txtIdrCwbt and pressing Enter sets coolingTempWB to 19 in every row.
        /// </summary>
        protected virtual void IndoorDesignConditions_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bool bIsCooling = true;

                TextBox txtBox = sender as TextBox;

                if (txtBox == null)
                    return;

                bIsCooling = txtBox == txtIdrCwbt; //Click the Cooling, 

                // -1000 marks a box that is empty or unparseable, and such a box leaves the row
                // values unchanged.
                double coolingWB = -1000;
                double heatingDB = -1000;

                if (!string.IsNullOrEmpty(txtIdrCwbt.Text))
                {
                    if (!double.TryParse(txtIdrCwbt.Text, out coolingWB))
                        coolingWB = -1000;
                }

                if (!string.IsNullOrEmpty(txtIdrHdbt.Text))
                {
                    if (!double.TryParse(txtIdrHdbt.Text, out heatingDB))
                        heatingDB = -1000;
                }

                foreach (UltraDataRow row in udsIndoor.Rows)
                {
                    if (bIsCooling)
                    {
                        if (coolingWB != -1000)
                        {
                            row.SetCellValue("coolingTempWB", coolingWB);
                        }
                    }
                    else
                    {
                        if (heatingDB != -1000)
                        {
                            row.SetCellValue("heatingTempDB", heatingDB);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the altitude check box changes. Because it is virtual, a derived form
        /// can override it.
        /// </summary>
        protected virtual void chkAltitude_CheckedChanged(object sender, EventArgs e)
        {

        }

    }
}
