// Stand-in for the vendor's editor settings ("repository items"): a grid row names one as its editor,
// and the grid builds that editor for the row's cell. Here: the look-up editor, a drop-down list over
// a data source that stores one field (ValueMember) and shows another (DisplayMember).
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an in-place editor, shared by the cells that use it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private int _initCount;

        /// <summary>Raised when a setting changes (not between BeginInit and EndInit).</summary>
        internal event EventHandler Changed;

        public string Name { get; set; }

        /// <summary>Whether the editor sizes its height to its font; a grid cell keeps the row's height either way.</summary>
        public bool AutoHeight { get; set; } = true;

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                OnChanged();
            }
        }

        protected void OnChanged()
        {
            if (_initCount == 0 && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }

    /// <summary>A drop-down list of the records of DataSource, shown by Columns; the value is the ValueMember field.</summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        private object _dataSource;
        private string _valueMember = "";
        private string _displayMember = "";
        private string _nullText = "";

        public RepositoryItemLookUpEdit()
        {
            Buttons = new EditorButtonCollection();
            Columns = new LookUpColumnInfoCollection();
            ShowHeader = true;
        }

        public EditorButtonCollection Buttons { get; private set; }
        public LookUpColumnInfoCollection Columns { get; private set; }

        /// <summary>Text shown while the value is empty.</summary>
        public string NullText
        {
            get { return _nullText; }
            set { _nullText = value ?? ""; OnChanged(); }
        }

        /// <summary>Least size of the drop-down list.</summary>
        public Size PopupFormMinSize { get; set; }

        /// <summary>Width of the drop-down list; 0 takes the editor's width.</summary>
        public int PopupWidth { get; set; }

        /// <summary>Whether the drop-down list shows the column captions.</summary>
        public bool ShowHeader { get; set; }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? ""; OnChanged(); }
        }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? ""; OnChanged(); }
        }

        public object DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; OnChanged(); }
        }

        internal IList GetRecords()
        {
            return ListData.GetList(_dataSource);
        }

        /// <summary>The record whose ValueMember equals the value, or -1.</summary>
        internal int FindRecord(object value)
        {
            IList records = GetRecords();
            if (records == null || value == null || value is DBNull)
            {
                return -1;
            }
            for (int i = 0; i < records.Count; i++)
            {
                if (ListData.SameValue(ListData.GetValue(records, i, _valueMember), value))
                {
                    return i;
                }
            }
            return -1;
        }

        internal object GetRecordValue(int record)
        {
            return ListData.GetValue(GetRecords(), record, _valueMember);
        }

        /// <summary>The text the editor shows for a value: its record's DisplayMember, or NullText when empty.</summary>
        internal string GetDisplayText(object value)
        {
            if (value == null || value is DBNull)
            {
                return _nullText;
            }
            int record = FindRecord(value);
            if (record < 0)
            {
                return value.ToString();
            }
            object display = ListData.GetValue(GetRecords(), record, _displayMember);
            return display == null || display is DBNull ? _nullText : display.ToString();
        }

        /// <summary>The columns the drop-down list shows: the visible Columns, or the DisplayMember when none are given.</summary>
        internal LookUpColumnInfo[] GetShownColumns()
        {
            var shown = new System.Collections.Generic.List<LookUpColumnInfo>();
            foreach (LookUpColumnInfo column in Columns)
            {
                if (column.Visible)
                {
                    shown.Add(column);
                }
            }
            if (shown.Count == 0)
            {
                shown.Add(new LookUpColumnInfo(_displayMember, _displayMember));
            }
            return shown.ToArray();
        }
    }
}
