// Stand-in for the Infragistics data grid (Infragistics.Win.UltraWinGrid): rows, cells, child bands
// and selections; values are read from and written to the grid's data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>The rows of one band under one parent row (or the grid's top rows), kept in step with
    /// the data source and sorted by the band's sorted columns.</summary>
    public class RowsCollection : IEnumerable<UltraGridRow>
    {
        readonly UltraGrid grid;
        List<UltraGridRow> list = new List<UltraGridRow>();
        int syncedVersion = -1;
        internal UltraGridRow PendingAddRow;

        internal RowsCollection(UltraGrid grid, UltraGridBand band, UltraGridRow parent) { this.grid = grid; Band = band; ParentRow = parent; }
        internal readonly UltraGridBand Band;
        internal readonly UltraGridRow ParentRow;
        public int Count { get { Sync(); return list.Count; } }
        public UltraGridRow this[int index] { get { Sync(); return list[index]; } }
        internal int IndexOf(UltraGridRow row) { Sync(); return list.IndexOf(row); }
        public IEnumerator<UltraGridRow> GetEnumerator() { Sync(); return list.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>The summaries of the band worked out over these rows.</summary>
        public SummaryValuesCollection SummaryValues => new SummaryValuesCollection(this);

        public void Refresh(RefreshRow action)
        {
            foreach (var r in this) grid.FireInitializeRow(r, true);
            grid.RefreshDisplay();
        }

        public void CollapseAll(bool recursive)
        {
            foreach (var r in this)
            {
                r.expanded = false;
                if (recursive) foreach (var cb in r.ChildBands) cb.Rows.CollapseAll(true);
            }
            grid.RefreshDisplay();
        }

        /// <summary>Brings the rows in line with the source: rows of new records are made (and
        /// InitializeRow raised for them), rows of gone records are dropped.</summary>
        internal void Sync()
        {
            if (Band?.Source == null || syncedVersion == grid.Version || (ParentRow != null && ParentRow.Record == null)) return;
            syncedVersion = grid.Version;
            var created = new List<UltraGridRow>();
            var rows = new List<UltraGridRow>();
            foreach (object o in Band.Source.Rows(ParentRow?.Record))
            {
                if (!Band.RowCache.TryGetValue(o, out UltraGridRow r))
                {
                    Band.RowCache[o] = r = new UltraGridRow(grid, Band, o, ParentRow);
                    created.Add(r);
                }
                r.ParentCollection = this;
                rows.Add(r);
            }
            foreach (var gone in list.Except(rows).Where(r => !r.IsAddRow)) grid.Forget(gone);
            list = Sort(rows);
            if (PendingAddRow != null) list.Add(PendingAddRow);
            foreach (var r in created) grid.FireInitializeRow(r, false);
        }

        internal void Invalidate() => syncedVersion = -1;

        List<UltraGridRow> Sort(List<UltraGridRow> rows)
        {
            var sorted = Band.SortedColumns.Items;
            if (sorted.Count == 0) return rows;
            IOrderedEnumerable<UltraGridRow> q = null;
            foreach (var s in sorted)
            {
                var cmp = new CellComparer(s.Key);
                q = q == null ? (s.Value ? rows.OrderByDescending(r => r, cmp) : rows.OrderBy(r => r, cmp))
                    : (s.Value ? q.ThenByDescending(r => r, cmp) : q.ThenBy(r => r, cmp));
            }
            return q.ToList();
        }

        class CellComparer : IComparer<UltraGridRow>
        {
            readonly UltraGridColumn column;
            public CellComparer(UltraGridColumn column) { this.column = column; }
            public int Compare(UltraGridRow x, UltraGridRow y)
            {
                if (column.SortComparer != null) return column.SortComparer.Compare(x.Cells[column], y.Cells[column]);
                object a = x.GetCellValue(column), b = y.GetCellValue(column);
                if (a is DBNull || a == null) return b is DBNull || b == null ? 0 : -1;
                if (b is DBNull || b == null) return 1;
                if (a.GetType() == b.GetType() && a is IComparable c) return c.CompareTo(b);
                return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
            }
        }
    }

    public enum RefreshRow { FireInitializeRow }

    public class SummaryValue
    {
        internal SummaryValue(SummarySettings settings, RowsCollection rows) { Value = settings.Calculate(rows); }
        public object Value { get; }
    }

    public class SummaryValuesCollection
    {
        readonly RowsCollection rows;
        internal SummaryValuesCollection(RowsCollection rows) { this.rows = rows; }
        /// <summary>The summary of the given key, or null when the band has none.</summary>
        public SummaryValue this[string key] => rows.Band != null && rows.Band.Summaries.Exists(key) ? new SummaryValue(rows.Band.Summaries[key], rows) : null;
    }

    /// <summary>The rows of one child band under one row.</summary>
    public class UltraGridChildBand
    {
        internal UltraGridChildBand(UltraGrid grid, UltraGridBand band, UltraGridRow parent) { Band = band; Rows = new RowsCollection(grid, band, parent); }
        public UltraGridBand Band { get; }
        internal string Key => Band.Key;
        public RowsCollection Rows { get; }
    }

    public class ChildBandsCollection : KeyedList<UltraGridChildBand>
    {
        internal ChildBandsCollection() : base(c => c.Key) { }
        internal void Add(UltraGridChildBand c) => Items.Add(c);
    }

    /// <summary>One row of the grid: a record of the data source (or the new row being typed).</summary>
    public class UltraGridRow
    {
        readonly UltraGrid grid;
        readonly Dictionary<string, object> local = new Dictionary<string, object>();
        CellsCollection cells;
        ChildBandsCollection childBands;
        internal bool expanded;
        internal RowsCollection ParentCollection;
        internal Dictionary<string, object> Original;

        internal UltraGridRow(UltraGrid grid, UltraGridBand band, object listObject, UltraGridRow parent)
        {
            this.grid = grid; Band = band; Record = listObject; ParentRow = parent;
        }

        public UltraGridBand Band { get; }
        /// <summary>The source's own row: a DataRow of a bound table, an UltraDataRow.</summary>
        internal object Record { get; set; }
        /// <summary>The row as the binding lists it: a DataRowView for a row of a table.</summary>
        public object ListObject => Record is System.Data.DataRow r ? r.Table.DefaultView.Cast<System.Data.DataRowView>().FirstOrDefault(v => v.Row == r) ?? Record : Record;
        public UltraGridRow ParentRow { get; }
        public int Index => ParentCollection?.IndexOf(this) ?? -1;
        Appearance appearance = new Appearance();
        public Appearance Appearance { get => appearance; set { appearance = value; grid.RefreshDisplay(); } }
        internal bool Hidden;
        internal bool Expanded { get => expanded; set { expanded = value; grid.RefreshDisplay(); } }
        internal bool deleted;
        public bool IsDeleted => deleted || (Record != null && Band.Source != null && Band.Source.IsDeleted(Record));
        public bool IsAddRow => Record == null && !IsDeleted;
        public bool Activated { get => grid.ActiveRow == this; set { if (value) grid.ActiveRow = this; else if (grid.ActiveRow == this) grid.ActiveRow = null; } }
        public bool Selected
        {
            get => grid.Selected.Rows.Contains(this);
            set { if (value) grid.Selected.Rows.Add(this); else grid.Selected.Rows.Remove(this); }
        }
        internal bool IsFilteredOut => Band.Filters.Values.Any(f => !f.Passes(this));

        public CellsCollection Cells => cells ?? (cells = new CellsCollection(this));

        public ChildBandsCollection ChildBands
        {
            get
            {
                if (childBands == null)
                {
                    childBands = new ChildBandsCollection();
                    foreach (var b in Band.ChildBands) childBands.Add(new UltraGridChildBand(grid, b, this));
                }
                return childBands;
            }
        }

        public object GetCellValue(string key) => GetCellValue(Band.Columns[key]);
        public object GetCellValue(UltraGridColumn column)
        {
            if (Record != null && column.IsBound && !IsDeleted) return Band.Source.Get(Record, column.Key);
            return local.TryGetValue(column.Key, out object v) ? v : DBNull.Value;
        }

        /// <summary>Writes a value through to the source (or keeps it in the row for unbound columns and
        /// the new row) and lets the grid show it.</summary>
        internal void SetValue(UltraGridColumn column, object value)
        {
            if (Record != null && column.IsBound)
            {
                Type t = column.DataType;
                if (t != null && value != null && !(value is DBNull)) try { value = TableBand.Convert(value, t); } catch (Exception) { }
                Band.Source.Set(Record, column.Key, value);
            }
            else
            {
                local[column.Key] = value;
                // A value given to the add-row makes it a new row, added to the source when it is left.
                if (IsAddRow && ParentCollection != null && ParentCollection.PendingAddRow == null) { ParentCollection.PendingAddRow = this; grid.Touch(); }
                grid.OnSourceChanged(this, true);
            }
        }

        internal void Remember()
        {
            if (Original == null && Record != null)
                Original = Band.Columns.ToDictionary(c => c.Key, c => GetCellValue(c));
        }

        internal IDictionary<string, object> LocalValues => local;

        public void Activate() => grid.ActiveRow = this;
        public bool Delete(bool displayPrompt) => grid.DeleteRows(new[] { this }, displayPrompt);

        public bool HasNextSibling() => GetSibling(SiblingRow.Next) != null;
        public bool HasPrevSibling() => GetSibling(SiblingRow.Previous) != null;
        public UltraGridRow GetSibling(SiblingRow which)
        {
            var rows = ParentCollection?.Where(r => !r.Hidden && !r.IsFilteredOut).ToList();
            if (rows == null || rows.Count == 0) return null;
            int i = rows.IndexOf(this);
            if (which == SiblingRow.Next) return i >= 0 && i + 1 < rows.Count ? rows[i + 1] : null;
            return i > 0 ? rows[i - 1] : null;
        }

        /// <summary>The part of the grid showing this row (null while it is not shown).</summary>
        public UIElement GetUIElement() => grid.ElementOfRow(this);
    }

    public class CellsCollection : IEnumerable<UltraGridCell>
    {
        readonly UltraGridRow row;
        readonly Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();
        internal CellsCollection(UltraGridRow row) { this.row = row; }
        public UltraGridCell this[string key] => this[row.Band.Columns[key]];
        public UltraGridCell this[UltraGridColumn column]
        {
            get
            {
                if (column.Band != row.Band) column = row.Band.Columns[column.Key];
                if (!cells.TryGetValue(column, out UltraGridCell c)) cells[column] = c = new UltraGridCell(row, column);
                return c;
            }
        }
        public IEnumerator<UltraGridCell> GetEnumerator() => row.Band.Columns.Select(c => this[c]).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    /// <summary>The value of one column in one row.</summary>
    public class UltraGridCell
    {
        internal UltraGridCell(UltraGridRow row, UltraGridColumn column) { Row = row; Column = column; }
        public UltraGridRow Row { get; }
        public UltraGridColumn Column { get; }
        public UltraGridBand Band => Row.Band;
        UltraGrid Grid => Band.Grid;

        public object Value { get => Row.GetCellValue(Column); set => SetValue(value, false); }
        public void SetValue(object value, bool storeInUndo)
        {
            // storeInUndo is ignored in this stub. In the library, true records the change so it
            // can be undone.
            Row.SetValue(Column, value);
            if (IsInEditMode && Grid.EditingControl != null) Grid.EditingControl.Text = DisplayText(Value);
        }

        /// <summary>What the cell shows: the text being typed while it is edited, else its value as
        /// the value list or the column's format shows it.</summary>
        public string Text => IsInEditMode ? Grid.EditingControl?.Text ?? "" : DisplayText(Value);

        internal string DisplayText(object v)
        {
            if (v == null || v is DBNull) return "";
            IValueList vl = ValueList ?? Column.ValueList;
            string t = vl?.GetText(v);
            if (t != null) return t;
            if (!string.IsNullOrEmpty(Column.Format) && v is IFormattable f) return f.ToString(Column.Format, null);
            return v.ToString();
        }

        Appearance appearance;
        public Appearance Appearance
        {
            get { if (appearance == null) { appearance = new Appearance(); Grid?.RefreshDisplay(); } return appearance; }
            set { appearance = value; Grid?.RefreshDisplay(); }
        }
        internal bool HasAppearance => appearance != null;
        Activation activation;
        /// <summary>The cell's activation as the grid applies it: the stricter of the cell's own and its column's.</summary>
        public Activation Activation { get => (Activation)Math.Max((int)activation, (int)Column.CellActivation); set => activation = value; }
        public IValueList ValueList { get; set; }
        public bool Selected
        {
            get => Grid.Selected.Cells.Contains(this);
            set { if (value) Grid.Selected.Cells.Add(this); else Grid.Selected.Cells.Remove(this); }
        }

        public bool CanEnterEditMode => Activation == Activation.AllowEdit && Band.AllowUpdate;
        public bool IsInEditMode => Grid != null && Grid.ActiveCell == this && Grid.IsCurrentCellInEditMode;
        public void Activate() => Grid.ActiveCell = this;
        public bool Activated { get => Grid.ActiveCell == this; set { if (value) Grid.ActiveCell = this; else if (Grid.ActiveCell == this) Grid.ActiveCell = null; } }

        /// <summary>Where the caret stands in the text being edited.</summary>
        public int SelStart
        {
            get => IsInEditMode && Grid.EditingControl is TextBox t ? t.SelectionStart : 0;
            set { if (IsInEditMode && Grid.EditingControl is TextBox t) { t.SelectionStart = Math.Min(value, t.TextLength); t.SelectionLength = 0; } }
        }

        /// <summary>This cell and its neighbours in the column that the column's merge rule joins with it.</summary>
        public UltraGridCell[] GetMergedCells()
        {
            var ev = Column.MergedCellEvaluator;
            var rows = Row.ParentCollection?.ToList();
            if (rows == null || (ev == null && Column.MergedCellStyle != MergedCellStyle.Always)) return new[] { this };
            Func<UltraGridRow, UltraGridRow, bool> same = (a, b) => ev != null ? ev.ShouldCellsBeMerged(a, b, Column)
                : Equals(a.GetCellValue(Column), b.GetCellValue(Column));
            int i = rows.IndexOf(this.Row), lo = i, hi = i;
            if (i < 0) return new[] { this }; // the add-row has no neighbours
            while (lo > 0 && same(rows[lo - 1], rows[lo])) lo--;
            while (hi + 1 < rows.Count && same(rows[hi], rows[hi + 1])) hi++;
            return rows.Skip(lo).Take(hi - lo + 1).Select(r => r.Cells[Column]).ToArray();
        }
    }

    /// <summary>A selection list of the grid; changes are shown in the grid at once.</summary>
    public class SelectedItems<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> List = new List<T>();
        readonly UltraGrid grid;
        internal SelectedItems(UltraGrid grid) { this.grid = grid; }
        public int Count => List.Count;
        public T this[int index] => List[index];
        internal bool Contains(T item) => List.Contains(item);
        internal void Add(T item) { if (!List.Contains(item)) { List.Add(item); grid.ShowSelection(); } }
        internal void Remove(T item) { if (List.Remove(item)) grid.ShowSelection(); }
        public void AddRange(T[] items) { List.AddRange(items.Where(i => !List.Contains(i))); grid.ShowSelection(); }
        public void Clear() { List.Clear(); grid.ShowSelection(); }
        public IEnumerator<T> GetEnumerator() => List.ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SelectedRowsCollection : SelectedItems<UltraGridRow> { internal SelectedRowsCollection(UltraGrid g) : base(g) { } }
    public class SelectedCellsCollection : SelectedItems<UltraGridCell> { internal SelectedCellsCollection(UltraGrid g) : base(g) { } }

    public class Selected
    {
        internal Selected(UltraGrid grid) { Rows = new SelectedRowsCollection(grid); Cells = new SelectedCellsCollection(grid); }
        public SelectedRowsCollection Rows { get; }
        public SelectedCellsCollection Cells { get; }
    }
}
