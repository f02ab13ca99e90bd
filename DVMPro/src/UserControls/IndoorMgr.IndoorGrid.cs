/*
 * Handles the indoor-unit grid and the outdoor-unit grid of this control: edit rules and merged
 * room cells on the indoor grid, dragging indoor cells onto outdoor rows, and Delete/Escape/Ctrl+V
 * keys. State is shared across events. _mergedCells is captured when an edit starts and consumed
 * when it ends. When the outdoor dialog returns Retry, _dropInfo, _indoorSelectionCells and
 * _bIndoorSelectionMode are stored so that a later DragDrop resumes the same drop, and
 * ClearAllSelectionInfo is called to leave that mode. After most changes the outdoor list is
 * reloaded from the XML data through LoadOutdoors.
 */
namespace DVMPro.UserControls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Resources;
	using System.Windows.Forms;
	using EldeDex;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinDataSource;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.UltraWinToolbars;
	using Ionic.Zip;
	using System.Xml.Linq;
	using DVMPro.Data;
	using DVMPro.Resources;
	using DVMPro.Forms;

	public partial class IndoorMgr : System.Windows.Forms.UserControl
	{
		#region 事件处理

		/// <summary>
		/// 多选模式切换单元格至合并单元格
		/// </summary>
		/// <param name="grid"></param>
		private void SelectMergedCell(UltraGrid grid)
		{
			// AfterSelectChange is switched off while merged cells are added to the selection, so
			// those additions do not raise that event; the finally block switches it back on even
			// if an exception is thrown.
			grid.EventManager.SetEnabled(GridEventIds.AfterSelectChange, false);

			try
			{
				if (grid.Selected.Cells != null && grid.Selected.Cells.Count > 0)
				{
					UltraGridCell[] mergedCells;

					foreach (UltraGridCell cell in grid.Selected.Cells)
					{
						// Each selected cell pulls every cell merged with it into the selection,
						// so a merged room block is selected as a whole.
						mergedCells = cell.GetMergedCells();

						if (mergedCells != null && mergedCells.Length > 0)
						{
							grid.Selected.Cells.AddRange(mergedCells);
						}
					}
				}
			}
			finally
			{
				grid.EventManager.SetEnabled(GridEventIds.AfterSelectChange, true);
			}
		}

		/// <summary>
		/// 设置室内单机显示属性
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdIndoors_InitializeLayout(Object sender, InitializeLayoutEventArgs e)
		{
			//室内回路、室内单元均采用合并
			MergedCellEvaluator sev = new MergedCellEvaluator("roomID");
			// All four room columns share one evaluator built with "roomID", so the room name and
			// the room capacity columns are shown merged across the rows of a room.
			e.Layout.Bands[0].Columns["roomNM"].MergedCellEvaluator = sev;
			e.Layout.Bands[0].Columns["rCoolingTC"].MergedCellEvaluator = sev;
			e.Layout.Bands[0].Columns["rCoolingSHC"].MergedCellEvaluator = sev;
			e.Layout.Bands[0].Columns["rHeatingTC"].MergedCellEvaluator = sev;

			//添加排序方式
			ugrdIndoors.DisplayLayout.Bands[0].SortedColumns.Add("roomID", false);
			// The second argument is the descending flag, so rows are sorted ascending by roomID
			// and then by id within a room.
			ugrdIndoors.DisplayLayout.Bands[0].SortedColumns.Add("id", false);

			//设置排序比较器
			ugrdIndoors.DisplayLayout.Bands[0].Columns["roomID"].SortComparer = new GridSortComparer();
			// The roomID and inName columns get custom comparers in place of the default value
			// comparison.
			ugrdIndoors.DisplayLayout.Bands[0].Columns["inName"].SortComparer = new IndoorNameSortComparer();
		}

		private void ugrdIndoors_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			// Edit mode is entered only for cells whose activation allows editing; a double-click
			// on other cells does nothing here.
			if (e.Cell.Activation == Activation.AllowEdit)
			{
				this.ugrdIndoors.PerformAction(UltraGridAction.EnterEditMode);
			}
		}

		/// <summary>
		/// Indoor通用网格进入编辑之前的处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdIndoors_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Edit rules. On a row with no id (an empty indoor row), only roomNM may be edited
			// when the row has no roomId; when it has a roomId, roomNM and the three room capacity
			// columns may be edited. On a row with an id and no roomId, only inName may be edited.
			// A row with both an id and a roomId accepts any editable column. Every other case is
			// cancelled.
			UltraGridCell cell = ((UltraGrid)sender).ActiveCell;

			//当活动行是空室内机行
			if (cell.Row.GetCellValue("id") == System.DBNull.Value)
			{
				//当活动行不属于任何一个室内回路，则允许编辑其回路名称
				if (cell.Row.GetCellValue("roomId") == System.DBNull.Value && cell.Column.Key == "roomNM")
				{ }
				//当活动行属于一个室内回路时，则允许编辑回路名称、回路制冷总能力、回路制冷显热能力、回路制热总能力
				else if (cell.Row.GetCellValue("roomId") != System.DBNull.Value &&
					(cell.Column.Key == "roomNM" || cell.Column.Key == "rCoolingTC" || cell.Column.Key == "rCoolingSHC" || cell.Column.Key == "rHeatingTC"))
				{ }
				else
				{
					e.Cancel = true;
					return;
				}
			}
			//当活动行为非空室内机行时
			else
			{
				//当活动行不属于任何一个室内回路，则只允许编辑室内机名称
				if (cell.Row.GetCellValue("roomId") == System.DBNull.Value && cell.Column.Key != "inName")
				{
					e.Cancel = true;
					return;
				}
			}
			// Only edits that were not cancelled reach this line; the cells merged with the edited
			// one are kept so that BeforeExitEditMode can copy the new text to all of them.
			_mergedCells = cell.GetMergedCells();
		}

		/// <summary>
		/// Indoor通用网格修改单元格编辑
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdIndoors_CellChange(object sender, CellEventArgs e)
		{
		}

		/// <summary>
		/// Indoor通用网格离开编辑之前处理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdIndoors_BeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			// The active cell is the one leaving edit mode; its Text still holds the edited text.
			UltraGridCell cell = this.ugrdIndoors.ActiveCell;

			if (_mergedCells != null)
			{
				foreach (UltraGridCell item in _mergedCells)
				{
					// Every merged cell receives the same text, so all rows of a room keep one
					// room name and one set of capacities.
					item.SetValue(cell.Text, false);
				}
				// The field is reset so that a later exit without a matching enter does not write
				// to stale cells.
				_mergedCells = null;
			}

			// A non-blank room name typed on a row that belongs to no room creates a new room
			// element, with zero values, under the building of the selected tab. Its new id is
			// written to roomID so the row joins that room. A blank name creates nothing.
			if (cell.Column.Key == "roomNM" && cell.Row.GetCellValue("roomID") == System.DBNull.Value && !string.IsNullOrEmpty(cell.Text.Trim()))
			{
				string newRoomId = DVMPro.Data.XmlHandler.CreateId(DVMPro.Data.XmlHandler.TypeOfElement.Room).ToString();
				DVMPro.Data.XmlHandler.AddElementOfRoom(DVMPro.Data.XmlHandler.GetElementOfBuilding(utabBuilding.SelectedTab.Key), newRoomId, cell.Text, "0", "0", "0", "0", "0", "0", "");
				cell.Row.Cells["roomID"].Value = newRoomId;
			}
		}

		//刷新机组总台数、模块数、端口数、IDU总能力
		private void CalculateIndoorCount(bool forcedOne)
		{
			// Sets the "count" cell of every model row from the active indoor row. The count is
			// the largest of ceil(room requirement / model capacity) for cooling total, cooling
			// sensible and heating. Example: converted rCoolingTC 10.0 with coolingCpct 3.6 gives
			// ceil(2.78)=3, SHC 7.0 with 2.8 gives 3, heating 11.0 with 4.0 gives 3, so the count
			// is 3. Without an active row nothing changes.
			UltraGridRow activatedRow = ugrdIndoors.ActiveRow;
			if (activatedRow == null)
				return;

			foreach (UltraGridRow row in this.ugModel.Rows)
			{
				// If the active row is in no room, or forcedOne is set, every model gets a count
				// of 1.
				if (activatedRow.GetCellValue("roomID") == System.DBNull.Value || forcedOne)
				{
					row.Cells["count"].Value = 1;
				}
				else
				{
					object value = row.GetCellValue("coolingCpct");
					double coolingCpct = Convert.ToDouble(value == DBNull.Value ? 0 : value);
					double numOfUnitByCooling;
					// A missing or zero model capacity gives 1 for that term, which also keeps the
					// division below from running on zero.
					if (coolingCpct == 0)
					{
						numOfUnitByCooling = 1;
					}
					else
					{
						object result = Units.ToInnerCapacity(activatedRow.GetCellValue("rCoolingTC"));
						// The cooling terms divide only when the converted room value is a double;
						// any other result counts as 1.
						if (result is double)
						{
							numOfUnitByCooling = Math.Ceiling(Convert.ToDouble(result) / coolingCpct);
						}
						else
						{
							numOfUnitByCooling = 1;
						}
					}

					value = row.GetCellValue("coolingSHCpct");
					double coolingSHCpct = Convert.ToDouble((value == DBNull.Value ? 0 : value));
					double numOfUnitByCoolingSHC;
					if (coolingSHCpct == 0)
					{
						numOfUnitByCoolingSHC = 1;
					}
					else
					{
						object result = Units.ToInnerCapacity(activatedRow.GetCellValue("rCoolingSHC"));
						if (result is double)
						{
							numOfUnitByCoolingSHC = Math.Ceiling(Convert.ToDouble(result) / coolingSHCpct);
						}
						else
						{
							numOfUnitByCoolingSHC = 1;
						}
					}

					value = row.GetCellValue("heatingCpct");
					double heatingCpct = Convert.ToDouble((value == DBNull.Value ? 0 : value));
					double numOfUnitByHeating;
					if (heatingCpct == 0)
					{
						numOfUnitByHeating = 1;
					}
					else
					{
						object heatCap = Units.ToInnerCapacity(activatedRow.GetCellValue("rHeatingTC"));
						// The heating term divides whenever the converted value is not DBNull.
						if (heatCap != DBNull.Value)
						{
							numOfUnitByHeating = Math.Ceiling(Convert.ToDouble(heatCap) / heatingCpct);
						}
						else
						{
							numOfUnitByHeating = 1;
						}
					}

					int count = 1;
					count = (int)Math.Max(numOfUnitByCooling, numOfUnitByCoolingSHC);
					count = (int)Math.Max(count, numOfUnitByHeating);
					// A room requirement of 0 gives ceil(0)=0 for every term; that count is stored
					// as 1.
					row.Cells["count"].Value = count == 0 ? 1 : count;
				}
			}
		}

		#endregion

		#region External Actions Related with Outdoor Unit
		private void ugModel_AfterRowActivate(object sender, System.EventArgs e)
		{
		}

		private void ugrdOutdoor_DoubleClickCell(object sender, DoubleClickCellEventArgs e)
		{
			if (e.Cell.Activation == Activation.AllowEdit)
			{
				this.ugrdOutdoor.PerformAction(UltraGridAction.EnterEditMode);
			}
			// RowActivator receives the event whether or not edit mode was entered.
			RowActivator(sender, e);
		}

		/// <summary>
		/// 拖动检测是否为室内单机
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdOutdoor_DragEnter(object sender, DragEventArgs e)
		{
			// The drag is accepted only for the grid's selected-cells format whose first cell is
			// in the "indoor" band with a positive indoorID. Only the first cell is examined.
			if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))
			{
				SelectedCellsCollection cells = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
				// An empty indoorID returns before the Convert.ToInt32 below, leaving the effect
				// unchanged.
				if (cells[0].Band.Key == "indoor" && string.IsNullOrEmpty(cells[0].Row.GetCellValue("indoorID").ToString()))
				{
					return;
				}
				if (cells[0].Band.Key == "indoor" && Convert.ToInt32(cells[0].Row.GetCellValue("indoorID")) > 0)
				{
					e.Effect = DragDropEffects.All;
				}
			}

		}

		private void ugrdOutdoor_DragOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))
			{
				//录室内单机模式下，不允许在室外机列表里操作
				if (_bIndoorSelectionMode)
				{
					e.Effect = DragDropEffects.None;
					this.ugrdOutdoor.ActiveRow = null;
					return;
				}

				SelectedCellsCollection cells = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
				if (cells[0].Band.Key == "indoor" && string.IsNullOrEmpty(cells[0].Row.GetCellValue("indoorID").ToString()))
				{
					e.Effect = DragDropEffects.None;
					this.ugrdOutdoor.ActiveRow = null;
					return;
				}
				//鼠标不落在外机行上，不允许放置
				//protected UIElement ElementFromPoint(System.Drawing.Point point),要求参数是ugrdOutdoor的坐标
				if (cells[0].Band.Key == "indoor" && Convert.ToInt32(cells[0].Row.GetCellValue("indoorID")) > 0)
				{
					// e.X and e.Y are screen coordinates, so they are converted to client
					// coordinates of the outdoor grid before hit-testing.
					UIElement element = this.ugrdOutdoor.DisplayLayout.UIElement.ElementFromPoint(this.ugrdOutdoor.PointToClient(new System.Drawing.Point(e.X, e.Y)));
					UltraGridRow row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
					if (row != null)
					{
						switch (row.Band.Key)
						{
							// Over an outdoor row the drop is allowed and that row is activated as
							// the visible target; rows of other bands refuse it.
							case "outdoor":
								e.Effect = DragDropEffects.All;
								row.Activate();
								break;
							default:
								e.Effect = DragDropEffects.None;
								this.ugrdOutdoor.ActiveRow = null;
								break;
						}
					}
					else
					{
						// Over empty grid area the drop is allowed with no active row; DragDrop
						// then finds no row and creates a new outdoor unit.
						e.Effect = DragDropEffects.All;
						this.ugrdOutdoor.ActiveRow = null;
					}
				}
			}
		}

		/// <summary>
		/// 该方法主要是两个方面的功能
		/// 1、在室内单机网格中双击一个ENT机组，录入其下面的设备
		/// 2、在室内单机网格中拖动设备到某个机组上并释放
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ugrdOutdoor_DragDrop(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent("Infragistics.Win.UltraWinGrid.SelectedCellsCollection"))
			{
				//记录所有加入设备的唯一ID
				List<string> unitIDList = new List<string>();

				//录室内单机时采用非模式对话框
				NewOutdoor frm;

				UIElement element = null;
				UltraGridRow row = null;
				List<UltraGridCell> tempCells = new List<UltraGridCell>();

				//拖放指定一个标志，确保ENT下录入设备时很少并发操作
				if (_dropInfo.dropElementUI == null)
				{
					// A drop resumed after a Retry reuses the stored element and row, so it
					// targets the original outdoor row and not the current mouse position.
					element = this.ugrdOutdoor.DisplayLayout.UIElement.ElementFromPoint(this.ugrdOutdoor.PointToClient(new System.Drawing.Point(e.X, e.Y)));
				}
				else
				{
					element = _dropInfo.dropElementUI;
				}
				if (_dropInfo.underRow == null)
				{
					row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
				}
				else
				{
					row = _dropInfo.underRow;
				}

				//当录入的室内机没有添加到任何室内回路网格中，允许添加到ENT对应的回路网格中
				if (_indoorSelectionCells.Count > 0)
				{
					// Cells collected in selection mode come first, then the newly dragged ones;
					// only rows with indoorID of 0 or more are kept.
					foreach (UltraGridCell cell in _indoorSelectionCells)
					{
						if (Convert.ToInt32(cell.Row.GetCellValue("indoorID")) >= 0)
						{
							tempCells.Add(cell);
						}
					}
				}

				SelectedCellsCollection cells = (SelectedCellsCollection)e.Data.GetData("Infragistics.Win.UltraWinGrid.SelectedCellsCollection");
				foreach (UltraGridCell cell in cells)
				{
					if (Convert.ToInt32(cell.Row.GetCellValue("indoorID")) >= 0)
					{
						tempCells.Add(cell);
					}
				}

				// Drag empty row area return
				if (tempCells.Count == 0)
				{
					// Nothing usable was dropped, so no dialog is shown.
					return;
				}

				foreach (UltraGridCell cell in tempCells)
				{
					unitIDList.Add(cell.Row.GetCellValue("indoorID").ToString());
				}

				//录室内单机
				if (row != null)
				{
					//录入室内单机时主要操作二：在宽度网格中双击展开添加设备
					if (Convert.ToInt32(row.GetCellValue("dbid")) < 0)
					{
						return;
					}

					if (_bIndoorSelectionMode)
					{
						ClearAllSelectionInfo();
					}

					//切换室内回路至活动行（选中行），添加回路下所有室内机
					foreach (UltraGridRow childRow in row.ChildBands[0].Rows)
					{
						// Indoor rows already under this outdoor row, matched by id, are added
						// too, so the dialog receives the existing and the new units together.
						UltraGridRow selectedRow = this.ugrdIndoors.Rows.Where(i => i.GetCellValue("id").ToString() == childRow.GetCellValue("id").ToString()).SingleOrDefault();
						if (selectedRow != null)
						{
							tempCells.Add(selectedRow.Cells["inName"]);
							unitIDList.Add(selectedRow.Cells["indoorID"].Value.ToString());
						}
					}

					DVMPro.Data.HydroUtility.CheckHydroStatus(unitIDList);

					frm = ShowOutdoorChoiceForm(tempCells, row.GetCellValue("name").ToString(), utabBuilding.SelectedTab.Key, row.GetCellValue("id").ToString(), false);
					// OK commits the result, Retry enters indoor selection mode with the drop
					// context stored, and any other result clears the selection state.
					DialogResult result = frm.ShowDialog();
					if (result == DialogResult.OK)
					{
						RefreshOutdoorSimCapacity(row.GetCellValue("id").ToString());
						RefreshIndoorSimCapacity(row.GetCellValue("id").ToString());

						UpdateDisconnectedColor(frm._disConnectedIDList);

						#region HydroData

						List<string> unSelectedUnitID = new List<string>();
						foreach (UltraDataRow dataRow in frm.udsIndoor.Rows)
						{
							// Units unchecked in the dialog (isOk "False") keep their old outdoor
							// link.
							if (dataRow.GetCellValue("isOk").ToString() == System.Boolean.FalseString)
							{
								unSelectedUnitID.Add(dataRow.GetCellValue("id").ToString());
							}
						}

						string currentOutdoorID = row.GetCellValue("id").ToString();
						foreach (UltraGridCell cell in tempCells)
						{
							string id = cell.Row.GetCellValue("id").ToString();
							string parentId = cell.Row.GetCellValue("odid").ToString(); //获取录入前的旧父ID
							if (!unSelectedUnitID.Contains(id))
							{
								// A unit moved from another outdoor unit has its coolingTC and
								// heatingTC subtracted from the old parent's ratio; unparseable
								// values count as 0.
								if (!string.IsNullOrEmpty(parentId) && parentId != currentOutdoorID)//如果旧父ID存在，那就根据录入前的父ID重算超配比
								{
									//get airhandler coolingct and heatingct
									double dbCoolingCt = 0, vbHeatingCt = 0;
									double.TryParse(cell.Row.GetCellValue("coolingTC").ToString(), out dbCoolingCt);
									double.TryParse(cell.Row.GetCellValue("heatingTC").ToString(), out vbHeatingCt);

									RecalibrateCombiRate(true, parentId, 0.0, 0.0, dbCoolingCt, vbHeatingCt);
								}
								// The unit's parent id is set to the outdoor row it was dropped
								// on.
								cell.Row.Cells["odid"].Value = currentOutdoorID;
							}
						}

						#endregion

						LoadOutdoors(utabBuilding.ActiveTab.Key);
						// The system check flag is reset because the outdoor layout changed.
						DVMPro.Data.XmlHandler.IsAllSystemChecked = false;

						ClearAllSelectionInfo();
					}
					else if (result == DialogResult.Retry)//进入室内单机选择录入模式
					{
						// The sender, event, hit element, row and cells are stored so that the
						// next DragDrop continues this drop; the form is kept and the "unit"
						// toolbar tool is disabled until the mode ends.
						this._bIndoorSelectionMode = true;
						this._dropInfo.e = e;
						this._dropInfo.sender = sender;
						this._dropInfo.dropElementUI = element;
						this._dropInfo.underRow = row;
						this._indoorSelectionCells.Clear();
						foreach (UltraGridCell cell in tempCells)
						{
							this._indoorSelectionCells.Add(cell);
						}
						_strSelectionMsg = LocalStrings.GetLocalString(30490);
						_frmNewOutdoorSelection = frm;
						Globals.MainForm.ultraToolbarsManager1.Tools["unit"].SharedProps.Enabled = false;
					}
					else
					{
						ClearAllSelectionInfo();
					}
				}
				else//录入室外单机
				{
					//获取默认的室外机名称
					string outdoorName = DVMPro.Data.XmlHandler.CreateDefaultOutdoorName(utabBuilding.SelectedTab.Key, this.chkUseIDUPrefix.Checked ? Globals.MainForm.GetOutdoorPrefix() : UnitPrefix.DefaultOutdoorPrefix);

					//检测是否有EHS型号
					if (IsContainsEHSIDU(ref cells))
					{
						// The EHS popup is shown before the outdoor dialog whenever
						// IsContainsEHSIDU returns true.
						EHSPopup pop = new EHSPopup();
						pop.ShowDialog(this);
					}

					DVMPro.Data.HydroUtility.CheckHydroStatus(unitIDList);

					frm = ShowOutdoorChoiceForm(tempCells, outdoorName, utabBuilding.SelectedTab.Key, null, false);

					DialogResult result = frm.ShowDialog();
					if (result == DialogResult.OK)
					{
						UpdateDisconnectedColor(frm._disConnectedIDList);

						foreach (UltraGridCell cell in tempCells)
						{
							// A unit that already had a parent has its capacities subtracted from
							// that old parent's ratio before its new parent is looked up.
							if (!string.IsNullOrEmpty(cell.Row.GetCellValue("odid").ToString()))//如果录入前的父ID有父ID，那就是上一次执行的结果，减一
							{
								//get airhandler coolingct and heatingct
								double dbCoolingCt = 0, vbHeatingCt = 0;
								double.TryParse(cell.Row.GetCellValue("coolingTC").ToString(), out dbCoolingCt);
								double.TryParse(cell.Row.GetCellValue("heatingTC").ToString(), out vbHeatingCt);

								RecalibrateCombiRate(true, cell.Row.GetCellValue("odid").ToString(), 0.0, 0.0, dbCoolingCt, vbHeatingCt);
							}

							//获取添加后父ID
							string id = cell.Row.GetCellValue("id").ToString();

							// The new parent is the outdoor element of the unit layout XML whose
							// direct indoor child has this id; if none is found, odid is left
							// unchanged.
							var parentOdRows = from a in DVMPro.Data.XmlHandler.GetElementOfUnitLayout().Elements(DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor").Descendants(DVMPro.Data.XmlHandler.DvmNameSpace + "indoor")
											   where a.Attribute("id").Value == id && a.Parent.Name == DVMPro.Data.XmlHandler.DvmNameSpace + "outdoor"
											   select a.Parent;
							XElement paretnOdRow = parentOdRows.FirstOrDefault();
							if (paretnOdRow != null)
							{
								cell.Row.Cells["odid"].Value = paretnOdRow.Attribute("id").Value;
							}
						}

						LoadOutdoors(utabBuilding.ActiveTab.Key);
						DVMPro.Data.XmlHandler.IsAllSystemChecked = false;

						ClearAllSelectionInfo();
					}
					else if (result == DialogResult.Retry)//进入室内单机选择录入模式
					{
						// This matches the Retry handling of the outdoor-row path, storing the
						// drop context with a null row.
						this._bIndoorSelectionMode = true;
						this._dropInfo.e = e;
						this._dropInfo.sender = sender;
						this._dropInfo.dropElementUI = element;
						this._dropInfo.underRow = row;
						this._indoorSelectionCells.Clear();
						foreach (UltraGridCell cell in tempCells)
						{
							this._indoorSelectionCells.Add(cell);
						}
						_strSelectionMsg = LocalStrings.GetLocalString(30490);
						_frmNewOutdoorSelection = frm;
						Globals.MainForm.ultraToolbarsManager1.Tools["unit"].SharedProps.Enabled = false;
					}
					else
					{
						ClearAllSelectionInfo();
					}
				}
			}
		}

		#endregion

		#region Right Click Items

		private void ugrdIndoors_KeyDown(object sender, KeyEventArgs e)
		{
			System.Collections.Generic.HashSet<UltraGridRow> rows = new HashSet<UltraGridRow>();
			UltraGrid grid = ((UltraGrid)sender);
			//ctrl+v含有粘贴命令
			if (e.KeyCode == Keys.V && e.Control)
			{
				// Ctrl+V is handed to the paste handler before the key switch.
				cms_paste_indoor_Click(sender, e);
				return;
			}

			switch (e.KeyCode)
			{
				case Keys.Delete:
					if (grid.Selected.Cells.Count == 0)
					{
						return;
					}

					foreach (UltraGridCell cell in grid.Selected.Cells)
					{
						// A cell in edit mode leaves Delete to the editor, so no row is deleted.
						if (cell.IsInEditMode)
						{
							return;
						}
					}

					if (MessageBox.Show(LocalStrings.GetLocalString(30068), "", MessageBoxButtons.YesNo) != DialogResult.Yes)
					{
						return;
					}

					if (this._bIndoorSelectionMode)
					{
						ClearAllSelectionInfo();
					}

					// Selected rows are cleared so that only rows marked by the loop below are
					// deleted.
					grid.Selected.Rows.Clear(); //将原始选定行清空
					foreach (UltraGridCell cell in grid.Selected.Cells)
					{
						// Despite the variable name, roomName holds the row's roomId, which is
						// used below to test room membership.
						string roomName = cell.Row.GetCellValue("roomId").ToString();
						switch (cell.Column.Key)
						{
							case "inName":
							case "inModelNM":
								bool blIsOfRoom = false;
								int iIndoorID = 0;
								double chillerTC = 0;
								double chillerHC = 0;

								string id = cell.Row.GetCellValue("id").ToString();
								string indoorID = cell.Row.GetCellValue("indoorID").ToString();
								string parentID = cell.Row.GetCellValue("odid").ToString(); //获取录入前的旧父ID

								// Cells with a non-integer indoorID are skipped; a negative
								// indoorID marks the unit as belonging to a room.
								if (!int.TryParse(indoorID, out iIndoorID))
								{
									continue;
								}
								if (iIndoorID < 0)
								{
									blIsOfRoom = true;
								}

								//删除特定的室内机及其型号和冷热能力值
								DeleteIndoorInformation(id, blIsOfRoom);

								DeleteIndoorFromSpace(id, blIsOfRoom, parentID); //删除新房间中的单机

								double.TryParse(cell.Row.GetCellValue("coolingTC").ToString(), out chillerTC);
								double.TryParse(cell.Row.GetCellValue("heatingTC").ToString(), out chillerHC);

								// The deleted unit's coolingTC and heatingTC are subtracted from
								// its former outdoor unit's ratio.
								RecalibrateCombiRate(true, parentID, 0, 0, chillerTC, chillerHC);

								//删除时选中室内回路，确保回路下所有室内机全部删除。
								cell.Row.Selected = true;

								// When deleting the unit would leave its room with no units, the
								// row is not deleted; it is kept in rows and replaced after
								// deletion by an empty row that keeps the room.
								if (!string.IsNullOrEmpty(roomName) && IsEmptyRoom(cell.Row.GetCellValue("roomId").ToString()))
								{
									rows.Add(cell.Row);
									cell.Row.Selected = false;
								}

								//删除室内回路下单台单机时刷新室外机下的模拟结果
								if (!string.IsNullOrEmpty(parentID))
								{
									// The former outdoor unit's check information is cleared and
									// its simulated capacities refreshed.
									string[] odarr = new string[] { parentID };

									XmlHandler.ClearSystemCheckInfo(odarr);

									RefreshOutdoorSimCapacity(parentID);
									RefreshIndoorSimCapacity(parentID);
								}

								break;
							case "roomNM":
								XElement item = DVMPro.Data.XmlHandler.GetElementOfRoom(cell.Row.GetCellValue("roomID").ToString());
								// The room columns of the row are cleared.
								cell.Value = DBNull.Value;
								cell.Row.Cells["roomID"].Value = DBNull.Value;
								cell.Row.Cells["rCoolingTC"].Value = DBNull.Value;
								cell.Row.Cells["rCoolingSHC"].Value = DBNull.Value;
								cell.Row.Cells["rHeatingTC"].Value = DBNull.Value;

								if (item != null)
								{
									// The room element is removed, but its child elements are
									// first moved to its parent, so the units stay and only the
									// room is dissolved.
									item.Parent.Add(item.Elements());
									item.Remove();

									//删除时选中室内回路，确保回路下所有室内机全部删除。
									if (cell.Row.GetCellValue("id") == System.DBNull.Value)
									{
										// A row with no id exists only to show the room, so it is
										// marked for deletion.
										cell.Row.Selected = true;
									}
								}
								break;
						}
					}
					// The false argument deletes without the grid's own prompt; the user already
					// confirmed. The sort is then reapplied.
					grid.DeleteSelectedRows(false);
					grid.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

					foreach (UltraGridRow emptyRow in rows)
					{
						//插入一个空的室内机活动行
						UltraDataRow newRow = udsIndoor.Rows.Insert(emptyRow.Index, false);
						newRow.SetCellValue("roomID", emptyRow.GetCellValue("roomID"));
						newRow.SetCellValue("rCoolingTC", emptyRow.GetCellValue("rCoolingTC"));
						newRow.SetCellValue("rCoolingSHC", emptyRow.GetCellValue("rCoolingSHC"));
						newRow.SetCellValue("rHeatingTC", emptyRow.GetCellValue("rHeatingTC"));
						newRow.SetCellValue("roomNM", emptyRow.GetCellValue("roomNM"));
						emptyRow.Delete(false);
					}

					// Outdoor and space lists are reloaded for the selected building.
					LoadOutdoors(utabBuilding.SelectedTab.Key);
					LoadSpaces(utabBuilding.SelectedTab.Key);
					break;

				case Keys.Escape:
					// Escape leaves indoor selection mode.
					ClearAllSelectionInfo();
					break;
			}
		}

		#endregion
	}
}
