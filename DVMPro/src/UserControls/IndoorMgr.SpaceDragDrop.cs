/*
 * Moves indoor units, FCUs, outdoor units and chillers between floors and rooms by drag-and-drop
 * from the equipment grids onto the space grid (ugrdSpace), and keeps the XML model in step when
 * floor or room rows are deleted. A drop resolves the target floor or room row, finds the XML
 * element and any existing space-grid row for each dragged cell, deletes that old row, adds a new
 * child row under the target, and moves the element under the target element through XmlHandler.
 * When a unit lands under a different parent, the system check info of the affected outdoor units
 * is cleared and their simulated capacities refreshed. Dragging is accepted only while
 * _isSpaceInEditMode is false, while deletions change the XML only when it is true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Elravex.DVM;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinEditors;
using DVMPro.Report;
using DVMPro.Data;

namespace DVMPro.UserControls {
	partial class IndoorMgr {

		/// <summary>
		/// Mirrors a space-grid row deletion into the XML, but only in edit mode; a row whose id is
		/// DBNull has no XML element to remove, so it is skipped.
		/// </summary>
		private void udsSpace_RowDeleting(object sender, Infragistics.Win.UltraWinDataSource.RowDeletingEventArgs e) {
			if (!this._isSpaceInEditMode) {
				return;
			}
			object id = e.Row.GetCellValue("id");
			if (id == DBNull.Value) {
				return;
			}

			#region Floor
			switch (e.Row.Band.Key) {
				case "floor":
					// Before a floor is removed, its child elements are re-added under the
					// building element of the selected building tab, so equipment on that floor
					// returns to building level instead of being lost.
					var floorE = XmlHandler.GetElementOfFloor(id.ToString());
					if (floorE.HasElements) {
						XmlHandler.GetElementOfBuilding(this.utabBuilding.SelectedTab.Key).Add(floorE.Elements());
					}
					XmlHandler.GetElementOfFloor(id.ToString()).Remove();

					// Placement of units in all four equipment grids may have changed, so every
					// row is recolored.
					foreach (var indoorRow in this.ugrdIndoors.Rows) {
						this.RefreshIndoorColor(indoorRow);
					}
					foreach (var fcuRow in this.ugFCUList.Rows) {
						this.RefreshFCUColor(fcuRow);
					}
					foreach (var outdoorRow in this.ugrdOutdoor.Rows) {
						this.RefreshOutdoorColor(outdoorRow);
					}
					foreach (var chillerRow in this.ugChiller.Rows) {
						this.RefreshChillerColor(chillerRow);
					}
					break;

				case "room":
					// Removing a room element also removes every element nested inside it.
					XmlHandler.GetElementOfRoom(id.ToString()).Remove();
					break;

			}

			#endregion
		}

		/// <summary>
		/// A floor row that already has an id gets its code cell disabled, while a newly added
		/// floor row (id still DBNull) stays editable.
		/// </summary>
		private void ugrdSpace_InitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e) {
			if (e.Row.Band.Key == "floor" && e.Row.GetCellValue("id") != DBNull.Value) {
				e.Row.Cells["code"].Activation = Infragistics.Win.UltraWinGrid.Activation.Disabled;
			}
		}

		/// <summary>
		/// Empties the indoor and ERV data sources and the model grid's rows; ugModel.DataSource
		/// must be a DataTable for the cast to succeed.
		/// </summary>
		private void ResetGrid() {
			if (udsIndoor != null && udsIndoor.Rows.Count > 0) {
				udsIndoor.Rows.Clear();
			}

            if (udsERV != null && udsERV.Rows.Count > 0) {
                udsERV.Rows.Clear();
            }
			if (ugModel.Rows.Count > 0) {
				DataTable dt = (DataTable)ugModel.DataSource;
				if (dt.Rows.Count > 0) {
					dt.Rows.Clear();
				}
				ugModel.DataSource = dt;
			}
		}

		/// <summary>
		/// A pending _addRowCell is restored as the active cell once and then cleared; otherwise
		/// the indoor count is recalculated.
		/// </summary>
		private void ugrdIndoors_AfterRowActivate(object sender, EventArgs e) {
			if (_addRowCell != null) {
				ugrdIndoors.ActiveCell = _addRowCell;
				_addRowCell = null;
			} else {
				CalculateIndoorCount(IsEmptyRoom());
			}
		}

		/// <summary>
		/// The selected cells collection itself is the drag payload that the space grid checks for
		/// on enter, over and drop.
		/// </summary>
		private void ugrdIndoors_SelectionDrag(object sender, CancelEventArgs e) {
			if (ugrdIndoors.Selected.Cells.Count > 0) {
				DoDragDrop(ugrdIndoors.Selected.Cells, DragDropEffects.All);
			}
		}

		private void ugrdSpace_DragEnter(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(Infragistics.Win.UltraWinGrid.SelectedCellsCollection)) && !this._isSpaceInEditMode) {
				e.Effect = DragDropEffects.All;
			}
		}

		/// <summary>
		/// Hit-tests the cursor, converted from screen to grid client coordinates, to find the row
		/// under it; only floor and room rows accept the drop, and the row is activated to show the
		/// target. If the point is over no row, the effect is left as it was.
		/// </summary>
		private void ugrdSpace_DragOver(object sender, DragEventArgs e) {
			if (e.Data.GetDataPresent(typeof(Infragistics.Win.UltraWinGrid.SelectedCellsCollection)) && !this._isSpaceInEditMode) {
				Infragistics.Win.UIElement elementAsPoint = this.ugrdSpace.DisplayLayout.UIElement.ElementFromPoint(this.ugrdSpace.PointToClient(new System.Drawing.Point(e.X, e.Y)));
				UltraGridRow row = elementAsPoint.GetContext(typeof(UltraGridRow)) as UltraGridRow;
				if (row != null) {
					switch (row.Band.Key) {
						case "floor":
						case "room":
							e.Effect = DragDropEffects.All;
							row.Activate();
							break;
						default:
							e.Effect = DragDropEffects.None;
							break;
					}
				}
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void ugrdSpace_DragDrop(object sender, DragEventArgs e) {
			#region Parent Row
			// Parent Element
			Infragistics.Win.UIElement elementAsPoint = this.ugrdSpace.DisplayLayout.UIElement.ElementFromPoint(this.ugrdSpace.PointToClient(new System.Drawing.Point(e.X, e.Y)));
			// A drop outside any row does nothing.
			UltraGridRow parentRow = elementAsPoint.GetContext(typeof(UltraGridRow)) as UltraGridRow;
			if (parentRow == null) {
				return;
			}
			#endregion
			if (e.Data.GetDataPresent(typeof(Infragistics.Win.UltraWinGrid.SelectedCellsCollection))) {
				var cells = (Infragistics.Win.UltraWinGrid.SelectedCellsCollection)e.Data.GetData(typeof(Infragistics.Win.UltraWinGrid.SelectedCellsCollection));
				XElement targetE, sourceE;
				UltraGridRow targetR, currentR;
				UltraGridRow roomR = null;
				// rooms holds the ids of rooms already moved in this drop, so several selected
				// cells of one room move it only once; roomR keeps the room row most recently
				// added here.
				List<string> rooms = new List<string>();
				// DragOver only accepts floor and room rows, so any non-floor target is treated as
				// a room.
				if (parentRow.Band.Key == "floor") {
					targetE = XmlHandler.GetElementOfFloor(parentRow.Cells["id"].Value.ToString());
				} else {
					targetE = XmlHandler.GetElementOfRoom(parentRow.Cells["id"].Value.ToString());
				}

				foreach (UltraGridCell cell in cells) {
					#region Outdoor
					if (cell.Band.Key == "outdoor") {
						// Only cells of the name or model columns move an outdoor unit.
						if (cell.Column.Key == "name" || cell.Column.Key == "modelNM") {
							sourceE = XmlHandler.GetElementOfOutdoor(cell.Row.GetCellValue("id").ToString());
							// An element still directly under the building has no space-grid row,
							// so there is nothing to delete.
							if (sourceE.Parent.Name != XmlHandler.DvmNameSpace + "building") {
								currentR = SearchRowAtSpaceGrid(sourceE);
								// The system check is reset when the unit moves between band kinds
								// (floor to room or back) or to a different floor or room of the
								// same kind.
								if (parentRow.Band.Key != currentR.ParentRow.Band.Key) {
									string[] keys = { sourceE.Attribute("id").Value };
									XmlHandler.ClearSystemCheckInfo(keys);
									this.RefreshOutdoorSimCapacity(sourceE.Attribute("id").Value);
									this.RefreshIndoorSimCapacity(sourceE.Attribute("id").Value);
								} else if (currentR.ParentRow.GetCellValue("id").ToString() != parentRow.GetCellValue("id").ToString()) {
									string[] keys = { sourceE.Attribute("id").Value };
									XmlHandler.ClearSystemCheckInfo(keys);
									this.RefreshOutdoorSimCapacity(sourceE.Attribute("id").Value);
									this.RefreshIndoorSimCapacity(sourceE.Attribute("id").Value);
								}
								// Delete current Excel Row
								if (currentR != null) {
									currentR.Delete(false);
								}
							}
							// Add Excel Row
							targetR = parentRow.ChildBands[string.Format("{0}Outdoor", parentRow.Band.Key.Substring(0, 1))].Band.AddNew();
							targetR.Cells["id"].Value = sourceE.Attribute("id").Value;
							targetR.Cells["name"].Value = sourceE.Attribute("name").Value;
                            targetR.Cells["dbid"].Value = sourceE.Attribute("dbid").Value;
							// Detaching first and then adding moves the element under the target
							// instead of leaving it under its old parent.
							sourceE.Remove();
							targetE.Add(sourceE);
							this.RefreshOutdoorColor(cell.Row);
						}
					}
					#endregion
					#region Chiller
					else if (cell.Band.Key == "chiller") {
						// Chillers follow the outdoor path, except that no system check info is
						// cleared and no capacities are refreshed.
						if (cell.Column.Key == "name" || cell.Column.Key == "modelNM") {

							sourceE = XmlHandler.GetElementOfChiller(cell.Row.GetCellValue("id").ToString());
							if (sourceE.Parent.Name != XmlHandler.DvmNameSpace + "building") {
								currentR = SearchRowAtSpaceGrid(sourceE);
								// Delete current Excel Row
								if (currentR != null) {
									currentR.Delete(false);
								}
							}
							// Add Excel Row
							targetR = parentRow.ChildBands[string.Format("{0}Outdoor", parentRow.Band.Key.Substring(0, 1))].Band.AddNew();
							targetR.Cells["id"].Value = sourceE.Attribute("id").Value;
							targetR.Cells["name"].Value = sourceE.Attribute("name").Value;
                            targetR.Cells["dbid"].Value = sourceE.Attribute("dbid").Value;
							sourceE.Remove();
							targetE.Add(sourceE);
							this.RefreshChillerColor(cell.Row);
						}
					}
					#endregion
					#region FCU
					else if (cell.Band.Key == "fcu") {
						// FCU elements are looked up by the fcuId column, not by id.
						sourceE = XmlHandler.GetElementOfFCU(cell.Row.Cells["fcuId"].Value.ToString());
						currentR = SearchRowAtSpaceGrid(sourceE);
						switch (cell.Column.Key) {
							case "roomNM":
								// Dragging the room name moves the whole room, which is only
								// possible onto a floor; a row without a room is ignored.
								if (parentRow.Band.Key != "floor") {
									break;
								}
								object roomID = cell.Row.GetCellValue("roomID");
								object fcuID = cell.Row.GetCellValue("fcuId");
								if (roomID is DBNull) {
									break;
								}
								// Delete
								if (currentR != null) {
									currentR.Delete(false);
								}
								// Add room
								if (!rooms.Contains(roomID.ToString())) {
									XElement roomE = XmlHandler.GetElementOfRoom(roomID.ToString());
									UltraGridRow excelroomRow = SearchRowAtSpaceGrid(roomE);
									if (excelroomRow != null) {
										excelroomRow.Delete(false);
									}

									// The room row is rebuilt under the floor with name, area and
									// the ctc, cshc and htc values copied from the room element's
									// attributes.
									roomR = parentRow.ChildBands["room"].Band.AddNew();
									roomR.Cells["id"].Value = roomE.Attribute("id").Value;
									roomR.Cells["name"].Value = roomE.Attribute("name").Value;
									roomR.Cells["area"].Value = roomE.Attribute("area").Value;
									roomR.Cells["ctc"].Value = roomE.Attribute("ctc").Value;
									roomR.Cells["cshc"].Value = roomE.Attribute("cshc").Value;
									roomR.Cells["htc"].Value = roomE.Attribute("htc").Value;
									roomE.Remove();
									targetE.Add(roomE);
									rooms.Add(roomID.ToString());
								}
								// Add FCU
								if (fcuID is DBNull) {
									break;
								}
								// The FCU is attached under roomR, the room row most recently
								// added in this drop.
								targetR = roomR.ChildBands["rIndoor"].Band.AddNew();
								targetR.Cells["id"].Value = fcuID;
								targetR.Cells["dbid"].Value = DBNull.Value;
								targetR.Cells["name"].Value = cell.Row.GetCellValue("name");
								this.RefreshFCUColor(cell.Row);
								break;
							case "name":
							case "modelNM":
								// Name,Model
								// Delete
								if (currentR != null) {
									currentR.Delete(false);
								}
								if (sourceE != null) {
									// Add FCU
									targetR = parentRow.ChildBands[string.Format("{0}Indoor", parentRow.Band.Key.Substring(0, 1))].Band.AddNew();
									targetR.Cells["id"].Value = sourceE.Attribute("id").Value;
									targetR.Cells["dbid"].Value = DBNull.Value;
									targetR.Cells["name"].Value = sourceE.Attribute("name").Value;
									this.MoveFCU(cell, targetE);
									// Delete Empty Room
									object rId = cell.Row.GetCellValue("roomID");
									if (rId != null && rId != DBNull.Value) {
										// After the FCU leaves its room, the first row of that
										// room with no fcuId is deleted; the loop stops after one.
										var emptyRoomRows = this.ugFCUList.Rows.Where(r => r.GetCellValue("roomID").ToString() == rId.ToString());
										foreach (var emptyRoomRow in emptyRoomRows) {
											if (emptyRoomRow.GetCellValue("fcuId") == DBNull.Value) {
												emptyRoomRow.Delete(false);
												break;
											}
										}
									}
								}
								break;
						}
						this.RefreshFCUColor(cell.Row);
					}
					#endregion
					#region Normal/ERV Indoor
					else {
						// All bands other than outdoor, chiller and fcu (normal and ERV indoor
						// units) are handled here, looked up by the id column.
						sourceE = XmlHandler.GetElementOfIndoor(cell.Row.Cells["id"].Value.ToString());
						currentR = SearchRowAtSpaceGrid(sourceE);
						switch (cell.Column.Key) {
							case "roomNM":
								if (parentRow.Band.Key != "floor") {
									break;
								}
								object roomID = cell.Row.GetCellValue("roomID");
                                object id = cell.Row.GetCellValue("id");                                
								if (roomID is DBNull) {
									break;
								}
								// Delete
								if (currentR != null) {
									currentR.Delete(false);
								}
								// Add room
								if (!rooms.Contains(roomID.ToString())) {
									XElement roomE = XmlHandler.GetElementOfRoom(roomID.ToString());
									UltraGridRow excelroomRow = SearchRowAtSpaceGrid(roomE);
									if (excelroomRow != null) {
										// If the room currently sits under a different floor than
										// the target, every outdoor unit connected to an indoor
										// unit directly inside the room is collected once,
										// ignoring empty ids, and their system checks and
										// capacities are reset.
										string targetId = targetE.Attribute("id").Value.ToString();
										string parentId = excelroomRow.ParentRow.Cells["id"].Value.ToString();
										if (string.Compare(targetId, parentId) != 0) {
											IEnumerable<XElement> indoorGroup = roomE.Descendants(XmlHandler.DvmNameSpace + "indoor").
												Where(indoor => indoor.Parent.Attribute("id").Value == roomID.ToString());
											List<string> outdoors = new List<string>();
											foreach (XElement indoor in indoorGroup) {
												string indoorId = indoor.Attribute("id").Value;
												string outdoorId = XmlHandler.GetOutdoorIDOfIndoorUnit(indoorId);
												if (!outdoors.Contains(outdoorId) && !string.IsNullOrEmpty(outdoorId)) {
													outdoors.Add(outdoorId);
												}
											}
											XmlHandler.ClearSystemCheckInfo(outdoors);
											foreach (string outdoorId in outdoors) {
												this.RefreshOutdoorSimCapacity(outdoorId);
												this.RefreshIndoorSimCapacity(outdoorId);
											}
										}
										excelroomRow.Delete(false);
									}

									roomR = parentRow.ChildBands["room"].Band.AddNew();
									roomR.Cells["id"].Value = roomE.Attribute("id").Value;
									roomR.Cells["name"].Value = roomE.Attribute("name").Value;
									roomR.Cells["area"].Value = roomE.Attribute("area").Value;
									roomR.Cells["ctc"].Value = roomE.Attribute("ctc").Value;
									roomR.Cells["cshc"].Value = roomE.Attribute("cshc").Value;
									roomR.Cells["htc"].Value = roomE.Attribute("htc").Value;
									roomE.Remove();
									targetE.Add(roomE);
									rooms.Add(roomID.ToString());
								}
								// Add Indoor
								if (id is DBNull) {
									break;
								}
								// The indoor row takes its display name from inName and its dbid
								// from the indoorID column.
								targetR = roomR.ChildBands["rIndoor"].Band.AddNew();
								targetR.Cells["id"].Value = id;
								targetR.Cells["name"].Value = cell.Row.GetCellValue("inName");
								targetR.Cells["dbid"].Value = cell.Row.GetCellValue("indoorID");
								break;
							case "inName":
							case "inModelNM":
							case "groupNM":
								// Name,Model
								// Delete
								if (currentR != null) {
									// The system check of the unit's outdoor unit is reset only
									// when the indoor's current parent row differs from the
									// target; re-dropping onto the same parent changes nothing
									// there.
									string targetId = targetE.Attribute("id").Value.ToString();
									string parentId = currentR.ParentRow.Cells["id"].Value.ToString();
									if (string.Compare(targetId, parentId) != 0) {
										string outdoorId = XmlHandler.GetOutdoorIDOfIndoorUnit(cell.Row.GetCellValue("id").ToString());
										if (!string.IsNullOrEmpty(outdoorId)) {
											string[] outdoors = { outdoorId };
											XmlHandler.ClearSystemCheckInfo(outdoors);
											this.RefreshOutdoorSimCapacity(outdoorId);
											this.RefreshIndoorSimCapacity(outdoorId);
										}
									}
									currentR.Delete(false);
								}                                
								if (sourceE != null) {
									// Add Indoor

									targetR = parentRow.ChildBands[string.Format("{0}Indoor", parentRow.Band.Key.Substring(0, 1))].Band.AddNew();
									targetR.Cells["id"].Value = sourceE.Attribute("id").Value;
									targetR.Cells["name"].Value = sourceE.Attribute("name").Value;
									targetR.Cells["dbid"].Value = sourceE.Attribute("dbid").Value;
									this.MoveIndoor(cell, targetE);
								}
								break;
						}
						this.RefreshIndoorColor(cell.Row);
					}
					#endregion
				}
				// Clears the selection and deactivates the row that DragOver activated, then
				// re-sorts both source grids because room columns may have changed.
				this.ugrdSpace.Selected.Cells.Clear();
				this.ugrdSpace.ActiveRow.Activated = false;
				this.ugrdIndoors.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
				this.ugFCUList.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);

			} else {
				return;
			}
			// Column widths are recalculated for the rows now visible after the added and deleted
			// rows.
			this.ugrdSpace.DisplayLayout.PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
		}

		#region Move Indoor
		/// <summary>
		/// Updates an indoor grid row and its XML element after the unit is dropped on xParent. For
		/// "indoor" band rows it replaces the room columns with those of the first ugrdIndoors row
		/// having the target room's id; they become DBNull when the target is a floor or no such
		/// row exists.
		/// </summary>
		private void MoveIndoor(UltraGridCell indoorCell, XElement xParent) {
			if (indoorCell == null || xParent == null) {
				return;
			}
			// The original row index is kept so a placeholder for the vacated room can be inserted
			// at the same position.
			int index = indoorCell.Row.Index;
			object sourceRoomID = null, sourceRoomName = null, sourceRCoolingTC = null, sourceRCoolingSHC = null, sourceRHeatingTC = null;
			if (indoorCell.Band.Key == "indoor") {
				sourceRoomID = indoorCell.Row.GetCellValue("roomID");
				sourceRoomName = indoorCell.Row.GetCellValue("roomNM");
				sourceRCoolingTC = indoorCell.Row.GetCellValue("rCoolingTC");
				sourceRCoolingSHC = indoorCell.Row.GetCellValue("rCoolingSHC");
				sourceRHeatingTC = indoorCell.Row.GetCellValue("rHeatingTC");
			}

			object newRoomID = DBNull.Value, newRoomName = DBNull.Value, newRoomTC = DBNull.Value, newRoomSHC = DBNull.Value, newRoomHTC = DBNull.Value;
			if (xParent.Name == XmlHandler.DvmNameSpace + "room") {
				var roomR = this.ugrdIndoors.Rows.AsEnumerable().Where(
					r => r.GetCellValue("roomID") != DBNull.Value && r.GetCellValue("roomID").ToString() == xParent.Attribute("id").Value);
				if (roomR != null && roomR.Count() >= 1) {
					var row = roomR.First();
					newRoomID = row.GetCellValue("roomID");
					newRoomName = row.GetCellValue("roomNM");
					newRoomTC = row.GetCellValue("rCoolingTC");
					newRoomSHC = row.GetCellValue("rCoolingSHC");
					newRoomHTC = row.GetCellValue("rHeatingTC");
				}
			}
			// Room Data
			if (indoorCell.Band.Key == "indoor") {
				indoorCell.Row.Cells["roomID"].Value = newRoomID;
				indoorCell.Row.Cells["roomNM"].Value = newRoomName;
				indoorCell.Row.Cells["rCoolingTC"].Value = newRoomTC;
				indoorCell.Row.Cells["rCoolingSHC"].Value = newRoomSHC;
				indoorCell.Row.Cells["rHeatingTC"].Value = newRoomHTC;
			}

			// XML
			XElement indoorE = XmlHandler.GetElementOfIndoor(indoorCell.Row.GetCellValue("id").ToString());
			indoorE.Remove();
			xParent.Add(indoorE);

			// Update Grid list
			this.RefreshIndoorColor(indoorCell.Row);

			// If the unit's old room now has no units, a row carrying only the room data is
			// inserted at the old index so the room stays listed in the indoor grid.
			if (indoorCell.Band.Key == "indoor" && !string.IsNullOrEmpty(sourceRoomID.ToString()) && this.IsEmptyRoom(sourceRoomID.ToString())) {
				UltraDataRow row = udsIndoor.Rows.Insert(index, false);
				row.SetCellValue("roomID", sourceRoomID);
				row.SetCellValue("rCoolingTC", sourceRCoolingTC);
				row.SetCellValue("rCoolingSHC", sourceRCoolingSHC);
				row.SetCellValue("rHeatingTC", sourceRHeatingTC);
				row.SetCellValue("roomNM", sourceRoomName);
			}
		}
		#endregion
	}
}
