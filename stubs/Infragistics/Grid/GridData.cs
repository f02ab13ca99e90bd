// Stand-in for the Infragistics data grid (Infragistics.Win.UltraWinGrid): how a grid reads and writes
// its data source - a DataSet, DataTable or DataView (child bands from the relations) or an UltraDataSource.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infragistics.Win.UltraWinDataSource;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>One band of a data source: its columns, child bands, rows under a parent row, and
    /// value access for one row object.</summary>
    internal abstract class BandSource
    {
        public abstract string Key { get; }
        public abstract IEnumerable<string> ColumnKeys { get; }
        public abstract IEnumerable<BandSource> Children { get; }
        public abstract Type ColumnType(string key);
        public bool HasColumn(string key) => ColumnKeys.Contains(key);
        public abstract IEnumerable<object> Rows(object parent);
        public abstract object Get(object row, string key);
        public abstract void Set(object row, string key, object value);
        public abstract object Add(object parent, IDictionary<string, object> values);
        public abstract bool Delete(object row);
        public abstract bool IsDeleted(object row);

        /// <summary>The top band of a grid's data source, or null for a source it cannot show.</summary>
        public static BandSource For(object dataSource, Action<object> changed)
        {
            // Any other source, such as a List<T> or a BindingList<T>, gives null here and the
            // grid shows nothing, whereas the real grid binds to any IList or IListSource.
            switch (dataSource)
            {
                case UltraDataSource uds:
                    uds.Changed += (s, e) => changed(s);
                    return new DataSourceBand(uds.Band);
                case DataSet ds when ds.Tables.Count > 0:
                    foreach (DataTable t in ds.Tables) Watch(t, changed);
                    return new TableBand(ds.Tables[0], null);
                case DataTable dt:
                    Watch(dt, changed);
                    // A DataTable is read straight from its Rows collection here, so a Sort or
                    // RowFilter set on its DefaultView has no effect; real binding to a DataTable
                    // goes through its DefaultView, which applies both.
                    return new TableBand(dt, null);
                case DataView dv:
                    Watch(dv.Table, changed);
                    return new TableBand(dv.Table, null) { View = dv };
            }
            return null;
        }

        static void Watch(DataTable t, Action<object> changed)
        {
            t.RowChanged += (s, e) => changed(e.Row);
            t.RowDeleted += (s, e) => changed(null);
            t.TableCleared += (s, e) => changed(null);
        }
    }

    internal class TableBand : BandSource
    {
        readonly DataTable table;
        readonly DataRelation relation;
        internal DataView View;
        public TableBand(DataTable table, DataRelation relation) { this.table = table; this.relation = relation; }
        public override string Key => relation?.RelationName ?? table.TableName;
        public override IEnumerable<string> ColumnKeys => table.Columns.Cast<DataColumn>().Select(c => c.ColumnName);
        public override IEnumerable<BandSource> Children => table.ChildRelations.Cast<DataRelation>().Select(r => new TableBand(r.ChildTable, r));
        public override Type ColumnType(string key) => table.Columns.Contains(key) ? table.Columns[key].DataType : null;
        public override IEnumerable<object> Rows(object parent)
        {
            if (relation != null) return ((DataRow)parent).GetChildRows(relation);
            if (View != null) return View.Cast<DataRowView>().Select(v => v.Row);
            return table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted && r.RowState != DataRowState.Detached);
        }
        public override object Get(object row, string key) => ((DataRow)row)[key];
        public override void Set(object row, string key, object value) => ((DataRow)row)[key] = value ?? DBNull.Value;
        public override object Add(object parent, IDictionary<string, object> values)
        {
            DataRow r = table.NewRow();
            foreach (var kv in values.Where(kv => table.Columns.Contains(kv.Key))) r[kv.Key] = Convert(kv.Value, table.Columns[kv.Key].DataType);
            if (relation != null)
                for (int i = 0; i < relation.ChildColumns.Length; i++)
                    r[relation.ChildColumns[i]] = ((DataRow)parent)[relation.ParentColumns[i]];
            table.Rows.Add(r);
            return r;
        }
        public override bool Delete(object row) { ((DataRow)row).Delete(); return true; }
        public override bool IsDeleted(object row) => ((DataRow)row).RowState == DataRowState.Deleted || ((DataRow)row).RowState == DataRowState.Detached;

        internal static object Convert(object v, Type t)
        {
            if (v == null || v is DBNull || t.IsInstanceOfType(v)) return v ?? DBNull.Value;
            if (v is string s && s.Length == 0 && t != typeof(string)) return DBNull.Value;
            return System.Convert.ChangeType(v, Nullable.GetUnderlyingType(t) ?? t);
        }
    }

    internal class DataSourceBand : BandSource
    {
        readonly UltraDataBand band;
        public DataSourceBand(UltraDataBand band) { this.band = band; }
        public override string Key => band.Key;
        public override IEnumerable<string> ColumnKeys => band.Columns.Select(c => c.Key);
        public override IEnumerable<BandSource> Children => band.ChildBands.Select(b => new DataSourceBand(b));
        public override Type ColumnType(string key) => band.Columns.Exists(key) ? band.Columns[key].DataType : null;
        public override IEnumerable<object> Rows(object parent) => parent == null ? band.Source.Rows : ((UltraDataRow)parent).GetChildRows(band);
        public override object Get(object row, string key) => ((UltraDataRow)row).GetCellValue(key);
        public override void Set(object row, string key, object value) => ((UltraDataRow)row).Set(band.Columns[key], value, true);
        public override object Add(object parent, IDictionary<string, object> values)
        {
            var rows = parent == null ? band.Source.Rows : ((UltraDataRow)parent).GetChildRows(band);
            return rows.Add(band.Columns.Select(c => values.TryGetValue(c.Key, out object v) ? v : DBNull.Value).ToArray());
        }
        public override bool Delete(object row) => ((UltraDataRow)row).ParentCollection.Remove((UltraDataRow)row);
        public override bool IsDeleted(object row) => ((UltraDataRow)row).Removed;
    }
}
