// Stand-in for the vendor's vertical property grid: a Windows Forms control that shows one record of its
// data source as rows, each row a caption on the left and the field's value on the right, edited in place
// (as text, or through the row's look-up editor) and written back to the data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    /// <summary>How the grid lays out the records.</summary>
    public enum LayoutViewStyle
    {
        /// <summary>One record, its value column filling the room beside the captions.</summary>
        SingleRecordView
    }

    /// <summary>The appearances of the grid's parts.</summary>
    public class VGridAppearances
    {
        /// <summary>The lines between rows and between captions and values.</summary>
        public AppearanceObject BandBorder { get; } = new AppearanceObject();
        /// <summary>Category rows (the grid shows none of its own).</summary>
        public AppearanceObject Category { get; } = new AppearanceObject();
        /// <summary>The values of read-only rows.</summary>
        public AppearanceObject ReadOnlyRecordValue { get; } = new AppearanceObject();
        /// <summary>The captions of read-only rows.</summary>
        public AppearanceObject ReadOnlyRow { get; } = new AppearanceObject();
    }

    public class VGridControl : ScrollableControl, ISupportInitialize
    {
        private readonly List<Cell> _cells = new List<Cell>();
        private readonly HashSet<RepositoryItem> _hookedItems = new HashSet<RepositoryItem>();
        private object _dataSource;
        private IList _list;
        private int _initCount;
        private int _recordWidth = 100;
        private int _rowHeaderWidth = 100;

        /// <summary>A shown row: its caption and its editor.</summary>
        private class Cell
        {
            public BaseRow Row;
            public Label Caption;
            public Control Editor;
        }

        public VGridControl()
        {
            Appearance = new VGridAppearances();
            Rows = new VGridRows(this);
            RepositoryItems = new RepositoryItemCollection();
            AutoScroll = true;
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public VGridAppearances Appearance { get; private set; }

        public LayoutViewStyle LayoutStyle { get; set; }

        /// <summary>Least width of the value column.</summary>
        public int RecordWidth
        {
            get { return _recordWidth; }
            set { _recordWidth = value; PositionCells(); }
        }

        /// <summary>Width of the caption column.</summary>
        public int RowHeaderWidth
        {
            get { return _rowHeaderWidth; }
            set { _rowHeaderWidth = value; PositionCells(); }
        }

        /// <summary>The editors the rows may name as RowEdit.</summary>
        public RepositoryItemCollection RepositoryItems { get; private set; }

        public VGridRows Rows { get; private set; }

        /// <summary>The records shown: a DataTable, a DataView or a list; the grid shows the first record.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                IBindingList old = _list as IBindingList;
                if (old != null)
                {
                    old.ListChanged -= List_ListChanged;
                }
                _dataSource = value;
                _list = ListData.GetList(value);
                IBindingList list = _list as IBindingList;
                if (list != null)
                {
                    list.ListChanged += List_ListChanged;
                }
                CreateCells();
            }
        }

        /// <summary>The record the grid shows and edits: a single-record view shows the first.</summary>
        private const int Record = 0;

        /// <summary>The value of a row's field in a record of the data source; null where there is none.</summary>
        public object GetCellValue(BaseRow row, int recordIndex)
        {
            if (row == null)
            {
                return null;
            }
            return ListData.GetValue(_list, recordIndex, row.Properties.FieldName);
        }

        public void BeginInit()
        {
            _initCount++;
        }

        public void EndInit()
        {
            if (_initCount > 0 && --_initCount == 0)
            {
                CreateCells();
            }
        }

        internal void OnRowsChanged()
        {
            CreateCells();
        }

        private void List_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                ShowValues();
            }
            else
            {
                CreateCells();
            }
        }

        private void RepositoryItem_Changed(object sender, EventArgs e)
        {
            ShowValues();
        }

        private int RowHeight
        {
            get { return Font.Height + 6; }
        }

        /// <summary>Builds a caption and an editor for each visible row.</summary>
        private void CreateCells()
        {
            if (_initCount > 0)
            {
                return;
            }
            SuspendLayout();
            foreach (Cell cell in _cells)
            {
                Controls.Remove(cell.Caption);
                Controls.Remove(cell.Editor);
                cell.Caption.Dispose();
                cell.Editor.Dispose();
            }
            _cells.Clear();

            foreach (BaseRow row in Rows)
            {
                if (!row.Visible)
                {
                    continue;
                }
                Cell cell = new Cell { Row = row };
                bool readOnly = row.Properties.ReadOnly || _list == null;
                AppearanceObject captionLook = row.Properties.ReadOnly ? Appearance.ReadOnlyRow : new AppearanceObject();
                cell.Caption = new Label
                {
                    Text = row.Properties.Caption,
                    AutoSize = false,
                    AutoEllipsis = true,
                    TextAlign = ContentAlignment.MiddleLeft,
                    Font = captionLook.GetFont(Font),
                    ForeColor = captionLook.GetForeColor(SystemColors.ControlText),
                    BackColor = captionLook.GetBackColor(SystemColors.Control)
                };
                cell.Editor = CreateEditor(row, readOnly);
                _cells.Add(cell);
                Controls.Add(cell.Caption);
                Controls.Add(cell.Editor);
            }
            PositionCells();
            ShowValues();
            ResumeLayout();
            Invalidate();
        }

        private Control CreateEditor(BaseRow row, bool readOnly)
        {
            AppearanceObject valueLook = row.Properties.ReadOnly ? Appearance.ReadOnlyRecordValue : new AppearanceObject();
            RepositoryItemLookUpEdit lookUp = row.Properties.RowEdit as RepositoryItemLookUpEdit;
            Control editor;
            if (lookUp != null)
            {
                if (_hookedItems.Add(lookUp))
                {
                    lookUp.Changed += RepositoryItem_Changed;
                }
                LookUpEditBox box = new LookUpEditBox(lookUp) { ReadOnly = readOnly };
                box.EditValueChanged += delegate { CommitValue(row, box.EditValue); };
                editor = box;
            }
            else
            {
                TextBox text = new TextBox { BorderStyle = BorderStyle.None, ReadOnly = readOnly };
                text.Validated += delegate { CommitValue(row, text.Text); };
                text.KeyDown += delegate (object sender, KeyEventArgs e)
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        CommitValue(row, text.Text);
                    }
                    else if (e.KeyCode == Keys.Escape)
                    {
                        ShowValues();
                    }
                };
                editor = text;
            }
            editor.Font = valueLook.GetFont(Font);
            editor.ForeColor = valueLook.GetForeColor(SystemColors.WindowText);
            editor.BackColor = valueLook.GetBackColor(SystemColors.Window);
            return editor;
        }

        /// <summary>Writes an edited value to the row's field; a value the field can't take is dropped.</summary>
        private void CommitValue(BaseRow row, object value)
        {
            if (row.Properties.ReadOnly || _list == null)
            {
                return;
            }
            object current = GetCellValue(row, Record);
            string currentText = current == null || current is DBNull ? "" : current.ToString();
            string text = value as string;
            if (text != null ? text == currentText : ListData.SameValue(current, value))
            {
                return;
            }
            ListData.SetValue(_list, Record, row.Properties.FieldName, value);
            // Shows the stored value, or the old one where the field refused the text.
            ShowValues();
        }

        /// <summary>Shows the record's values in the editors.</summary>
        private void ShowValues()
        {
            foreach (Cell cell in _cells)
            {
                object value = GetCellValue(cell.Row, Record);
                LookUpEditBox box = cell.Editor as LookUpEditBox;
                if (box != null)
                {
                    box.ShowValue(value);
                }
                else
                {
                    cell.Editor.Text = value == null || value is DBNull ? "" : value.ToString();
                }
            }
        }

        private void PositionCells()
        {
            int rowHeight = RowHeight;
            int valueWidth = LayoutStyle == LayoutViewStyle.SingleRecordView
                ? Math.Max(_recordWidth, ClientSize.Width - _rowHeaderWidth) : _recordWidth;
            AutoScrollMinSize = new Size(_rowHeaderWidth + valueWidth, _cells.Count * rowHeight);
            Point origin = AutoScrollPosition;
            for (int i = 0; i < _cells.Count; i++)
            {
                int top = origin.Y + i * rowHeight;
                _cells[i].Caption.SetBounds(origin.X, top, _rowHeaderWidth - 1, rowHeight - 1);
                Control editor = _cells[i].Editor;
                int editorHeight = editor is TextBox ? editor.PreferredSize.Height : rowHeight - 1;
                editor.SetBounds(origin.X + _rowHeaderWidth + 2, top + Math.Max(0, (rowHeight - 1 - editorHeight) / 2),
                    valueWidth - 3, Math.Min(editorHeight, rowHeight - 1));
            }
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            PositionCells();
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            CreateCells();
        }

        /// <summary>Draws the lines between the rows and between captions and values.</summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color lineColor = Appearance.BandBorder.GetForeColor(SystemColors.ControlDark);
            if (lineColor.A == 0 || _cells.Count == 0)
            {
                return;
            }
            Point origin = AutoScrollPosition;
            int rowHeight = RowHeight;
            int right = origin.X + AutoScrollMinSize.Width;
            using (Pen pen = new Pen(lineColor))
            {
                for (int i = 1; i <= _cells.Count; i++)
                {
                    int y = origin.Y + i * rowHeight - 1;
                    e.Graphics.DrawLine(pen, origin.X, y, right, y);
                }
                int x = origin.X + _rowHeaderWidth - 1;
                e.Graphics.DrawLine(pen, x, origin.Y, x, origin.Y + _cells.Count * rowHeight - 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (RepositoryItem item in _hookedItems)
                {
                    item.Changed -= RepositoryItem_Changed;
                }
                _hookedItems.Clear();
                IBindingList list = _list as IBindingList;
                if (list != null)
                {
                    list.ListChanged -= List_ListChanged;
                }
            }
            base.Dispose(disposing);
        }
    }
}
