/*
 * Wraps numeric property values for editing, exposing each one both as a nullable Value and as
 * display text. The Value getter compares this item's stored value with each child's value by its
 * formatted text, and returns null when any of them differs; ValueText then shows "---". ValueText
 * parses edited text back through FromDisplay and assigns the result to Value. The pipe length and
 * pipe size subclasses send parsing and formatting through DVMService unit conversions. They stay
 * subscribed to its UnitChanged event from construction until OnDisposing, and re-raise change
 * notifications so the text is read again in the current unit.
 */
using Core.Documents;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// 평면배관 객체의 값을 표현합니다. 이 객체는 값을 Nullable하게 편집할 수 있습니다.
    /// 값이 유효하지 않은 경우, Null입니다.
    /// </summary>
    public class XDoubleProperty : XProperty<double>
    {
        /// <summary>
        /// 표현 문자열을 배관 연장으로 변환합니다.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dist"></param>
        /// <returns></returns>
        public virtual bool FromDisplay(string str, out double dist)
        {
            if (!double.TryParse(str, out dist))
                return false;
            return true;
        }
        
        /// <summary>
        /// 배관 연장을 표현 문자열로 변환합니다.
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public virtual string ToDisplay(double len)
        {
            return string.Format("{0:0.####}", len);
        }

        public override double? Value
        {
            get
            {
                var val = this.TheValue;
                
                // The comparison uses display text rather than raw doubles, so differences hidden
                // by the format count as equal. With the base format, 1.00001 and a child's
                // 1.00002 both show "1", and the getter returns this item's 1.00001.
                var txt = ToDisplay(val);
                // With no children, or when every child formats the same, this item's own value is
                // returned. A single differing child makes the result null.
                if (_children != null) {
                    foreach (var itm in _children) {
                        if (ToDisplay(itm.TheValue) != txt) return null;
                    }
                }

                return val;
            }
            set
            {
                base.Value = value;
            }
        }

        /// <summary>
        /// Holds the text the getter last produced. The setter compares incoming text against it.
        /// </summary>
        string _valueText;
        public override string ValueText
        {
            get
            {
                var val = this.Value;
                // A null Value shows as "---", and _valueText keeps whatever text it held before.
                if (val == null) return "---";

                _valueText = ToDisplay(val.Value);
                return _valueText;
            }
            set
            {
                // Skips the assignment when the text equals what the getter last produced. Without
                // this, committing an unchanged field would write the rounded value back: 1.23456
                // shown as "1.2346" would be stored as 1.2346.
                if (_valueText == value) return;

                
                double val;
                // Text that fails to parse, such as "---", is ignored and Value stays as it was.
                if (FromDisplay(value, out val))
                    this.Value = val;
            }
        }
        protected override void InvokeValueChanged()
        {
            base.InvokeValueChanged();
        }
    }
    
    /// <summary>
    /// 배관 객체의 값을 표현합니다. 이 객체는 값을 Nullable하게 편집할 수 있습니다.
    /// 값이 유효하지 않은 경우, Null입니다.
    /// </summary>
    public class XIntProperty : XProperty<int>
    {
        /// <summary>
        /// 표현 문자열을 값으로 변환합니다.
        /// </summary>
        /// <param name="str"></param>
        /// <param name="dist"></param>
        /// <returns></returns>
        public static bool FromUIString(string str, out int dist)
        {
            if (!int.TryParse(str, out dist))
                return false;
            return true;
        }
        
        /// <summary>
        /// 표현값을 문자열 변환합니다.
        /// </summary>
        /// <param name="len"></param>
        /// <returns></returns>
        public static string ToUIString(int len)
        {
            return len.ToString();
        }

        /// <summary>
        /// Uses the same child comparison as the double version. int.ToString gives distinct text
        /// for distinct ints, so here the comparison is exact.
        /// </summary>
        public override int? Value
        {
            get
            {
                var val = this.TheValue;
                var txt = ToUIString(val);
                if (_children != null) {
                    foreach (var itm in _children) {
                        if (ToUIString(itm.TheValue) != txt) return null;
                    }
                }

                return val;
            }
            set
            {
                base.Value = value;
            }
        }

        string _valueText;
        public override string ValueText
        {
            get
            {
                var val = this.Value;
                if (val == null) return "---";

                _valueText = ToUIString(val.Value);
                return _valueText;
            }
            set
            {
                // As in the double version, unchanged text is skipped and unparsable text,
                // including "---", is ignored.
                if (_valueText == value) return;

                int val;
                if (FromUIString(value, out val))
                    this.Value = val;
            }
        }
        protected override void InvokeValueChanged()
        {
            base.InvokeValueChanged();
        }
    }
  
    /// <summary>
    /// 배관 연장 표현의 특화, 단위설정에 따라 다른, DVMService.Instance.PipeLengthToDisplay()에 대응됨.
    /// </summary>
    public class XPipeLengthProperty : XDoubleProperty
    {
        /// <summary>
        /// Takes the string that PipeLengthToDisplay returns through its out parameter for a length
        /// of 1, and discards the formatted number.
        /// </summary>
        public string UnitString
        {
            get
            {
                var str = "";
                DVMService.Instance.PipeLengthToDisplay(1, out str);
                return str;
            }
        }

        /// <summary>
        /// Parses the typed number with the base rules, then converts it through
        /// PipeLengthFromDisplay. The conversion runs only when parsing succeeds; otherwise dist
        /// stays 0 and false is returned.
        /// </summary>
        public override bool FromDisplay(string str, out double dist)
        {
            if (base.FromDisplay(str, out dist)) {
                dist = DVMService.Instance.PipeLengthFromDisplay(dist);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the formatted text from PipeLengthToDisplay and discards its out string.
        /// </summary>
        public override string ToDisplay(double len)
        {
            var s = "";
            return DVMService.Instance.PipeLengthToDisplay(len, out s);
        }

        /// <summary>
        /// Subscribes for the life of the object. OnDisposing removes the handler, and a new
        /// delegate with the same target and method compares equal, so that removal matches this
        /// subscription.
        /// </summary>
        public XPipeLengthProperty() {
            DVMService.Instance.UnitChanged += new System.Action(OnUnitChanged);
        }
        /// <summary>
        /// Raises change notifications, with no name and for UnitString, because the displayed text
        /// depends on the current unit setting.
        /// </summary>
        void OnUnitChanged()
        {
            this.InvokePropertyChanged();
            this.InvokePropertyChanged("UnitString");
        }
        protected override void OnDisposing()
        {
            DVMService.Instance.UnitChanged -= new System.Action(OnUnitChanged);            
            base.OnDisposing();
        }
    }

    /// <summary>
    /// 배관경 표현의 특화, 단위설정에 따라 다른, DVMService.Instance.PipeSizeToDisplay()에 대응됨.
    /// </summary>
    public class XPipeSizeProperty : XDoubleProperty
    {        
        /// <summary>
        /// Works like the pipe-length version but converts through PipeSizeFromDisplay and
        /// PipeSizeToDisplay.
        /// </summary>
        public override bool FromDisplay(string str, out double dist)
        {
            if (base.FromDisplay(str, out dist)) {
                dist = DVMService.Instance.PipeSizeFromDisplay(dist);
                return true;
            }
            else
                return false;
        }

        public override string ToDisplay(double len)
        {
            var s = "";
            return DVMService.Instance.PipeSizeToDisplay(len, out s);
        }

        public XPipeSizeProperty()
        {
            DVMService.Instance.UnitChanged += new System.Action(OnUnitChanged);
        }
        void OnUnitChanged()
        {
            this.InvokePropertyChanged();
            this.InvokePropertyChanged("UnitString");
        }
        protected override void OnDisposing()
        {
            DVMService.Instance.UnitChanged -= new System.Action(OnUnitChanged);
            base.OnDisposing();
        }
    }

    /// <summary>
    /// Adds nothing to XDoubleProperty, so it uses culture-based parsing and the four-decimal
    /// display.
    /// </summary>
    public class XSizeProperty : XDoubleProperty
    {

    }

    public class XCapacityProperty : XDoubleProperty
    {

    }
}
