// Stand-in for the vendor's vertical-grid rows: each row shows one field of the grid's data source,
// its caption on the left and the value (through the row's editor) on the right.
using System.Collections.ObjectModel;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraVerticalGrid.Rows
{
    /// <summary>What a row shows: its caption, the field it binds to, its editor and whether it may be edited.</summary>
    public class RowProperties
    {
        private readonly BaseRow _row;
        private string _caption = "";
        private string _fieldName = "";
        private bool _readOnly;
        private RepositoryItem _rowEdit;

        internal RowProperties(BaseRow row)
        {
            _row = row;
        }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value ?? ""; _row.OnChanged(); }
        }

        public string FieldName
        {
            get { return _fieldName; }
            set { _fieldName = value ?? ""; _row.OnChanged(); }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set { _readOnly = value; _row.OnChanged(); }
        }

        /// <summary>The editor of the row's cells; null edits the value as text.</summary>
        public RepositoryItem RowEdit
        {
            get { return _rowEdit; }
            set { _rowEdit = value; _row.OnChanged(); }
        }
    }

    public abstract class BaseRow
    {
        private bool _visible = true;

        protected BaseRow()
        {
            Properties = new RowProperties(this);
        }

        public string Name { get; set; }

        public RowProperties Properties { get; private set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; OnChanged(); }
        }

        /// <summary>The grid the row belongs to.</summary>
        internal VGridControl Grid { get; set; }

        internal void OnChanged()
        {
            if (Grid != null)
            {
                Grid.OnRowsChanged();
            }
        }
    }

    /// <summary>A row that shows and edits one field of the record.</summary>
    public class EditorRow : BaseRow
    {
    }

    /// <summary>The rows of a grid, top to bottom.</summary>
    public class VGridRows : Collection<BaseRow>
    {
        private readonly VGridControl _grid;

        internal VGridRows(VGridControl grid)
        {
            _grid = grid;
        }

        /// <summary>The row of the given name, or null.</summary>
        public BaseRow this[string name]
        {
            get
            {
                foreach (BaseRow row in this)
                {
                    if (row.Name == name)
                    {
                        return row;
                    }
                }
                return null;
            }
        }

        public void AddRange(BaseRow[] rows)
        {
            foreach (BaseRow row in rows)
            {
                Add(row);
            }
        }

        protected override void InsertItem(int index, BaseRow item)
        {
            base.InsertItem(index, item);
            item.Grid = _grid;
            _grid.OnRowsChanged();
        }

        protected override void SetItem(int index, BaseRow item)
        {
            this[index].Grid = null;
            base.SetItem(index, item);
            item.Grid = _grid;
            _grid.OnRowsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Grid = null;
            base.RemoveItem(index);
            _grid.OnRowsChanged();
        }

        protected override void ClearItems()
        {
            foreach (BaseRow row in this)
            {
                row.Grid = null;
            }
            base.ClearItems();
            _grid.OnRowsChanged();
        }
    }
}
