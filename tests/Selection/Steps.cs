using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinGrid;

namespace DVMPro.Tests.Selection
{
    /// <summary>
    /// What the user does in the main window for the selection dialogs, through the program's own handlers,
    /// on the program's thread (ProgramFixture.Run).
    /// </summary>
    static class Steps
    {
        public static T Get<T>(object owner, string field) { return ProgramFixture.Get<T>(owner, field); }

        public static void Call(object owner, string method, params object[] args) { ProgramFixture.Call(owner, method, args); }

        /// <summary>A button's click handler, as a click runs it.</summary>
        public static void Click(object owner, string handler) { ProgramFixture.Call(owner, handler, null, EventArgs.Empty); }

        /// <summary>
        /// Runs an action that opens a modal window, and returns the window of type T once it is shown; the
        /// action goes on when the window closes (Task).
        /// </summary>
        public static T Modal<T>(this ProgramFixture p, Action opener, out Task done, Func<T, bool> which = null) where T : Form
        {
            done = Task.Run(() => p.Run(opener));
            T form = null;
            Task run = done;
            p.WaitFor(() =>
            {
                if (run.IsFaulted) run.Wait();
                form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)));
                return form != null;
            }, 30);
            return form;
        }

        /// <summary>Acts in an open window on the program's thread; a window the action leaves open is closed.</summary>
        public static void In(this ProgramFixture p, Form window, Action action)
        {
            p.Run(() =>
            {
                try { action(); }
                finally { if (!window.IsDisposed && window.Visible) window.Close(); }
            });
        }

        /// <summary>Waits until the window's action has ended (its exception is thrown here).</summary>
        public static void End(this ProgramFixture p, Task done)
        {
            if (!done.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("a window of the program is still open");
            done.Wait();
        }

        /// <summary>New project (toolbar New, the project name typed, OK): one building, no units.</summary>
        public static void NewProject(this ProgramFixture p)
        {
            p.Run(() =>
            {
                using (var np = new NewProj(NewProj.Mode.CreateMode))
                {
                    np.Show();
                    Get<TextBox>(np, "txtProjectName").Text = "Selection";
                    Click(np, "btnOK_Click");
                }
            });
        }

        /// <summary>The outdoor class (VRF "01", ERV "04", chiller "06") in the main window's unit panel.</summary>
        public static void ShowClass(IndoorMgr mgr, string class1)
        {
            Get<ComboBox>(mgr, "cmbOdrClass1").SelectedValue = class1;
        }

        /// <summary>Indoor type (list), model (grid) and count chosen, then Add.</summary>
        public static void AddIndoors(IndoorMgr mgr, string type, string model, int count)
        {
            var types = Get<ListView>(mgr, "lvindoor");
            ListViewItem item = types.Items.Cast<ListViewItem>().First(i => i.Tag.ToString() == type);
            types.SelectedItems.Clear();
            item.Focused = true;
            item.Selected = true;
            var models = Get<UltraGrid>(mgr, "ugModel");
            UltraGridRow row = models.Rows.First(r => r.GetCellValue("modelNM").ToString() == model);
            row.Cells["count"].Value = count;
            models.ActiveRow = row;
            Click(mgr, "btnAddIndoor_Click");
        }

        /// <summary>A value typed into a cell of the grid (the grid's own edit events follow).</summary>
        public static void Type(UltraGrid grid, UltraGridCell cell, object value)
        {
            ProgramFixture.Call(grid, "DoRefresh");
            DataGridView view = grid;
            for (int r = 0; r < view.Rows.Count; r++)
                for (int c = 0; c < view.Columns.Count; c++)
                    if (ProgramFixture.Call(grid, "CellAt", r, c) == cell)
                    {
                        view.Rows[r].Cells[c].Value = value;
                        return;
                    }
            throw new InvalidOperationException("the cell is not shown");
        }

        /// <summary>The rows' cells of a column selected, as the user drags them.</summary>
        public static SelectedCellsCollection Select(UltraGrid grid, string column, Func<UltraGridRow, bool> which)
        {
            grid.Selected.Cells.Clear();
            foreach (UltraGridRow row in grid.Rows.Where(which).ToList())
                row.Cells[column].Selected = true;
            return grid.Selected.Cells;
        }

        /// <summary>The selected cells dropped on an empty part of a grid (its drop handler).</summary>
        public static void DropOnEmpty(object owner, SelectedCellsCollection cells, UltraGrid target, string handler)
        {
            var data = new DataObject();
            data.SetData(typeof(SelectedCellsCollection).ToString(), cells);
            var at = target.PointToScreen(new System.Drawing.Point(target.Width / 2, target.Height - 4));
            Call(owner, handler, target, new DragEventArgs(data, 0, at.X, at.Y, DragDropEffects.All, DragDropEffects.All));
        }

        /// <summary>
        /// Mono's open-file dialog, answered with a file: the name typed and Open clicked.
        /// </summary>
        public static void AnswerFileDialog(this ProgramFixture p, Action opener, string file)
        {
            Task done;
            Form dialog = p.Modal<Form>(opener, out done, f => f.GetType().Name == "DialogForm");
            p.Run(() =>
            {
                var fileDialog = Get<FileDialog>(dialog, "owner");
                Get<ComboBox>(fileDialog, "fileNameComboBox").Text = file;
                Get<Button>(fileDialog, "openSaveButton").PerformClick();
            });
            p.End(done);
        }
    }
}
