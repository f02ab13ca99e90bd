/*
 * Keeps IndoorMgr's indoor, outdoor, space, ERV and FCU grids consistent with the project XML that
 * XmlHandler reads. Row colours and cell icons are recomputed from that XML whenever a row is
 * initialized or its links change, and the outdoor colour step can then be overridden in red by a
 * capacity-combination check. Indoor selection mode is tracked by _bIndoorSelectionMode,
 * _dropInfo, _indoorSelectionCells and a cached _frmNewOutdoorSelection, and ClearAllSelectionInfo
 * resets all of them together. Space rows can also be copied through _sCopyMgr, and
 * PreCheckModifiable vets a model change for a group of indoor units before it is applied.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;

namespace DVMPro.UserControls
{
	public partial class IndoorMgr : UserControl
	{
		/// <summary>
		/// Moves focus in the other grids to the unit chosen in the space tree. For indoor bands it
		/// activates the matching indoor-grid row and the matching indoor row under the outdoor
		/// grid, either of which may be absent. For any other band the id is looked up among the
		/// outdoor grid rows.
		/// </summary>
		private void SpaceRowActivator(UltraGridRow activeRow)
		{
			string unitID = activeRow.GetCellValue("id").ToString();
			string key = activeRow.Band.Key;

			if (key == XmlHandler.BandKey.fIndoor || key == XmlHandler.BandKey.rIndoor)
			{
				UltraGridRow row = GetRowFromIndoorGrid(unitID);
				UltraGridRow row2 = GetIndoorFromOutdoorGrid(unitID);
				if (row != null)
				{
					row.Cells["inName"].Activate();
				}
				if (row2 != null)
				{
					row2.Cells["name"].Activate();
				}
			}
			else
			{
				// SingleOrDefault returns null when no outdoor row has this id, and throws if two
				// rows share it.
				UltraGridRow row = (from o in ugrdOutdoor.Rows where o.Cells["id"].Value.ToString() == unitID select o).SingleOrDefault();
				if (row != null)
				{
					row.Cells["name"].Activate();
				}
			}
		}

		/// <summary>
		/// Leaves a selection only in the grid passed in. Choosing the space grid also clears the
		/// FCU list. Choosing the FCU list clears no selections and only deactivates the chiller
		/// grid's active cell.
		/// </summary>
		private void ClearOtherGridSelections(UltraGrid grid)
		{
			if (grid.Equals(ugrdIndoors))
			{
				ugrdOutdoor.Selected.Cells.Clear();
				ugrdSpace.Selected.Cells.Clear();
			}
			else if (grid.Equals(ugrdOutdoor))
			{
				ugrdIndoors.Selected.Cells.Clear();
				ugrdSpace.Selected.Cells.Clear();
			}
			else if (grid.Equals(ugrdSpace))
			{
				ugrdIndoors.Selected.Cells.Clear();
				ugrdOutdoor.Selected.Cells.Clear();
				ugFCUList.Selected.Cells.Clear();
			}
			else if (grid.Equals(ugFCUList))
			{
				if(ugChiller.ActiveCell != null)
				{
					ugChiller.ActiveCell.Activated = false;
				}
			}
		}

		/// <summary>
		/// The icon marks whether the indoor row is connected to an outdoor unit, and the fore
		/// colour marks whether the unit sits under a floor in the XML. A row with no XML element,
		/// or one outside any floor, is drawn black; a placed unit is drawn blue.
		/// </summary>
		private void RefreshIndoorColor(UltraGridRow row)
		{
			if (row.Band.Key == XmlHandler.BandKey.indoor)
			{
				// A DBNull value prints as an empty string, so an odid cleared to DBNull (as
				// UpdateDisconnectedColor does) or to "" both count as unconnected.
				if (String.IsNullOrEmpty(row.GetCellValue("odid").ToString()))
				{
					row.Cells["inName"].Appearance.Image = Properties.Resources.indoor;
				}
				else
				{
					row.Cells["inName"].Appearance.Image = Properties.Resources.indoorCheck;
				}
			}

			XElement a = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());
			if (a == null)
			{
				row.Appearance.ForeColor = Color.Black;
				return;
			}

			// A count of zero means no floor element encloses this unit, so it has not been placed
			// in the space tree.
			if (a.Ancestors(XmlHandler.DvmNameSpace + "floor").Count() == 0)
			{
				row.Appearance.ForeColor = Color.Black;
				return;
			}
			else
			{
				row.Appearance.ForeColor = Color.Blue;
			}
		}

		private void RefreshOutdoorColor(UltraGridRow row)
		{
			// Same black/blue rule as for indoor rows, applied to the outdoor element.
			XElement outdoorElement = XmlHandler.GetElementOfOutdoor(row.GetCellValue("id").ToString());
			if (outdoorElement == null)
			{
				row.Appearance.ForeColor = Color.Black;
			}
			else if (outdoorElement.Ancestors(XmlHandler.DvmNameSpace + "floor").Count() == 0)
			{
				row.Appearance.ForeColor = Color.Black;
			}
			else
			{
				row.Appearance.ForeColor = Color.Blue;
			}

			// Runs last so that a red limit colour overrides the black or blue set above; in the
			// other order red would be lost.
			RefreshCombinationColor(row);
		}


        private void RefreshCombinationColor(UltraGridRow row)
        {
            // hyConcurrent starts at 1, but TryParse writes 0 into it when the text does not
            // parse, so an empty cell falls into the hyConcurrent == 0 branch.
            bool bLimitError = false;
            int hyConcurrent = 1;
            double lowerLimit = 0;
            double upperLimit = 0;
            double combCooling = 0;
            double combHeating = 0;
            double hyRateCooling = 0;
            double hyRateHeating = 0;

            int.TryParse(row.GetCellValue("cbHyConcurrent").ToString(), out hyConcurrent);
            double.TryParse(row.GetCellValue("volLower").ToString(), out lowerLimit);
            double.TryParse(row.GetCellValue("combCooling").ToString(), out combCooling);
            double.TryParse(row.GetCellValue("combHeating").ToString(), out combHeating);
            double.TryParse(row.GetCellValue("cbHyRateCool").ToString(), out hyRateCooling);
            double.TryParse(row.GetCellValue("cbHyRateHeat").ToString(), out hyRateHeating);
            double.TryParse(row.GetCellValue("volUpper").ToString(), out upperLimit);

            // When hyConcurrent is 0, cooling and heating are checked separately. With volLower
            // 50, combCooling 40 and cbHyRateCool 5, the total 45 is under 50 and the row is
            // flagged. combCooling over 100 or cbHyRateHeat over 80 also flags it.
            if (hyConcurrent == 0)
            {
                if ((combCooling + hyRateCooling) < lowerLimit || combCooling > 100)
                {
                    bLimitError = true;
                }
                if ((combHeating + hyRateHeating) < lowerLimit || hyRateHeating > 80)
                {
                    bLimitError = true;
                }
            }
            else
            {
                // In the other mode, limits that are zero or unparsed skip the check. Because &&
                // binds tighter than ||, a row is flagged only when both totals are below volLower
                // or both are above volUpper. With limits 50 and 130, cooling 45 and heating 60 is
                // not flagged.
                if (lowerLimit > 0 && upperLimit > 0)
                {
                    if ((combCooling + hyRateCooling) < lowerLimit && (combHeating + hyRateHeating) < lowerLimit
                        || (combCooling + hyRateCooling) > upperLimit && (combHeating + hyRateHeating) > upperLimit)
                    {
                        bLimitError = true;
                    }
                }
            }

            // There is no else, so a row that passes keeps the colour its caller set. A failing
            // row turns red and CheckStep(0) is called on the main form.
            if (bLimitError)
            {
                row.Appearance.ForeColor = System.Drawing.Color.Red;
                Globals.MainForm.CheckStep(0);
            }
        }

		//액세서리 장착 체크 아이콘
		public void CheckAccChoice(UltraGridRow row)
		{
			// Switches the model-cell icon between the plain and checked accessory images,
			// depending on whether the XML indoor element holds any indoorAccessory descendant.
			// Any exception, such as a missing column, is swallowed and leaves the icon unchanged.
			try
			{
				if (row == null) return;

				XElement a = XmlHandler.GetElementOfIndoor(row.GetCellValue("id").ToString());

				if (a == null) return;

				if (a.Descendants(XmlHandler.DvmNameSpace + "indoorAccessory").Count() == 0)
				{
					row.Cells["inModelNM"].Appearance.Image = Properties.Resources.acc;
				}
				else
				{
					row.Cells["inModelNM"].Appearance.Image = Properties.Resources.accCheck;
				}
			}
			catch (Exception)
			{
			}
		}

		//액세서리 장착 체크 아이콘
		public void CheckAccChoiceOutdoor(UltraGridRow row)
		{
			// Outdoor counterpart of CheckAccChoice, which puts its icon on the name cell and uses
			// the plain outdoor image when no outdoorAccessory exists.
			try
			{
				if (row == null) return;

				XElement a = XmlHandler.GetElementOfOutdoor(row.GetCellValue("id").ToString());

				if (a == null) return;

				if (a.Descendants(XmlHandler.DvmNameSpace + "outdoorAccessory").Count() == 0)
				{
					row.Cells["name"].Appearance.Image = Properties.Resources.outdoor;
				}
				else
				{
					row.Cells["name"].Appearance.Image = Properties.Resources.accCheck;
				}
			}
			catch (Exception)
			{
			}
		}



		private void ugrdIndoors_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Records the row being initialized in _initializedRow before its colour and accessory
			// icon are refreshed.
			_initializedRow = e.Row;

			RefreshIndoorColor(e.Row);
			CheckAccChoice(e.Row);
		}

		private void ClearOutdoorIdOfIndoorRow(string id)
		{
			UltraGridRow row = GetRowFromIndoorGrid(id);
			// Stores an empty string rather than DBNull. It does not refresh the row colour;
			// callers must do that if it is needed.
			if (row != null) row.Cells["odid"].Value = "";
		}

		private bool IsEmptyRoom()
		{
			// Returns true only when an indoor row is active and its roomID cell holds DBNull. No
			// active row gives false.
			UltraGridRow selectedRowInIndoorGrid = ugrdIndoors.ActiveRow;
			if(selectedRowInIndoorGrid == null)
			{
				return false;
			}

			if (selectedRowInIndoorGrid.GetCellValue("roomID") == DBNull.Value)
			{
				return true;
			}
			return false;
		}

		private bool IsEmptyRoom(string roomID)
		{
			// Looks only in the building of the selected tab. An empty id gives false, an unknown
			// id throws, and a room with no child elements counts as empty.
			if (String.IsNullOrEmpty(roomID)) return false;

			IEnumerable<XElement> rooms = XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key).Descendants(XmlHandler.DvmNameSpace + "room");
			XElement selectedRoom = rooms.Where(room => room.Attribute("id").Value == roomID).FirstOrDefault();
			if(selectedRoom == null)
				throw new Exception("Couldn't find a room information.");

			return !selectedRoom.HasElements;
		}

		private NewOutdoor ShowOutdoorChoiceForm(List<UltraGridCell> indoors, String OutdoorName,
														String BuildingId, String xmlOutdoorID,
															bool bDisableCancel = false)
		{
			// While no form is cached, a new dialog is built from every argument in non-selection
			// mode and returned. When _frmNewOutdoorSelection exists, only its Indoors list is
			// replaced and selection mode is turned on, so the name, building and outdoor id
			// arguments are ignored. ClearAllSelectionInfo disposes the cached form so that the
			// next call builds a fresh one.
			NewOutdoor _dlgNewOutdoorSelection = null;
			//create a new instance for donothing and error (ps: global 단일 선언 안함)
			if (_frmNewOutdoorSelection == null)
			{
				_dlgNewOutdoorSelection = new NewOutdoor();
				_dlgNewOutdoorSelection.Indoors = indoors;
				_dlgNewOutdoorSelection.OutdoorName = OutdoorName;
				_dlgNewOutdoorSelection.BuildingId = BuildingId;
				_dlgNewOutdoorSelection.xmlOutdoorID = xmlOutdoorID;
				_dlgNewOutdoorSelection._bSelectionMode = false;
				_dlgNewOutdoorSelection._bDisableCancel = bDisableCancel;

				return _dlgNewOutdoorSelection;
			}

			//actually it has many merits;  initializing components again from I/O grid cell is very expensive.
			_frmNewOutdoorSelection.Indoors = indoors;
			_frmNewOutdoorSelection._bSelectionMode = true;
			return _frmNewOutdoorSelection;
		}

		private List<UltraGridCell> MakeSelectedIndoorCells(string[] indoorID)
		{
			// Replaces the grid's current selection as a side effect: only the inName cells of
			// matching top-level rows stay selected, and the returned list is read back from
			// Selected.Cells.
			ugrdIndoors.Selected.Cells.Clear();
			List<UltraGridCell> indoors = new List<UltraGridCell>();

			foreach (UltraGridRow row in ugrdIndoors.Rows)
			{
				if (indoorID.Contains(row.Cells["id"].Value))
				{
					row.Cells["inName"].Selected = true;
				}
			}

			foreach (UltraGridCell cell in ugrdIndoors.Selected.Cells)
			{
				indoors.Add(cell);
			}

			return indoors;
		}

		private void ugModel_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			string htmlFilePath = "about:blank";
			string sModelName = "";
			string sCapa = "";
			string sId = "";

			//종류에 따라 분류
			sModelName = e.Cell.Row.GetCellValue("modelNM").ToString();
			sCapa = ""; // 에어컨의 경우 용량이 필요없음
			sId = e.Cell.Row.GetCellValue("indoorID").ToString();

			htmlFilePath = HtmlHandler.GetDoorsSpecHtml("indoor", sModelName, sCapa, sId);
			DisplayHtml(htmlFilePath, false);
		}


		private string CreateIndoorName(string roomID, string roomNM)
		{
			int indoorCount = 1;
			string newName = string.Empty;

			if(String.IsNullOrEmpty(roomID) || String.IsNullOrEmpty(roomNM))
				return "";

			// An empty argument or a room missing from the selected building gives "". Otherwise
			// the room's own name, or the main form's indoor prefix when chkUseIDUPrefix is
			// checked, is followed by the first number from 1 up that no indoor unit in the
			// building already uses. If "Lobby1" exists and "Lobby2" does not, the result is
			// "Lobby2".
			XElement room = XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key).Descendants(XmlHandler.DvmNameSpace + "room").Where(r => r.Attribute("id").Value == roomID).FirstOrDefault();
			if (room != null)
			{
				if (room.HasElements)
				{
					IEnumerable<XElement> indoors = room.Descendants(XmlHandler.DvmNameSpace + "indoor");
					foreach (XElement i in indoors)
					{
						indoorCount++;
					}
				}
				else
				{
					indoorCount = 1;
				}
			}
			else
			{
				return "";
			}

			int nStart = 1;
			while (true)
			{
				if (chkUseIDUPrefix.Checked)
				{
					newName = String.Format("{0}{1}", Globals.MainForm.GetIndoorPrefix(), nStart);
				}
				else
				{
					newName = String.Format("{0}{1}", roomNM, nStart);
				}

				if (!XmlHandler.IsExistIndoorUnitName(newName, utabBuilding.SelectedTab.Key))
				{
					break;
				}

				nStart++;
			}

			return newName;
		}

		private void ugrdERV_KeyDown(object sender, KeyEventArgs e)
		{
			UltraGrid parentGrid = (UltraGrid)sender;
			Keys key = e.KeyCode;
			switch (key)
			{
				// Delete does nothing when no cells are selected or any selected cell is being
				// edited, and nothing after the confirmation is declined. Otherwise it works out
				// which rows should go before removing them.
				case Keys.Delete:
					if (parentGrid.Selected.Cells.Count == 0)
					{
						return;
					}
					foreach (UltraGridCell cell in parentGrid.Selected.Cells)
					{
						if (cell.IsInEditMode)
						{
							return;
						}
					}

					if (MessageBox.Show(Resources.LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						return;
					}

					foreach (UltraGridCell cell in parentGrid.Selected.Cells)
					{
						switch (cell.Column.Key)
						{
							// The named group is always removed. Its row is selected for deletion
							// only when IsEmptyGroup was true before the removal; otherwise the
							// row is deselected so that only the grouping goes.
							case "groupNM":
								if (cell.Row.Cells["groupNM"].Value != DBNull.Value && cell.Row.Cells["groupNM"].Value.ToString() != "")
								{
									if (IsEmptyGroup(cell.Row.Cells["groupNM"].Value.ToString()))
									{
										RemoveERVGroup(cell.Row.Cells["groupNM"].Value.ToString());
										cell.Row.Selected = true;
									}
									else
									{
										RemoveERVGroup(cell.Row.Cells["groupNM"].Value.ToString());
										cell.Row.Selected = false;
									}
								}
								break;
							case "inName":
							case "inModelNM":
								cell.Row.Selected = true;
								break;
						}
					}
					// RemoveERVs is called only when the loop above left at least one row
					// selected. e.Handled keeps the grid from processing the key itself.
					if (parentGrid.Selected.Rows.Count > 0)
					{
						RemoveERVs();
					}
					e.Handled = true;
					break;
			}
		}

		private void ugrdERV_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			// Deleted rows are skipped because reading their cells and XML is not needed for rows
			// being removed.
			if (!e.Row.IsDeleted)
			{
				RefreshIndoorColor(e.Row);
				CheckAccChoice(e.Row);
			}
		}

		private void ugrdSpace_BeforeRowsDeleted(object sender, BeforeRowsDeletedEventArgs e)
		{
			string code;

			// Floor rows with code "1" or "Roof" cannot be deleted. Meeting one cancels the whole
			// deletion, including every other row in e.Rows.
			foreach (UltraGridRow row in e.Rows)
			{
				if (row.Band.Key == XmlHandler.BandKey.floor)
				{
					code = row.GetCellValue("code").ToString();

					if (code == "1" || code == "Roof")
					{
						row.Selected = false;
						e.Cancel = true;
					}
				}
			}

			// In space edit mode our own warning replaces the grid's prompt. Accepting it marks
			// the project changed, clears all system check data and recomputes outdoor and indoor
			// capacities. Outside edit mode the grid's default prompt is shown instead.
			if (!e.Cancel && _isSpaceInEditMode)
			{
				string msg = Resources.LocalStrings.GetLocalString(30445);

				if (MessageBox.Show(msg, "", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				else
				{
					e.DisplayPromptMsg = false;
					bSomethingChanged = true;
					XmlHandler.ClearAllSystemCheckInfo();
					this.RefreshOutdoorSimCapacity();
					this.RefreshIndoorSimCapacity();
				}
			}
		}

		public void SortReset()
		{
			// Clearing the band 0 sort and firing InitializeRow lets the outdoor grid's row
			// handler run again for every row.
			ugrdOutdoor.DisplayLayout.Bands[0].SortedColumns.Clear();
			ugrdOutdoor.Rows.Refresh(RefreshRow.FireInitializeRow);
		}

		//! 다중 선택 실내기 check
		private int PreCheckModifiable(ref List<string> indoorIDS, ref bool bAllHydroUnit, ref string strLastUnitID, ref int nHydroStatus)
		{
			// Returns -1 when no change is possible, 0 when the change is allowed, or a positive
			// code for a specific refusal. The ref arguments carry the collected indoor ids, the
			// common outdoor id, the hydro status and whether the result is all-hydro. A cell must
			// be selected in ugModel, or indexing Selected.Cells[0] throws.
			if (indoorIDS == null)
				return -1;

			string newIndoorDBID = ugModel.Selected.Cells[0].Row.Cells["indoorID"].Value.ToString();

			foreach (UltraGridCell cell in ugrdIndoors.Selected.Cells)
			{
				string indoorID = cell.Row.Cells["id"].Value.ToString();
				string unitId = XmlHandler.GetOutdoorIDOfIndoorUnit(indoorID);
				// The first selected unit sets the common outdoor id and must have a dbid above 0,
				// or 30454 is returned. Any later unit on a different outdoor gives 30455. If the
				// caller passes a non-empty strLastUnitID, the dbid check is skipped.
				if (string.IsNullOrEmpty(strLastUnitID))
				{
					XElement indoor = XmlHandler.GetElementOfIndoor(indoorID);
					if (indoor != null)
					{
						string dbId = indoor.Attribute("dbid").Value.ToString();
						int nDbId = 0;
						int.TryParse(dbId, out nDbId);

						if (nDbId <= 0)
							return 30454;
					}
					strLastUnitID = unitId;
				}
				else if (strLastUnitID != unitId)
					return 30455;

				if(!indoorIDS.Contains(indoorID))
					indoorIDS.Add(indoorID);
			}

			//포함되지 않았던 나머지 실내기 조사
			if (!string.IsNullOrEmpty(strLastUnitID))
			{
				// Every unit connected to that outdoor is added, so the hydro check below covers
				// the whole system and not just the selection.
				IEnumerable<XElement> adjacentIndoors = XmlHandler.GetElementsOfConnectedIndoors(strLastUnitID);
				foreach (XElement indoor in adjacentIndoors)
				{
					string id = indoor.Attribute("id").Value;
					if (!indoorIDS.Contains(id))
					{
						indoorIDS.Add(id);
					}
				}
			}

			List<string> indoorDBIDs = new List<string>();
			string query = "";
			DataSet ds = null;

			foreach (string indoorID in indoorIDS)
			{
				string dbId = XmlHandler.GetIndoorDBID(indoorID);
				if (!string.IsNullOrEmpty(dbId))
					indoorDBIDs.Add(dbId);
			}

			//선택한 실내기의 정보 조사
			int newIndoorNumber;
			if (!int.TryParse(newIndoorDBID, out newIndoorNumber))
				return -1;

			// The IN list holds only the single model id parsed above, formatted as an integer.
			query = string.Format("Select indoorID, indoorClass2BCD From IndoorDVM Where indoorID in ({0});", newIndoorNumber);

			ds = Globals.DBHandler.GetDataSet(query);
			if (ds == null || ds.Tables[0].Rows.Count <= 0)
				return -1;

			// The row id is compared after an integer round trip, so "12" matches while "012"
			// would not; a failed match leads to -1 below.
			EnumerableRowCollection<DataRow> currentIndoorModel =
				ds.Tables[0].AsEnumerable().Where(model => Convert.ToInt32(model.Field<object>("indoorID").ToString()).ToString() == newIndoorDBID);

			nHydroStatus = HydroUtility.CheckHydroStatus(indoorDBIDs);
			if (nHydroStatus == -1) //함께 모드 체크 안되는 종류 포함 (전혀 수정 불가능 케이스)
				return -1;

			bool bHydroType = false;
			string indoorClass = "";

			if (currentIndoorModel.Count() > 0)
			{
				indoorClass = currentIndoorModel.First().Field<string>("indoorClass2BCD");
				// Indoor class codes 0401 and 0403 are treated as hydro models.
				if (indoorClass == "0401" || indoorClass == "0403")
				{
					bHydroType = true;
				}
				else
				{
					bHydroType = false;
				}
			}
			else
			{
				return -1;
			}

			// 허용 : chk(allHydro) && status(2) && 변경대상 Hydro
			// 거부 : chk(allHydro) && status(2) && 변경대상 DVM
			if (nHydroStatus == 2) //hydro 전용 외기
			{
				if (bHydroType)
				{
					bAllHydroUnit = true;
				}
				else
				{
					return 30456;
				}
			}
			else if (nHydroStatus == 1) // dvm 전용 외기
			{
				if (bHydroType)
				{
					return 30457;
				}
			}
			else//전부 가능한 함께 모드
			{
				if (bHydroType)
				{
					return 30458;
				}
			}

			return 0;
		}

		private void ugrdIndoors_MouseMove(object sender, MouseEventArgs e)
		{
			if (_bIndoorSelectionMode)
			{
				// While selection mode is active, each mouse move re-shows the hint 10 pixels
				// right of and below the pointer for 1000 ms and keeps the cross cursor.
				indoorSelTip.Show(_strSelectionMsg, this, this.PointToClient(Control.MousePosition).X + 10, this.PointToClient(Control.MousePosition).Y + 10, 1000);
				this.Cursor = Cursors.Cross;
			}
		}

		private void ugrdIndoors_MouseLeave(object sender, EventArgs e)
		{
			if (_bIndoorSelectionMode)
			{
				indoorSelTip.RemoveAll();
				this.Cursor = Cursors.Default;
			}
		}

		private void ugrdIndoors_MouseUp(object sender, MouseEventArgs e)
		{
			// 실내기 -> Drag & 외기.
			if(e.Button == MouseButtons.Right)
			{
				// A right click finishes selection mode by replaying the stored drop onto the
				// outdoor grid. Mode is cleared first, but _dropInfo is read before anything
				// resets it.
				if (_bIndoorSelectionMode)
				{
					ClearIndoorSelectionMode();
 					ugrdOutdoor_DragDrop(_dropInfo.sender, _dropInfo.e);
				}
			}
			// 실내기 -> Drag & 정보창.
			// pasteable data가 있을때만 enable /
			else
			{
				// Any other button enables the paste item only when pasteable room data exists.
				if (ExistPastableRoomInfo() == true)
				{
					cms_info_paste_indoor.Items["cms_paste_indoor"].Enabled = true;
				}
				else
				{
					cms_info_paste_indoor.Items["cms_paste_indoor"].Enabled = false;
				}
			}
		}

		private void cms_info_paste_indoor_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// 선택 모드에선 context menu 사라지게 함.
			if (_bIndoorSelectionMode)
			{
				e.Cancel = true;
			}
		}

		private void ClearIndoorSelectionMode()
		{
			// Resets only the mode flag, cursor and tooltip. Drop info and cached cells are left
			// for ClearAllSelectionInfo.
			_bIndoorSelectionMode = false;
			this.Cursor = Cursors.Default;
			indoorSelTip.RemoveAll();
		}

		private void ClearDragDropInfo()
		{
			_dropInfo.sender = null;
			_dropInfo.e = null;
			_dropInfo.dropElementUI = null;
			_dropInfo.underRow = null;
		}

		private void ClearAllSelectionInfo()
		{
			ClearIndoorSelectionMode();
			ClearDragDropInfo();

			// Re-enables the "unit" toolbar tool and clears the cached selection cells. It then
			// disposes the cached outdoor form and nulls it, so that ShowOutdoorChoiceForm creates
			// a new one next time.
			Globals.MainForm.ultraToolbarsManager1.Tools["unit"].SharedProps.Enabled = true;
			_indoorSelectionCells.Clear();

			if (_frmNewOutdoorSelection != null)
			{
				_frmNewOutdoorSelection.Dispose();
				_frmNewOutdoorSelection = null;
			}
		}

		private void UpdateDisconnectedColor(List<string> disConList)
		{
			//색상 갱신(자동으로 연결해제된 실내기들)
			IEnumerable<UltraGridRow> targetRows = ugrdIndoors.Rows.Where(row => disConList.Contains(row.GetCellValue("id").ToString()));
			if (targetRows != null && targetRows.Count() > 0)
			{
				foreach (UltraGridRow row in targetRows)
				{
					row.Cells["odid"].Value = DBNull.Value;
					RefreshIndoorColor(row);
				}
			}
		}

		private void ugrdIndoors_Leave(object sender, EventArgs e)
		{
			// 추가 행에서 다른 컨트롤로 이동할 때 추가 행 Cell을 백업함.
			// 백업된 데이터는 Away 되었을 때, 행이 추가되는 것을 방지하기 위해 사용됨.
			if(ugrdIndoors.ActiveCell != null && ugrdIndoors.ActiveCell.Row.IsAddRow)
			{
				// When the active cell is not on the add row, _addRowCell is left holding whatever
				// it held before.
				_addRowCell = ugrdIndoors.ActiveCell;
			}
		}

		private void ugrdSpace_MouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Hit-tests the pointer, activates the row under it and selects its name cell. A
				// click on empty space or a non-row element returns without showing the menu.
				Infragistics.Win.UIElement elem = ugrdSpace.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
				if (elem == null)
				{
					return;
				}

				UltraGridRow selectedRow = (UltraGridRow)elem.GetContext(typeof(UltraGridRow));
				if (selectedRow == null)
				{
					return;
				}

				selectedRow.Activate();
				selectedRow.Cells["name"].Selected = true;

				string key = selectedRow.Band.Key;

				switch (key)
				{
					case XmlHandler.BandKey.fOutdoor:
					case XmlHandler.BandKey.rOutdoor:
					case XmlHandler.BandKey.fIndoor:
					case XmlHandler.BandKey.rIndoor:
						// Paste is never offered on unit rows. On other rows it depends on whether
						// the copy manager holds pasteable data.
						cms_space_copy.Items["cms_paste"].Enabled = false;
						break;
					default:
						cms_space_copy.Items["cms_paste"].Enabled = (_sCopyMgr.CheckPasteableData());
						break;
				}


				cms_space_copy.Show(Cursor.Position);
			}
		}

		private void cms_copy_click(object sender, EventArgs e)
		{
			CopySpace();
		}

		private void cms_paste_Click(object sender, EventArgs e)
		{
			PasteSpace();
		}

		private void CopySpace()
		{
			if (ugrdSpace.Selected.Cells.Count > 0)
			{
				List<string> spaceUIDs = new List<string>();

				foreach (UltraGridCell cell in ugrdSpace.Selected.Cells)
				{
					// One id is added per selected cell, so a row with several selected cells
					// appears more than once. Only the error and incompatible-indoor results
					// produce a message; other results pass silently.
					spaceUIDs.Add(cell.Row.Cells["id"].Value.ToString());
				}

				SpaceCopyManager.SPACECODE result = _sCopyMgr.Copy(spaceUIDs.ToArray());
				switch (result)
				{
					case SpaceCopyManager.SPACECODE.E_ERROR:
						MessageBox.Show(Resources.LocalStrings.GetLocalString(30492));
						break;
					case SpaceCopyManager.SPACECODE.E_INCOMP_INTDOOR:
						MessageBox.Show(Resources.LocalStrings.GetLocalString(30498));
						break;
				}
			}
		}
	}
}
