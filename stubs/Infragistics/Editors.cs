// Stand-in for the Infragistics editor, label, progress bar and activity indicator controls
// (Infragistics.Win.UltraWinEditors, .Misc, .UltraWinProgressBar, .UltraActivityIndicator), mapped to
// their WinForms twins.
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Default, Double }

    /// <summary>A number box; MaskInput ("nnn.nn") sets the digits and decimals it takes.</summary>
    public class UltraNumericEditor : NumericUpDown
    {
        string mask;
        public UltraNumericEditor() { Maximum = decimal.MaxValue; Minimum = decimal.MinValue; }
        public NumericType NumericType { get; set; }
        public char PromptChar { get; set; }
        public string MaskInput
        {
            get => mask;
            set
            {
                mask = value;
                string m = (value ?? "").Replace("{LOC}", "");
                int dot = m.IndexOf('.');
                DecimalPlaces = dot < 0 ? 0 : m.Substring(dot + 1).Count(ch => ch == 'n');
                int whole = (dot < 0 ? m : m.Substring(0, dot)).Count(ch => ch == 'n');
                if (whole > 0) Maximum = (decimal)(Math.Pow(10, whole) - Math.Pow(10, -DecimalPlaces));
            }
        }
        public object MinValue { get => Minimum; set => Minimum = Convert.ToDecimal(value); }
        public new object Value
        {
            get => NumericType == NumericType.Double ? (object)(double)base.Value : base.Value;
            set => base.Value = Math.Max(Minimum, Math.Min(Maximum, value == null || value is DBNull ? 0 : Convert.ToDecimal(value)));
        }
    }
}

namespace Infragistics.Win.Misc
{
    public class UltraLabel : Label { }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Continuous, SegmentedPartial }

    public class UltraProgressBar : ProgressBar
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance FillAppearance { get; set; } = new Appearance();
        public new ProgressBarStyle Style
        {
            get => base.Style == System.Windows.Forms.ProgressBarStyle.Continuous ? ProgressBarStyle.Continuous : ProgressBarStyle.SegmentedPartial;
            set => base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks;
        }
    }
}

namespace Infragistics.Win.UltraActivityIndicator
{
    public enum ActivityIndicatorViewStyle { Default, Aero }
    public enum MarqueeAnimationStyle { Default, Continuous }

    /// <summary>A marquee progress bar that moves while AnimationEnabled.</summary>
    public class UltraActivityIndicator : ProgressBar
    {
        int speed = 100;
        public UltraActivityIndicator() { Style = ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 0; }
        public bool AnimationEnabled { get => MarqueeAnimationSpeed > 0; set => MarqueeAnimationSpeed = value ? speed : 0; }
        public int AnimationSpeed { get => speed; set { speed = value; if (AnimationEnabled) MarqueeAnimationSpeed = value; } }
        public MarqueeAnimationStyle MarqueeAnimationStyle { get; set; }
        public ActivityIndicatorViewStyle ViewStyle { get; set; }
    }
}
