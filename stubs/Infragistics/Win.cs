// Stand-in for the shared types of the Infragistics WinForms controls (namespace Infragistics.Win):
// appearances, value lists, hit-test elements and the common enums, written from the program's callers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Infragistics.Win
{
    // The Default members are the state of a setting nobody set.
    public enum DefaultableBoolean { Default, True, False }
    public enum GradientAlignment { Default, Element }
    public enum GradientStyle { Default, Horizontal, Vertical, VerticalBump }
    public enum HAlign { Default, Left, Center, Right }
    public enum VAlign { Default, Middle }
    public enum HeaderStyle { Default, WindowsXPCommand }
    public enum TextTrimming { Default, EllipsisCharacter }
    public enum UIElementBorderStyle { Default, None, Solid, Dotted }

    /// <summary>Font settings of an appearance; Default leaves the control's font as it is.</summary>
    public class FontData
    {
        internal Action Changed;
        DefaultableBoolean bold;
        public string BoldAsString
        {
            get => bold.ToString();
            set { bold = (DefaultableBoolean)Enum.Parse(typeof(DefaultableBoolean), value, true); Changed?.Invoke(); }
        }

        internal Font Apply(Font f)
        {
            if (f == null || bold == DefaultableBoolean.Default) return f;
            return new Font(f, bold == DefaultableBoolean.True ? f.Style | FontStyle.Bold : f.Style & ~FontStyle.Bold);
        }
    }

    /// <summary>Look of a grid part, tool or tab. Colours, font, image and alignment are applied to
    /// the WinForms part that shows it; the other settings are kept.</summary>
    public class Appearance
    {
        public Appearance() { FontData.Changed = OnChanged; }

        /// <summary>Raised when a setting that shows changes (grids showing it redraw).</summary>
        internal event EventHandler Changed;
        void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
        Color back, fore;
        object image;
        HAlign hAlign;
        VAlign vAlign;
        public Color BackColor { get => back; set { back = value; OnChanged(); } }
        public Color ForeColor { get => fore; set { fore = value; OnChanged(); } }
        public object Image { get => image; set { image = value; OnChanged(); } }
        public HAlign TextHAlign { get => hAlign; set { hAlign = value; OnChanged(); } }
        public VAlign TextVAlign { get => vAlign; set { vAlign = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Color BorderColor3DBase { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public GradientAlignment BackGradientAlignment { get; set; }
        public FontData FontData { get; } = new FontData();
        public HAlign ImageHAlign { get; set; }
        public string TextHAlignAsString { get => TextHAlign.ToString(); set => TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
        public string TextVAlignAsString { get => TextVAlign.ToString(); set => TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
        public TextTrimming TextTrimming { get; set; }
        public Cursor Cursor { get; set; }
        public string ForceApplyResources { get; set; }
        public object Tag { get; set; }
        public void ResetBackColor() { BackColor = Color.Empty; }
        public void ResetForeColor() { ForeColor = Color.Empty; }

        internal Image GetImage() => Image as Image;

        /// <summary>Copies the settings this appearance holds onto a cell style (later ones win).</summary>
        internal void ApplyTo(DataGridViewCellStyle s, Font baseFont)
        {
            if (!BackColor.IsEmpty) s.BackColor = BackColor;
            if (!ForeColor.IsEmpty) s.ForeColor = ForeColor;
            Font f = FontData.Apply(s.Font ?? baseFont);
            if (f != null && f != (s.Font ?? baseFont)) s.Font = f;
            if (TextHAlign != HAlign.Default || TextVAlign != VAlign.Default)
            {
                string h = TextHAlign == HAlign.Center ? "Center" : TextHAlign == HAlign.Right ? "Right" : "Left";
                s.Alignment = (DataGridViewContentAlignment)Enum.Parse(typeof(DataGridViewContentAlignment), "Middle" + h);
            }
        }

        internal static void Apply(Control c, Appearance a)
        {
            if (a == null) return;
            if (!a.BackColor.IsEmpty) c.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) c.ForeColor = a.ForeColor;
            Font f = a.FontData.Apply(c.Font);
            if (f != c.Font) c.Font = f;
        }
    }

    /// <summary>Something that offers a list of values to pick from (a value list of a grid cell).</summary>
    public interface IValueList
    {
        string GetText(object dataValue);
    }

    public class ValueListItem
    {
        internal ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        public string DisplayText { get; set; }
        public override string ToString() => DisplayText;
    }

    public class ValueListItemsCollection : List<ValueListItem>
    {
        public ValueListItem Add(object dataValue) => Add(dataValue, dataValue?.ToString());
        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText);
            base.Add(item);
            return item;
        }
    }

    /// <summary>A list of value/text pairs that a grid column or combo tool offers.</summary>
    public class ValueList : IValueList
    {
        public ValueList() { }
        public ValueList(int key) { }
        public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
        public void Reset() => ValueListItems.Clear();
        public ValueListItem FindByDataValue(object value) => ValueListItems.FirstOrDefault(i => Equals(i.DataValue, value)
            || (i.DataValue != null && value != null && i.DataValue.ToString() == value.ToString()));
        string IValueList.GetText(object dataValue) => FindByDataValue(dataValue)?.DisplayText;
    }

    /// <summary>A part of a control found at a point: its ancestors and the objects it stands for
    /// (row, cell, column, band).</summary>
    public class UIElement
    {
        internal UIElement Parent;
        internal object[] Contexts;
        internal Rectangle Rect;
        internal UIElement(UIElement parent, Rectangle rect, params object[] contexts) { Parent = parent; Rect = rect; Contexts = contexts; }
        /// <summary>The innermost part at a point of this one (the grid's element finds rows and cells).</summary>
        public virtual UIElement ElementFromPoint(Point point) => Rect.Contains(point) ? this : null;

        public UIElement GetAncestor(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                if (type.IsInstanceOfType(e)) return e;
            return null;
        }

        public object GetContext(Type type)
        {
            for (UIElement e = this; e != null; e = e.Parent)
                foreach (object o in e.Contexts)
                    if (o != null && type.IsInstanceOfType(o)) return o;
            return null;
        }
    }

    /// <summary>Copies the settings of one settings object onto another of the same type (layouts
    /// loaded from saved ones).</summary>
    internal interface ISettings { }

    internal static class Settings
    {
        internal static void Copy(object from, object to)
        {
            if (from == null || to == null) return;
            foreach (PropertyInfo p in from.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (p.GetIndexParameters().Length > 0) continue;
                Type t = p.PropertyType;
                if (p.CanWrite && p.GetSetMethod() != null && (t.IsValueType || t == typeof(string) || t == typeof(Appearance) || t == typeof(ValueList)))
                    p.SetValue(to, p.GetValue(from));
                else if (!p.CanWrite && typeof(ISettings).IsAssignableFrom(t))
                    Copy(p.GetValue(from), p.GetValue(to));
            }
        }
    }
}
