// Stand-in for the Infragistics in-memory data source (Infragistics.Win.UltraWinDataSource): bands of
// columns, rows holding values and child rows, and the events a bound grid's edits raise.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Infragistics.Win.UltraWinDataSource
{
    public class RowAddedEventArgs : EventArgs
    {
        public RowAddedEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; }
    }

    public class RowDeletingEventArgs : CancelEventArgs
    {
        public RowDeletingEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; }
    }

    public class CellDataUpdatedEventArgs : EventArgs
    {
        public CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
        public UltraDataRow Row { get; }
        public UltraDataColumn Column { get; }
        public object NewValue { get; }
    }

    public delegate void RowAddedEventHandler(object sender, RowAddedEventArgs e);
    public delegate void RowDeletingEventHandler(object sender, RowDeletingEventArgs e);
    public delegate void CellDataUpdatedEventHandler(object sender, CellDataUpdatedEventArgs e);

    /// <summary>Rows of values in bands of columns, kept in memory; bound grids show and edit them.</summary>
    public class UltraDataSource : Component, ISupportInitialize
    {
        public UltraDataSource() { Band = new UltraDataBand("Band 0") { Source = this }; Rows = new UltraDataRowsCollection(Band, null); }
        public UltraDataSource(IContainer container) : this() { container?.Add(this); }

        public UltraDataBand Band { get; }
        public UltraDataRowsCollection Rows { get; }

        public event RowAddedEventHandler RowAdded;
        public event RowDeletingEventHandler RowDeleting;
        public event CellDataUpdatedEventHandler CellDataUpdated;

        /// <summary>Raised after any change of rows or values, for the grids bound to this source; the
        /// sender is the row whose value changed, or null when rows came or went.</summary>
        internal event EventHandler Changed;

        internal void OnChanged(UltraDataRow row = null) => Changed?.Invoke(row, EventArgs.Empty);
        internal void OnRowAdded(UltraDataRow r) => RowAdded?.Invoke(this, new RowAddedEventArgs(r));
        internal bool OnRowDeleting(UltraDataRow r)
        {
            var e = new RowDeletingEventArgs(r);
            RowDeleting?.Invoke(this, e);
            return !e.Cancel;
        }
        internal void OnCellDataUpdated(UltraDataRow r, UltraDataColumn c, object v) => CellDataUpdated?.Invoke(this, new CellDataUpdatedEventArgs(r, c, v));

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class UltraDataBand
    {
        public UltraDataBand() : this(null) { }
        public UltraDataBand(string key) { Key = key; Columns = new UltraDataColumnsCollection(this); ChildBands = new UltraDataBandsCollection(this); }
        public string Key { get; set; }
        public UltraDataColumnsCollection Columns { get; }
        public UltraDataBandsCollection ChildBands { get; }
        public UltraDataBand ParentBand { get; internal set; }
        internal UltraDataSource source;
        internal UltraDataSource Source { get => source ?? ParentBand?.Source; set => source = value; }
    }

    public class UltraDataBandsCollection : IEnumerable<UltraDataBand>
    {
        readonly UltraDataBand owner;
        readonly List<UltraDataBand> list = new List<UltraDataBand>();
        internal UltraDataBandsCollection(UltraDataBand owner) { this.owner = owner; }
        public int Count => list.Count;
        public UltraDataBand this[int index] => list[index];
        public UltraDataBand this[string key] => list.First(b => b.Key == key);
        public UltraDataBand Add(string key) { var b = new UltraDataBand(key); Add(b); return b; }
        void Add(UltraDataBand b) { b.ParentBand = owner; list.Add(b); }
        public void AddRange(object[] bands) { foreach (UltraDataBand b in bands) Add(b); }
        public IEnumerator<UltraDataBand> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class UltraDataColumn
    {
        public UltraDataColumn() : this(null) { }
        public UltraDataColumn(string key) { Key = key; }
        public string Key { get; set; }
        public Type DataType { get; set; } = typeof(string);
        public object DefaultValue { get; set; } = DBNull.Value;
        public UltraDataBand Band { get; internal set; }
        public int Index => Band.Columns.IndexOf(this);

        /// <summary>The value converted to the column's type where it converts; else as it came.</summary>
        internal object Convert(object value)
        {
            if (value == null || value is DBNull || DataType == null || DataType.IsInstanceOfType(value)) return value ?? DBNull.Value;
            try
            {
                Type t = Nullable.GetUnderlyingType(DataType) ?? DataType;
                if (value is string s && s.Length == 0 && t != typeof(string)) return DBNull.Value;
                return System.Convert.ChangeType(value, t);
            }
            catch (Exception) { return value; }
        }
    }

    public class UltraDataColumnsCollection : IEnumerable<UltraDataColumn>
    {
        readonly UltraDataBand owner;
        readonly List<UltraDataColumn> list = new List<UltraDataColumn>();
        internal UltraDataColumnsCollection(UltraDataBand owner) { this.owner = owner; }
        public int Count => list.Count;
        public UltraDataColumn this[int index] => list[index];
        public UltraDataColumn this[string key] => list.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("No column " + key);
        public bool Exists(string key) => list.Any(c => c.Key == key);
        public int IndexOf(UltraDataColumn c) => list.IndexOf(c);
        public UltraDataColumn Add(string key) => Add(key, typeof(string));
        public UltraDataColumn Add(string key, Type dataType)
        {
            var c = new UltraDataColumn(key) { DataType = dataType, Band = owner };
            list.Add(c);
            return c;
        }
        public void AddRange(object[] columns) { foreach (UltraDataColumn c in columns) { c.Band = owner; list.Add(c); } }
        public IEnumerator<UltraDataColumn> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    /// <summary>One row of a band: its values by column key and its child rows by child band.</summary>
    public class UltraDataRow
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        readonly Dictionary<UltraDataBand, UltraDataRowsCollection> children = new Dictionary<UltraDataBand, UltraDataRowsCollection>();
        internal UltraDataRow(UltraDataBand band, UltraDataRow parent, UltraDataRowsCollection owner) { Band = band; ParentRow = parent; ParentCollection = owner; }

        public UltraDataBand Band { get; }
        public UltraDataRow ParentRow { get; }
        public UltraDataRowsCollection ParentCollection { get; }
        public int Index => ParentCollection.IndexOf(this);

        public object this[string key] { get => GetCellValue(key); set => SetCellValue(key, value); }
        public object this[UltraDataColumn column] { get => GetCellValue(column); set => SetCellValue(column, value); }
        public object GetCellValue(string key) => GetCellValue(Band.Columns[key]);
        public object GetCellValue(int index) => GetCellValue(Band.Columns[index]);
        public object GetCellValue(UltraDataColumn column) => values.TryGetValue(column.Key, out object v) ? v : column.DefaultValue ?? DBNull.Value;
        public void SetCellValue(string key, object value) => SetCellValue(Band.Columns[key], value);
        public void SetCellValue(int index, object value) => SetCellValue(Band.Columns[index], value);
        public void SetCellValue(UltraDataColumn column, object value) => Set(column, value, false);

        /// <summary>Stores a value; an edit made in a bound grid also raises CellDataUpdated.</summary>
        internal void Set(UltraDataColumn column, object value, bool fromGrid)
        {
            value = column.Convert(value);
            values[column.Key] = value;
            if (fromGrid) Band.Source?.OnCellDataUpdated(this, column, value);
            Band.Source?.OnChanged(this);
        }

        public UltraDataRowsCollection GetChildRows(string key) => GetChildRows(Band.ChildBands[key]);
        public UltraDataRowsCollection GetChildRows(UltraDataBand band)
        {
            if (!children.TryGetValue(band, out var rows)) children[band] = rows = new UltraDataRowsCollection(band, this);
            return rows;
        }

        internal void SetValues(object[] vals)
        {
            if (vals == null) return;
            for (int i = 0; i < vals.Length && i < Band.Columns.Count; i++)
                values[Band.Columns[i].Key] = Band.Columns[i].Convert(vals[i]);
        }
    }

    /// <summary>The rows of one band under one parent row (or the top rows of the source).</summary>
    public class UltraDataRowsCollection : IEnumerable<UltraDataRow>
    {
        readonly List<UltraDataRow> list = new List<UltraDataRow>();
        internal UltraDataRowsCollection(UltraDataBand band, UltraDataRow parent) { Band = band; ParentRow = parent; }
        public UltraDataBand Band { get; }
        public UltraDataRow ParentRow { get; }
        public int Count => list.Count;
        public UltraDataRow this[int index] => list[index];
        public int IndexOf(UltraDataRow row) => list.IndexOf(row);

        public UltraDataRow Add() => Insert(list.Count, false, null);
        public UltraDataRow Add(params object[] values) => Insert(list.Count, false, values);
        public UltraDataRow Add(bool suppressRowAddedEvent, object[] values) => Insert(list.Count, suppressRowAddedEvent, values);
        public UltraDataRow Insert(int index) => Insert(index, false, null);
        public UltraDataRow Insert(int index, bool suppressRowAddedEvent) => Insert(index, suppressRowAddedEvent, null);
        public UltraDataRow Insert(int index, bool suppressRowAddedEvent, object[] values)
        {
            var r = new UltraDataRow(Band, ParentRow, this);
            r.SetValues(values);
            list.Insert(index, r);
            if (!suppressRowAddedEvent) Band.Source?.OnRowAdded(r);
            Band.Source?.OnChanged();
            return r;
        }

        /// <summary>Removes a row unless a RowDeleting handler cancels; true when it went.</summary>
        public bool Remove(UltraDataRow row)
        {
            if (!list.Contains(row) || Band.Source?.OnRowDeleting(row) == false) return false;
            list.Remove(row);
            Band.Source?.OnChanged();
            return true;
        }
        public void RemoveAt(int index) => Remove(list[index]);

        public void Clear()
        {
            list.Clear();
            Band.Source?.OnChanged();
        }

        public IEnumerator<UltraDataRow> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
