// Part of the stand-in for the vendor's look-up editor: the control a grid cell shows for a
// RepositoryItemLookUpEdit. A text box shows the chosen record's DisplayMember; the editor's buttons (and
// F4 or Alt+Down) open a drop-down list of the data source's records in the editor's Columns; choosing
// one makes its ValueMember the new value.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    internal class LookUpEditBox : Control
    {
        private const int MaxShownItems = 8;

        private readonly RepositoryItemLookUpEdit _item;
        private readonly TextBox _text;
        private readonly Button[] _buttons;
        private object _editValue;
        private bool _readOnly;
        private ListView _list;

        public LookUpEditBox(RepositoryItemLookUpEdit item)
        {
            _item = item;
            // The text box is read-only, so no text can be typed here to search the records,
            // unlike the vendor's look-up editor, which lets the user type into the edit box to
            // find a record.
            _text = new TextBox { BorderStyle = BorderStyle.None, ReadOnly = true, BackColor = SystemColors.Window };
            _text.KeyDown += Text_KeyDown;
            _text.DoubleClick += delegate { ShowPopup(); };

            _buttons = new Button[item.Buttons.Count];
            for (int i = 0; i < _buttons.Length; i++)
            {
                Button button = new Button
                {
                    Text = item.Buttons[i].Glyph,
                    FlatStyle = FlatStyle.Flat,
                    TabStop = false,
                    Font = new Font(FontFamily.GenericSansSerif, 6f)
                };
                button.FlatAppearance.BorderSize = 0;
                // A click on the button closes an open list (which the press already took the focus from).
                bool wasOpen = false;
                button.MouseDown += delegate { wasOpen = _list != null; };
                // Every button here opens or closes the list, whatever its kind. In the vendor's
                // editor only the drop-down button opens the popup; the other buttons raise
                // ButtonClick.
                button.Click += delegate
                {
                    if (wasOpen)
                    {
                        ClosePopup();
                    }
                    else
                    {
                        ShowPopup();
                    }
                    wasOpen = false;
                };
                _buttons[i] = button;
            }
            Controls.Add(_text);
            Controls.AddRange(_buttons);
        }

        /// <summary>Raised when the user chooses a record.</summary>
        public event EventHandler EditValueChanged;

        /// <summary>The value: the chosen record's ValueMember.</summary>
        public object EditValue
        {
            // EditValue can only be read here, unlike the vendor's editor, where it can also be
            // set and setting it raises EditValueChanged. Here ShowValue sets the value without
            // raising the event, and only ChooseRecord raises it.
            get { return _editValue; }
        }

        public bool ReadOnly
        {
            get { return _readOnly; }
            set
            {
                _readOnly = value;
                foreach (Button button in _buttons)
                {
                    button.Enabled = !value;
                }
            }
        }

        /// <summary>Shows a value from the data without raising EditValueChanged.</summary>
        public void ShowValue(object value)
        {
            _editValue = value;
            _text.Text = _item.GetDisplayText(value);
        }

        /// <summary>Makes a record of the look-up list the value, as the user's choice.</summary>
        public void ChooseRecord(int record)
        {
            IList records = _item.GetRecords();
            if (_readOnly || records == null || record < 0 || record >= records.Count)
            {
                return;
            }
            object value = _item.GetRecordValue(record);
            bool changed = !ListData.SameValue(value, _editValue);
            ShowValue(value);
            if (changed && EditValueChanged != null)
            {
                EditValueChanged(this, EventArgs.Empty);
            }
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            _text.ForeColor = ForeColor;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            _text.BackColor = BackColor;
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _text.Font = Font;
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            int buttonWidth = Math.Min(Height + 2, 18);
            int right = Width;
            for (int i = _buttons.Length - 1; i >= 0; i--)
            {
                right -= buttonWidth;
                _buttons[i].SetBounds(right, 0, buttonWidth, Height);
            }
            int textHeight = _text.PreferredSize.Height;
            _text.SetBounds(0, Math.Max(0, (Height - textHeight) / 2), Math.Max(0, right - 1), Math.Min(textHeight, Height));
        }

        private void Text_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down))
            {
                e.Handled = true;
                ShowPopup();
            }
        }

        /// <summary>
        /// Opens the drop-down list under the editor, the current record selected. The list is laid over the
        /// editor's form (not a window of its own), so that the keyboard stays with the form once it closes.
        /// </summary>
        private void ShowPopup()
        {
            IList records = _item.GetRecords();
            Form form = FindForm();
            if (_readOnly || records == null || form == null || _list != null)
            {
                return;
            }
            LookUpColumnInfo[] columns = _item.GetShownColumns();
            int width = Math.Max(_item.PopupWidth > 0 ? _item.PopupWidth : Width, _item.PopupFormMinSize.Width);

            ListView list = new ListView
            {
                View = View.Details,
                FullRowSelect = true,
                MultiSelect = false,
                HideSelection = false,
                HeaderStyle = _item.ShowHeader ? ColumnHeaderStyle.Nonclickable : ColumnHeaderStyle.None,
                BorderStyle = BorderStyle.FixedSingle,
                Font = Font
            };
            int fixedWidth = 0, shared = 0;
            foreach (LookUpColumnInfo column in columns)
            {
                fixedWidth += column.Width;
                shared += column.Width == 0 ? 1 : 0;
            }
            int room = Math.Max(0, width - fixedWidth - 4);
            foreach (LookUpColumnInfo column in columns)
            {
                list.Columns.Add(column.Caption, column.Width > 0 ? column.Width : room / Math.Max(1, shared));
            }
            int current = _item.FindRecord(_editValue);
            for (int i = 0; i < records.Count; i++)
            {
                ListViewItem entry = new ListViewItem(CellText(columns[0], records, i)) { Tag = i };
                for (int c = 1; c < columns.Length; c++)
                {
                    entry.SubItems.Add(CellText(columns[c], records, i));
                }
                entry.Selected = i == current;
                list.Items.Add(entry);
            }

            int itemHeight = Font.Height + 4;
            int shown = Math.Max(1, Math.Min(records.Count, MaxShownItems));
            int height = Math.Max(shown * itemHeight + (_item.ShowHeader ? itemHeight : 0) + 6, _item.PopupFormMinSize.Height);
            // Below the editor, or above it where the form has no room below.
            Point below = form.PointToClient(PointToScreen(new Point(0, Height)));
            Point above = form.PointToClient(PointToScreen(new Point(0, -height)));
            list.Bounds = new Rectangle(below.Y + height > form.ClientSize.Height && above.Y >= 0 ? above : below, new Size(width, height));

            list.MouseUp += delegate (object sender, MouseEventArgs e)
            {
                ListViewItem hit = list.GetItemAt(e.X, e.Y);
                if (hit != null)
                {
                    ChoosePopupItem(hit);
                }
            };
            list.KeyDown += delegate (object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter && list.SelectedItems.Count > 0)
                {
                    e.Handled = true;
                    ChoosePopupItem(list.SelectedItems[0]);
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    ClosePopup();
                }
            };
            // Focus moving elsewhere closes the list, as a click outside a drop-down does.
            list.Leave += delegate
            {
                if (IsHandleCreated && !IsDisposed)
                {
                    BeginInvoke((Action)ClosePopup);
                }
            };

            _list = list;
            form.Controls.Add(list);
            list.BringToFront();
            list.Focus();
        }

        private void ChoosePopupItem(ListViewItem item)
        {
            int record = (int)item.Tag;
            ClosePopup();
            ChooseRecord(record);
        }

        private void ClosePopup()
        {
            ListView list = _list;
            if (list == null)
            {
                return;
            }
            _list = null;
            bool hadFocus = list.ContainsFocus;
            if (list.Parent != null)
            {
                list.Parent.Controls.Remove(list);
            }
            list.Dispose();
            if (hadFocus)
            {
                _text.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClosePopup();
            }
            base.Dispose(disposing);
        }

        private static string CellText(LookUpColumnInfo column, IList records, int record)
        {
            return column.FormatValue(ListData.GetValue(records, record, column.FieldName));
        }
    }
}
