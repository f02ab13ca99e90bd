using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace DVMPro.Tests.MainWindow
{
    /// <summary>What the user does in the main window, done through its own controls and handlers (on the program's thread).</summary>
    static class Steps
    {
        public static object Call(object target, string method, params object[] args) => ProgramFixture.Call(target, method, args);
        public static T Get<T>(object target, string field) => ProgramFixture.Get<T>(target, field);
        public static object Prop(object target, string name) =>
            target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);

        /// <summary>A click on a tool of the ribbon (by key).</summary>
        public static void Click(SalesMain main, string tool) => Call(main.ultraToolbarsManager1.Tools[tool], "OnClick");

        /// <summary>The project dialog (new project or project information) filled in and confirmed.</summary>
        public static NewProj Project(NewProj.Mode mode, string name, Action<NewProj> fill = null)
        {
            var np = new NewProj(mode);
            Call(np, "NewProj_Load", np, EventArgs.Empty);
            Get<TextBox>(np, "txtProjectName").Text = name;
            fill?.Invoke(np);
            Call(np, "btnOK_Click", np, EventArgs.Empty);
            return np;
        }

        /// <summary>A room typed into the indoor grid's add-row, then the grid left.</summary>
        public static void AddRoom(SalesMain main, string name)
        {
            var grid = Grid(main, "ugrdIndoors");
            Type(grid, "roomNM", name);
            Call(grid, "OnLeave", EventArgs.Empty);
        }

        /// <summary>The next file dialog (open or save) answered with a path (null: cancelled), from a timer of the program's thread.</summary>
        public static void AnswerFileDialog(string path)
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                if (form == null)
                    return;
                timer.Dispose();
                var dialog = Get<FileDialog>(form, "owner");
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, path == null ? "cancelButton" : "openSaveButton").PerformClick();
            };
            timer.Start();
        }

        public static UltraGrid Grid(SalesMain main, string name) => Get<UltraGrid>(main.indoorMgr1, name);

        /// <summary>A click on a tab header of the tab control (left or right button).</summary>
        public static void ClickTab(UltraTabControl tabs, UltraTab tab, MouseButtons button)
        {
            for (int y = 0; y < tabs.Height; y += 3)
                for (int x = 0; x < tabs.Width; x += 3)
                    if (tabs.TabFromPoint(new Point(x, y)) == tab)
                    {
                        Call(tabs, "OnMouseUp", new MouseEventArgs(button, 1, x, y, 0));
                        return;
                    }
            throw new InvalidOperationException("tab not shown: " + tab.Key);
        }

        /// <summary>Cells dragged onto a row of another grid: over it, then dropped.</summary>
        public static void Drag(object handlers, string grid, UltraGrid target, UltraGridRow onto, SelectedCellsCollection cells)
        {
            Point at = ScreenPointOf(target, onto);
            foreach (string step in new[] { "DragOver", "DragDrop" })
                Call(handlers, grid + "_" + step, target, new DragEventArgs(new DataObject(cells), 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>Text typed into a cell of a line of the grid (by default the add-row, its last line).</summary>
        public static void Type(UltraGrid grid, string column, string text, int line = -1)
        {
            var band = grid.DisplayLayout.Bands[0];
            var visible = (System.Collections.IList)Prop(band, "VisibleColumns");
            var view = (DataGridView)grid;
            grid.ActiveRow = null;
            grid.DisplayLayout.UIElement.ElementFromPoint(Point.Empty);   // the view brought up to date
            view.CurrentCell = view.Rows[line < 0 ? view.Rows.Count - 1 : line].Cells[visible.IndexOf(band.Columns[column])];
            view.BeginEdit(true);
            view.EditingControl.Text = text;
            view.EndEdit();
        }

        /// <summary>The point of the screen where a row of a grid is shown.</summary>
        public static Point ScreenPointOf(UltraGrid grid, UltraGridRow row)
        {
            var view = (DataGridView)grid;
            grid.DisplayLayout.UIElement.ElementFromPoint(Point.Empty);   // the view brought up to date
            for (int i = 0; i < view.Rows.Count; i++)
            {
                Rectangle r = view.GetRowDisplayRectangle(i, false);
                var p = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
                if (grid.DisplayLayout.UIElement.ElementFromPoint(p)?.GetContext(typeof(UltraGridRow)) == row)
                    return view.PointToScreen(p);
            }
            throw new InvalidOperationException("row not shown");
        }

        /// <summary>A left click on the header of a row of a grid (its +/- where the row has child rows).</summary>
        public static void ClickRowHeader(UltraGrid grid, UltraGridRow row)
        {
            var view = (DataGridView)grid;
            var e = new MouseEventArgs(MouseButtons.Left, 1, view.RowHeadersWidth / 2, view.PointToClient(ScreenPointOf(grid, row)).Y, 0);
            foreach (string step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                Call(grid, step, e);
        }

        /// <summary>A double click on a cell of a grid, as the view reports it.</summary>
        public static void DoubleClick(UltraGrid grid, UltraGridCell cell)
        {
            var view = (DataGridView)grid;
            Point at = view.PointToClient(ScreenPointOf(grid, cell.Row));
            int column = ((System.Collections.IList)Prop(cell.Band, "VisibleColumns")).IndexOf(cell.Column);
            Call(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(column, view.HitTest(at.X, at.Y).RowIndex));
        }

        /// <summary>Indoor units of a model added with the Add button; the unit goes into the room of the active
        /// indoor row, if any.</summary>
        public static void AddIndoor(SalesMain main, string classItem, string model)
        {
            var mgr = main.indoorMgr1;
            var list = Get<ListView>(mgr, "lvindoor");
            list.FocusedItem = list.Items.Cast<ListViewItem>().Single(i => i.Text == classItem);
            Call(mgr, "lvindoor_SelectedIndexChanged", list, EventArgs.Empty);
            var models = Grid(main, "ugModel");
            models.ActiveRow = models.Rows.Single(r => (string)r.GetCellValue("modelNM") == model);
            Call(mgr, "btnAddIndoor_Click", mgr, EventArgs.Empty);
        }
    }
}
