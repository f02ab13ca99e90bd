// Stand-in for the vendor's shared editor utilities: value formats, alignment and the appearance
// (font and colours) the grid applies to its parts.
using System.Drawing;

namespace DevExpress.Utils
{
    /// <summary>How a look-up column formats its values.</summary>
    public enum FormatType
    {
        None
    }

    /// <summary>Horizontal alignment of a look-up column.</summary>
    public enum HorzAlignment
    {
        Default
    }

    /// <summary>Which of an appearance's settings are in force.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
    }

    /// <summary>Font and colours of one part of a control; a setting counts only where its Use* option is on.</summary>
    public class AppearanceObject
    {
        public AppearanceObject()
        {
            Options = new AppearanceOptions();
        }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public AppearanceOptions Options { get; private set; }

        /// <summary>Gives the font in force: this appearance's when used, else the fallback.</summary>
        internal Font GetFont(Font fallback)
        {
            return Options.UseFont && Font != null ? Font : fallback;
        }

        internal Color GetForeColor(Color fallback)
        {
            return Options.UseForeColor ? ForeColor : fallback;
        }

        internal Color GetBackColor(Color fallback)
        {
            return Options.UseBackColor ? BackColor : fallback;
        }
    }
}
