// Stand-in for the vendor's editor parts: the buttons of a button editor and the columns of a
// look-up editor's drop-down list.
using System.Collections.ObjectModel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>The built-in kinds of editor button.</summary>
    public enum ButtonPredefines
    {
        /// <summary>A drop-down arrow that opens the editor's list.</summary>
        Combo
    }

    /// <summary>A button shown at the right of an editor.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }

        /// <summary>Text drawn on the button.</summary>
        internal string Glyph
        {
            get { return "\u25BC"; }
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }

    /// <summary>One column of a look-up editor's drop-down list: a field of the data source.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption)
            : this(fieldName, caption, 0, FormatType.None, "", true, HorzAlignment.Default)
        {
        }

        /// <param name="width">Width in pixels; 0 shares out the room the other columns leave.</param>
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType,
            string formatString, bool visible, HorzAlignment alignment)
        {
            FieldName = fieldName;
            Caption = caption;
            Width = width;
            FormatType = formatType;
            FormatString = formatString;
            Visible = visible;
            Alignment = alignment;
        }

        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; }
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public bool Visible { get; set; }
        public HorzAlignment Alignment { get; set; }

        /// <summary>The text of a value in this column.</summary>
        internal string FormatValue(object value)
        {
            if (value == null || value is System.DBNull)
            {
                return "";
            }
            if (string.IsNullOrEmpty(FormatString))
            {
                return value.ToString();
            }
            return string.Format("{0:" + FormatString + "}", value);
        }
    }

    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns)
        {
            foreach (LookUpColumnInfo column in columns)
            {
                Add(column);
            }
        }
    }
}
