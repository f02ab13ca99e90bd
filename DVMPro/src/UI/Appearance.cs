/*
 * Gives an UltraGrid a flat, non-themed look with blue-grey caption, header and cell colours,
 * fixed row heights and headers pinned on top, then hooks two handlers. The Enter key toggles edit
 * mode on the active cell. The up and down cell actions are replaced by a move to the same column
 * in the sibling row, clearing any other selected cells.
 */
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace DVMPro.UI
{
    #region Appearance class
    class Appearance
    {
        public static void SetUltraGridAppearance(UltraGrid grid)
        {
            grid.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
            grid.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;

            grid.DisplayLayout.CaptionAppearance.BackColor = Color.FromArgb(228, 236, 247);
            grid.DisplayLayout.CaptionAppearance.BorderColor = Color.FromArgb(104, 140, 175);

            grid.DisplayLayout.Override.HeaderAppearance.BackColor = Color.FromArgb(249, 252, 253);
            grid.DisplayLayout.Override.HeaderAppearance.BackColor2 = Color.FromArgb(210, 219, 233);
            grid.DisplayLayout.Override.HeaderAppearance.BorderColor3DBase = Color.FromArgb(158, 182, 206);
            grid.DisplayLayout.Override.HeaderAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
            grid.DisplayLayout.Override.HeaderPlacement = HeaderPlacement.FixedOnTop;

			grid.DisplayLayout.Override.CellAppearance.BorderColor = Color.FromArgb(158, 182, 206);
            grid.DisplayLayout.Override.CellAppearance.TextVAlign = Infragistics.Win.VAlign.Middle;

			grid.DisplayLayout.Override.ActiveCellAppearance.BackColor = System.Drawing.SystemColors.Highlight;
            grid.DisplayLayout.Override.ActiveCellAppearance.ForeColor = System.Drawing.SystemColors.Window;

            // Resetting the active row's colours leaves only the active cell highlighted.
            grid.DisplayLayout.Override.ActiveRowAppearance.ResetBackColor();
            grid.DisplayLayout.Override.ActiveRowAppearance.ResetForeColor();

            // Fixed row sizing keeps users from resizing rows.
            grid.DisplayLayout.Override.RowSizing = RowSizing.Fixed;
            grid.DisplayLayout.Override.AllowRowLayoutLabelSizing = Infragistics.Win.UltraWinGrid.RowLayoutSizing.Horizontal;

			// Each call adds another pair of handlers, so calling this twice on one grid runs each
			// handler twice per event.
			grid.BeforePerformAction += new BeforeUltraGridPerformActionEventHandler(grid_BeforePerformAction);
			grid.KeyDown += new KeyEventHandler(grid_KeyDown);
        }

		private static void grid_KeyDown(object sender, KeyEventArgs e)
		{
			UltraGrid grid = (UltraGrid)sender;

			// With no active cell there is nothing to edit or check, so every key passes through
			// untouched.
			if (grid.ActiveCell == null)
				return;

			switch (e.KeyCode)
			{
				case Keys.Enter:
					// Enter flips between edit and non-edit mode, only on cells that allow
					// editing; e.Handled is left unset.
					if (grid.ActiveCell.CanEnterEditMode)
					{
						if (grid.ActiveCell.IsInEditMode)
						{
							grid.PerformAction(UltraGridAction.ExitEditMode);
						}
						else
						{
							grid.PerformAction(UltraGridAction.EnterEditMode);
						}
					}
					break;
			}
		}

        public static void grid_BeforePerformAction(object sender, BeforeUltraGridPerformActionEventArgs e)
        {
            UltraGrid grid = (UltraGrid)sender;

            switch (e.UltraGridAction)
            {
                case UltraGridAction.BelowCell:
                    // Cancelling the grid's own move and stepping to the next sibling keeps the
                    // cursor among rows of the same parent; on the last sibling the move is simply
                    // dropped.
                    e.Cancel = true;
                    if (grid.ActiveRow.HasNextSibling())
                    {
                        UltraGridRow nextRow = grid.ActiveRow.GetSibling(SiblingRow.Next);
                        grid.ActiveCell = nextRow.Cells[grid.ActiveCell.Column];
                        grid.Selected.Cells.Clear();
                        grid.ActiveCell.Selected = true;
                    }
                    break;
                case UltraGridAction.AboveCell:
                    e.Cancel = true;
                    if (grid.ActiveRow.HasPrevSibling())
                    {
                        UltraGridRow nextRow = grid.ActiveRow.GetSibling(SiblingRow.Previous);
                        grid.ActiveCell = nextRow.Cells[grid.ActiveCell.Column];
                        grid.Selected.Cells.Clear();
                        grid.ActiveCell.Selected = true;
                    }
                    break;
            }

        }
	}

	#endregion

}
