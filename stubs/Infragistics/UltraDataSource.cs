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
        internal RowAddedEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; }
    }

    public class RowDeletingEventArgs : CancelEventArgs
    {
        internal RowDeletingEventArgs(UltraDataRow row) { Row = row; }
        public UltraDataRow Row { get; }
    }

    public class CellDataUpdatedEventArgs : EventArgs
    {
        internal CellDataUpdatedEventArgs(UltraDataRow row, UltraDataColumn column, object newValue) { Row = row; Column = column; NewValue = newValue; }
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
        public UltraDataSource(IContainer container)
        {
            Band = new UltraDataBand("Band 0") { Source = this };
            Rows = new UltraDataRowsCollection(Band, null);
            container?.Add(this);
        }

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

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class UltraDataBand
    {
        public UltraDataBand(string key) { Key = key; Columns = new UltraDataColumnsCollection(); ChildBands = new UltraDataBandsCollection(this); }
        public string Key { get; set; }
        public UltraDataColumnsCollection Columns { get; }
        public UltraDataBandsCollection ChildBands { get; }
        internal UltraDataBand ParentBand;
        internal UltraDataSource source;
        internal UltraDataSource Source { get => source ?? ParentBand?.Source; set => source = value; }
    }

    public class UltraDataBandsCollection : IEnumerable<UltraDataBand>
    {
        readonly UltraDataBand owner;
        readonly List<UltraDataBand> list = new List<UltraDataBand>();
        internal UltraDataBandsCollection(UltraDataBand owner) { this.owner = owner; }
        internal UltraDataBand this[string key] => list.First(b => b.Key == key);
        public void AddRange(object[] bands) { foreach (UltraDataBand b in bands) { b.ParentBand = owner; list.Add(b); } }
        public IEnumerator<UltraDataBand> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }

    public class UltraDataColumn
    {
        public UltraDataColumn(string key) { Key = key; }
        public string Key { get; set; }
        public Type DataType { get; set; } = typeof(string);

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
        readonly List<UltraDataColumn> list = new List<UltraDataColumn>();
        internal int Count => list.Count;
        internal UltraDataColumn this[int index] => list[index];
        internal UltraDataColumn this[string key] => list.FirstOrDefault(c => c.Key == key) ?? throw new ArgumentException("No column " + key);
        internal bool Exists(string key) => list.Any(c => c.Key == key);
        public void AddRange(object[] columns) { foreach (UltraDataColumn c in columns) list.Add(c); }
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
        internal UltraDataRowsCollection ParentCollection;
        internal bool Removed;

        public object this[string key] { get => GetCellValue(key); set => SetCellValue(key, value); }
        public object GetCellValue(string key) => values.TryGetValue(Band.Columns[key].Key, out object v) ? v : DBNull.Value;
        public void SetCellValue(string key, object value) => Set(Band.Columns[key], value, false);

        /// <summary>Stores a value; an edit made in a bound grid also raises CellDataUpdated.</summary>
        internal void Set(UltraDataColumn column, object value, bool fromGrid)
        {
            value = column.Convert(value);
            values[column.Key] = value;
            if (fromGrid) Band.Source?.OnCellDataUpdated(this, column, value);
            Band.Source?.OnChanged(this);
        }

        public UltraDataRowsCollection GetChildRows(string key) => GetChildRows(Band.ChildBands[key]);
        internal UltraDataRowsCollection GetChildRows(UltraDataBand band)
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
        internal readonly UltraDataBand Band;
        internal readonly UltraDataRow ParentRow;
        public int Count => list.Count;
        public UltraDataRow this[int index] => list[index];

        public UltraDataRow Add() => Insert(list.Count, false, null);
        public UltraDataRow Add(params object[] values) => Insert(list.Count, false, values);
        public UltraDataRow Add(bool suppressRowAddedEvent, params object[] values) => Insert(list.Count, suppressRowAddedEvent, values);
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
        internal bool Remove(UltraDataRow row)
        {
            if (!list.Contains(row) || Band.Source?.OnRowDeleting(row) == false) return false;
            list.Remove(row);
            row.Removed = true;
            Band.Source?.OnChanged();
            return true;
        }

        public void Clear()
        {
            foreach (var r in list) r.Removed = true;
            list.Clear();
            Band.Source?.OnChanged();
        }

        public IEnumerator<UltraDataRow> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
    }
}
