/*
 * Stores one named, typed parameter (its ID, its parent element ID, a name, a ParamTypes tag and
 * an untyped value) and converts it to and from a single string form for saving. The same string
 * codec serves both persistence paths: the XML element built and read here, and the ISerializable
 * pair in the Serialize region. ValueFromString picks a Read* parser by the type tag, and
 * ValueToString picks a To*String writer. Each writer first passes the value through a
 * type-checked To* cast, so a value of the wrong runtime type is written as a fallback such as
 * "0", "False" or "NULL" rather than throwing. Readers accept those fallbacks and turn them into
 * null, 0 or empty arrays.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Core.XMath;
using System.Runtime.Serialization;
using Core.Commons;

namespace Core.Documents
{
    /// <summary>
    /// All state is in public fields. Both loading constructors set ParameterType before Value,
    /// because the instance ValueFromString reads ParameterType to choose a parser.
    /// </summary>
    [Serializable]
    public class ParameterData : ISerializable
    {
		/// <summary>
		/// パラメータのキー
		/// </summary>
		public const string KEY_PARAMETER = "Prm";
		/// <summary>
		/// 名前のキー
		/// </summary>
		public const string KEY_NAME = "Nm";
		/// <summary>
		/// IDのキー
		/// </summary>
		public const string KEY_ID = "ID";
		/// <summary>
		/// 親要素のキー
		/// </summary>
		public const string KEY_ELEMENT = "E";
		/// <summary>
		/// パラメータタイプのキー
		/// </summary>
		public const string KEY_PARAM_TYPE = "Ty";
		/// <summary>
		/// 値のキー
		/// </summary>
		public const string KEY_VALUE = "V";
		/// <summary>
		/// 機械寸法値のキー
		/// </summary>
		public const string KEY_X_VALUE = "XV";

        /// <summary>
        /// 名称
        /// </summary>
        public string Name;
        /// <summary>
        /// ID
        /// </summary>
        public uint ID;
        /// <summary>
        /// 親要素ID
        /// </summary>
        public uint EID;
		/// <summary>
		/// タイプ
		/// </summary>
		public ParamTypes ParameterType;
		/// <summary>
		/// 値
		/// </summary>
        public object Value;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ParameterData()
        {

        }

        /// <summary>
        /// XMLデータを解析しインスタンスを生成する
        /// </summary>
        /// <param name="xData">ヘッダ情報</param>
        public ParameterData(XElement xData)
        {
			// Requires the attributes ID, E, Nm and Ty and the child element V to be present. A
			// missing one makes the chained .Value call fail, and uint.Parse throws on text that
			// is not an unsigned integer.
			this.ID = uint.Parse(xData.Attribute(KEY_ID).Value);
			this.EID = uint.Parse(xData.Attribute(KEY_ELEMENT).Value);
            Name = xData.Attribute(KEY_NAME).Value;
            // This must run before the next line: the value text is parsed according to the type
            // set here.
            this.ParameterType = (ParamTypeConvert.Parse(xData.Attribute(KEY_PARAM_TYPE).Value));
            Value = this.ValueFromString(xData.Element(KEY_VALUE).Value);

        }

        /// <summary>
        /// XMLでのパラメータ情報を作成する
        /// </summary>
        /// <returns></returns>
        public virtual XElement GetXElement()
        {

            // XAttribute rejects a null value, so Name must be set before this is called. The
            // value goes into a child element, and a null string from the converter is written as
            // empty text.
            return new XElement(KEY_PARAMETER,
				new XAttribute(KEY_ID, this.ID),
				new XAttribute(KEY_ELEMENT, this.EID),
                new XAttribute(KEY_NAME, this.Name),
                new XAttribute(KEY_PARAM_TYPE, ParamTypeConvert.ToString(this.ParameterType)),
                new XElement(KEY_VALUE, this.ValueToString() ?? ""));
        }

        /// <summary>
        /// 値
        /// </summary>
        /// <param name="valStr">文字列化された値</param>
        protected object ValueFromString(string valStr)
        {
            // Uses the instance's current ParameterType, so changing that field alters how the
            // same text is parsed.
            return ValueFromString(this.ParameterType, valStr);
        }

        /// <summary>
        /// Counterpart of the instance reader. It formats Value under the current ParameterType and
        /// may return null for Script, String and Data values.
        /// </summary>
        protected string ValueToString()
        {
            return ValueToString(this.ParameterType , this.Value);
        }

        #region 値操作

        /// <summary>
        /// 文字列を値に変換する
        /// </summary>
        /// <param name="ParameterType"></param>
        /// <param name="valStr"></param>
        /// <returns></returns>

        public static object ValueFromString(ParamTypes ParameterType, string valStr)
        {
            // Unit-tagged numbers share one plain double format, so the tag alone decides the
            // unit. Readers that return nullable structs box to either null or the bare struct, so
            // Value holds a plain double, XVector3 and so on, and never a nullable.
            switch (ParameterType)
            {
                case ParamTypes.Length:
                case ParamTypes.Weight:
                case ParamTypes.Area:
                case ParamTypes.Angle:
                case ParamTypes.Double:
                    return ReadDouble(valStr);
                case ParamTypes.LengthArray:
                case ParamTypes.WeightArray:
                case ParamTypes.AreaArray:
                case ParamTypes.AngleArray:
                case ParamTypes.DoubleArray:
                    return ReadDoubleArray(valStr);
                case ParamTypes.Boolean:
                    return ReadBool(valStr);
                case ParamTypes.BooleanArray:
                    return ReadBoolArray(valStr);
                case ParamTypes.Integer:
                    return ReadInt(valStr);
                case ParamTypes.IntegerArray:
                    return ReadIntArray(valStr);
                case ParamTypes.ElementRef:
                    uint eid;
                    // A failed parse leaves eid at 0, so unreadable text becomes a reference to
                    // element 0 instead of throwing.
                    uint.TryParse(valStr , out eid );
                    return eid;
                case ParamTypes.ElementRefArray:
                    // Unlike ReadIntArray, any bad piece throws here. The writer emits "" for a
                    // null or empty array, which reads back as an empty array.
                    if (string.IsNullOrEmpty(valStr)) return new uint[0];
                    var sp = valStr.Split(',');
                    // For example, "3,7" becomes {3, 7}, but "3, x" throws on the second piece.
                    return sp.Select(o_ => uint.Parse(o_)).ToArray();

                case ParamTypes.Location2:
                case ParamTypes.Vector2:
                    return ReadVector2(valStr);
                case ParamTypes.Location2Array:
                case ParamTypes.Vector2Array:
                    return ReadVector2Array(valStr);

                case ParamTypes.Location3:
                case ParamTypes.Rotation3:
                case ParamTypes.Vector3:
                    return ReadVector3(valStr);

                case ParamTypes.Location3Array:
                case ParamTypes.Rotation3Array:
                case ParamTypes.Vector3Array:
                    return ReadVector3Array(valStr);

                case ParamTypes.Vector4:
                    return ReadVector4(valStr);
                case ParamTypes.Vector4Array:
                    return ReadVector4Array(valStr);

                case ParamTypes.Color:
                    return ReadColor(valStr);
                case ParamTypes.ColorArray:
                    return ReadColorArray(valStr);

                case ParamTypes.String:
                    return valStr;

                case ParamTypes.Script:
                    // An empty or null string is returned unchanged. It pairs with the writer,
                    // which returns null for an empty script; GetXElement then stores that null as
                    // "".
                    if (string.IsNullOrEmpty(valStr))
                    {
                        return valStr;
                    }

                    // Script text is stored as Base64 of its UTF-8 bytes, so line breaks and
                    // markup characters survive inside the XML element.
                    byte[] bstr = Convert.FromBase64String(valStr);
                    return Encoding.UTF8.GetString(bstr, 0, bstr.Length);

                case ParamTypes.Data:
                    {
                        try
                        {
                            // Empty text decodes to an empty byte array rather than null. Text
                            // that is not valid Base64 is logged and yields null.
                            if (valStr != null)
                            {
                                return Convert.FromBase64String(valStr);
                            }
                        }
                        catch (Exception e_)
                        {
                            LogManager.WriteException(e_);
                        }
                        return null;
                    }

                // None, XParamValue and any other unlisted tag load as a null value.
                default:
                    return null;
            }
        }

        /// <summary>
        /// 値を文字列に変換する
        /// </summary>
        /// <param name="ParameterType"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        public static string ValueToString(ParamTypes ParameterType, object Value)
        {
            switch (ParameterType)
            {
                case ParamTypes.Length:
                case ParamTypes.Weight:
                case ParamTypes.Area:
                case ParamTypes.Angle:
                case ParamTypes.Double:
                    return ToDoubleString(Value);
                case ParamTypes.LengthArray:
                case ParamTypes.WeightArray:
                case ParamTypes.AreaArray:
                case ParamTypes.AngleArray:
                case ParamTypes.DoubleArray:
                    return ToDoubleArrayString(Value);
                case ParamTypes.Integer:
                    return ToIntegerString(Value);
                case ParamTypes.IntegerArray:
                    return ToIntegerArrayString(Value);
                case ParamTypes.Boolean:
                    return ToBoolString(Value);
                case ParamTypes.BooleanArray:
                    return ToBoolArrayString(Value);
                case ParamTypes.Location2:
                case ParamTypes.Vector2:
                    return ToVector2String(Value);
                case ParamTypes.Location2Array:
                case ParamTypes.Vector2Array:
                    return ToVector2ArrayString(Value);
                case ParamTypes.Location3:
                case ParamTypes.Rotation3:
                case ParamTypes.Vector3:
                    return ToVector3String(Value);
                case ParamTypes.Location3Array:
                case ParamTypes.Rotation3Array:
                case ParamTypes.Vector3Array:
                    return ToVector3ArrayString(Value);
                case ParamTypes.Vector4:
                    return ToVector4String(Value);
                case ParamTypes.Vector4Array:
                    return ToVector4ArrayString(Value);
                case ParamTypes.Color:
                    return ToColorString(Value);
                case ParamTypes.ColorArray:
                    return ToColorArrayString(Value);
                case ParamTypes.String:
                    // A non-string value is written as null here, and it reads back as "" after
                    // GetXElement's null-to-empty step.
                    return Value as string;
                case ParamTypes.Script:
                    {
                        var str = Value as string;
                        if (string.IsNullOrEmpty(str))
                        {
                            return null;
                        }

                        byte[] bstr = Encoding.UTF8.GetBytes(str);
                        return Convert.ToBase64String(bstr);
                    }

                case ParamTypes.ElementRef:
                    // A null reference is written as "0", which reads back as element 0.
                    return Value != null ? Value.ToString() : "0";

                case ParamTypes.ElementRefArray:
                    // Pieces are joined by commas without spaces, e.g. {3, 7} becomes "3,7". An
                    // empty array gives "", which the reader turns back into an empty array.
                    return Value != null ? string.Join(",", (Value as uint[]).Select(o_ => o_.ToString()).ToArray()) : "";

                case ParamTypes.Data:
                    if (Value != null && Value is byte[])
                    {
                        return Convert.ToBase64String(Value as byte[]);
                    }
                    return null;
                default:
                    // Unlisted tags write "", matching the reader's null result for them.
                    return "";
            }
        }

        #endregion

        #region 読み取り操作
        public static int? ToInteger(object value)
        {
            // The check is an exact runtime-type match, so a boxed long or float yields null, not
            // a converted int. The To* helpers below all follow this pattern, and the writers turn
            // their null result into a fallback string.
            if (value == null || value.GetType() != typeof(int))
            {
                return null;
            }
            return (int)value;
        }

        public static int[] ToIntegerArray(object value)
        {
            if (value == null || value.GetType() != typeof(int[]))
            {
                return null;
            }

            return (int[])value;
        }

        public static uint? ToUInt(object value)
        {
            if (value == null || value.GetType() != typeof(uint))
            {
                return null;
            }
            return (uint)value;
        }

        public static uint[] ToUIntArray(object value)
        {
            if (value == null || value.GetType() != typeof(uint[]))
            {
                return null;
            }

            return (uint[])value;
        }

        public static bool? ToBool(object value)
        {
            if (value == null || value.GetType() != typeof(bool))
            {
                return null;
            }
            return (bool)value;
        }

        public static bool[] ToBoolArray(object value)
        {
            if (value == null || value.GetType() != typeof(bool[]))
            {
                return null;
            }

            return (bool[])value;
        }

        public static double? ToDouble(object value)
        {
            if (value == null || value.GetType() != typeof(double))
            {
                return null;
            }
            return (double)value;
        }

        public static double[] ToDoubleArray(object value)
        {
            if (value == null || value.GetType() != typeof(double[]))
            {
                return null;
            }

            return (double[])value;
        }

        public static XVector2? ToVector2(object value)
        {
            if (value == null || value.GetType() != typeof(XVector2))
            {
                return null;
            }
            return (XVector2)value;
        }

        public static XVector2[] ToVector2Array(object value)
        {
            if (value == null || value.GetType() != typeof(XVector2[]))
            {
                return null;
            }

            return (XVector2[])value;
        }

        public static XVector3? ToVector3(object value)
        {
            if (value == null || value.GetType() != typeof(XVector3))
            {
                return null;
            }
            return (XVector3)value;
        }

        public static XVector3[] ToVector3Array(object value)
        {
            if (value == null || value.GetType() != typeof(XVector3[]))
            {
                return null;
            }

            return (XVector3[])value;
        }

        public static XVector4? ToVector4(object value)
        {
            if (value == null || value.GetType() != typeof(XVector4))
            {
                return null;
            }
            return (XVector4)value;
        }

        public static XVector4[] ToVector4Array(object value)
        {
            if (value == null || value.GetType() != typeof(XVector4[]))
            {
                return null;
            }

            return (XVector4[])value;
        }

        public static XColor? ToColor(object value)
        {
            if (value == null || value.GetType() != typeof(XColor))
            {
                return null;
            }
            return (XColor)value;
        }

        public static XColor[] ToColorArray(object value)
        {
            if (value == null || value.GetType() != typeof(XColor[]))
            {
                return null;
            }

            return (XColor[])value;
        }
        #endregion

        #region 文字列出力
        /// <summary>
        /// ダブル形式、又は、ダブル配列で値を文字列に変換します
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string ToDoubleString(object value)
        {
            var val = ToDouble(value);
            if (val == null)
            {
                return "0";
            }

            // Up to six decimal places, rounded, with trailing zeros dropped: 2.0 gives "2" and
            // 1.23456789 gives "1.234568". No culture is passed here, so the current culture's
            // decimal mark is used, the same culture ReadDouble parses with.
            return string.Format("{0:0.######}", val);
        }

        public static string ToDoubleArrayString(object value)
        {
            var valAry = ToDoubleArray(value);
            if (valAry == null)
            {
                return "NULL";
            }

            // Array items use the invariant culture, so the decimal point can never clash with the
            // comma separator.
            return string.Join(",", valAry.Select(o_ => string.Format(CultureInfo.InvariantCulture, "{0:0.######}", o_)).ToArray());
        }

        public static string ToIntegerString(object value)
        {
            var val = ToInteger(value);
            if (val == null)
            {
                return "0";
            }

            return val.ToString();
        }

        public static string ToIntegerArrayString(object value)
        {
            var ary = ToIntegerArray(value);
            if (ary == null)
            {
                // "NULL" is not an integer, so ReadIntArray skips it and a null array reads back
                // as an empty one.
                return "NULL";
            }

            return string.Join(",", ary.Select(o_ => o_.ToString()).ToArray());
        }

        public static string ToBoolString(object value)
        {
            var val = ToBool(value);
            if (val == null)
            {
                // A missing or wrongly typed value is written as "False", which reads back as
                // false rather than null.
                return false.ToString();
            }

            return val.ToString();
        }

        public static string ToBoolArrayString(object value)
        {
            var ary = ToBoolArray(value);
            if (ary == null)
            {
                return "NULL";
            }

            return string.Join(",", ary.Select(o_ => o_.ToString()).ToArray());
        }

        public static string ToVector2String(object value)
        {
            var vector2 = ToVector2(value);

            if (vector2 == null)
            {
                return "NULL";
            }

            // A vector (1.5, 2) is written as "X=1.5, Y=2". ReadVector splits this on the comma
            // and trims " Y=2" before splitting at '='.
            return string.Format(CultureInfo.InvariantCulture, "X={0:0.######}, Y={1:0.######}", vector2.Value.X, vector2.Value.Y);
        }

        public static string ToVector2ArrayString(object value)
        {
            var vector2Ary = ToVector2Array(value);

            // Null and empty arrays both become "NULL". ReadVectorArray finds no key=value pairs
            // in it and returns an empty list, so either one reads back as an empty array.
            if (vector2Ary == null || vector2Ary.Length == 0)
            {
                return "NULL";
            }

            // Each item is wrapped in braces and items are joined by a space, e.g. "{X=1, Y=2}
            // {X=3, Y=4}". The commas inside braces are kept apart from the item boundaries by
            // ReadVectorArray's brace split.
            return string.Join(" ", vector2Ary.Select(o_ => "{" + ToVector2String(o_) + "}").ToArray());

        }

        public static string ToVector3String(object value)
        {
            var vector3 = ToVector3(value);

            if (vector3 == null)
            {
                return "NULL";
            }

            return string.Format(CultureInfo.InvariantCulture, "X={0:0.######}, Y={1:0.######}, Z={2:0.######}", vector3.Value.X, vector3.Value.Y, vector3.Value.Z);
        }

        public static string ToVector3ArrayString(object value)
        {
            var vector3Ary = ToVector3Array(value);
            if (vector3Ary == null || vector3Ary.Length == 0)
            {
                return "NULL";
            }

            return string.Join(" ", vector3Ary.Select(o_ => "{" + ToVector3String(o_) + "}").ToArray());
        }

        public static string ToVector4String(object value)
        {
            var vector4 = ToVector4(value);

            if (vector4 == null)
            {
                return "NULL";
            }

            return string.Format(CultureInfo.InvariantCulture, "X={0:0.######}, Y={1:0.######}, Z={2:0.######}, W={3:0.######}"
                , vector4.Value.X, vector4.Value.Y, vector4.Value.Z, vector4.Value.W);
        }

        public static string ToVector4ArrayString(object value)
        {
            var vector4Ary = ToVector4Array(value);

            if (vector4Ary == null || vector4Ary.Length == 0)
            {
                return "NULL";
            }

            return string.Join(" ", vector4Ary.Select(o_ => "{" + ToVector4String(o_) + "}").ToArray());
        }

        public static string ToColorString(object value)
        {
            var color = ToColor(value);

            if (color == null)
            {
                return "NULL";
            }

            // Channels are bytes written as integers, e.g. "A=255,R=0,G=128,B=0", so no culture or
            // decimal places apply.
            return string.Format("A={0},R={1},G={2},B={3}"
                , color.Value.A, color.Value.R, color.Value.G, color.Value.B);
        }

        public static string ToColorArrayString(object value)
        {
            var colorAry = ToColorArray(value);
            if (colorAry == null || colorAry.Length == 0)
            {
                return "NULL";
            }

            return string.Join(" ", colorAry.Select(o_ => "{" + ToColorString(o_) + "}").ToArray());
        }


        #endregion

        #region 変数取得

        public static double? ReadDouble(string valStr)
        {
            double val;
            if (double.TryParse(valStr, out val))
            {
                return val;
            }

            return null;
        }

        public static double[] ReadDoubleArray(string valStr)
        {
            var sp = valStr.Split(',');
            // The pieces are parsed in the invariant culture, as the writer formats them, so a
            // decimal comma cannot be taken for the separator.
            return sp.Where(o_ => { double val; return double.TryParse(o_, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out val); }).Select(o_ => double.Parse(o_, CultureInfo.InvariantCulture)).ToArray();
        }

        public static int? ReadInt(string valStr)
        {
            int val;
            if (int.TryParse(valStr, out val))
            {
                return val;
            }
            return null;
        }

        public static int[] ReadIntArray(string valStr)
        {
            var sp = valStr.Split(',');
            // Pieces that fail to parse are dropped rather than kept as 0. For example, "1,x,3"
            // gives {1, 3}, and "" or "NULL" gives an empty array.
            return sp.Where(o_ => { int val; return int.TryParse(o_, out val); }).Select(o_ => int.Parse(o_)).ToArray();
        }

        public static bool? ReadBool(string valStr)
        {
            bool val;
            // bool.TryParse ignores case and surrounding spaces, so "true" and " False" are
            // accepted. Anything else gives null.
            if (bool.TryParse(valStr, out val))
            {
                return val;
            }
            return null;
        }

        public static bool[] ReadBoolArray(string valStr)
        {
            var sp = valStr.Split(',');
            // Same skipping rule as ReadIntArray: "True,maybe,False" gives {true, false}.
            return sp.Where(o_ => { bool val; return bool.TryParse(o_, out val); }).Select(o_ => bool.Parse(o_)).ToArray();
        }

        /// <summary>
        /// 点情報
        /// </summary>
        /// <param name="valStr">",X=1,Y=1"</param>
        /// <returns></returns>
        public static XVector2? ReadVector2(string valStr)
        {
            var val_dic = ReadVector<double>(valStr, "X", "Y");

            if (val_dic == null)
            {
                return null;
            }

            // Keys missing from the text are already filled with 0 by ReadVector, so "X=4" alone
            // gives (4, 0).
            return new XVector2(val_dic["X"], val_dic["Y"]);
        }

        public static XVector2[] ReadVector2Array(string valStr)
        {
            var vals = ReadVectorArray<double>(valStr, "X", "Y");
            if (vals == null)
            {
                return null;
            }
            return vals.Select(o_ => new XVector2(o_["X"], o_["Y"])).ToArray();


        }
        /// <summary>
        /// 点情報
        /// </summary>
        /// <param name="valStr">",X=1,Y=1"</param>
        /// <returns></returns>
        public static XVector3? ReadVector3(string valStr)
        {
            var val_dic = ReadVector<double>(valStr, "X", "Y", "Z");

            if (val_dic == null)
            {
                return null;
            }

            // Null comes only when none of X, Y or Z appears; a partial text such as "Z=2" gives
            // (0, 0, 2).
            return new XVector3() { X = val_dic["X"], Y = val_dic["Y"], Z = val_dic["Z"] };

        }

        public static XVector3[] ReadVector3Array(string valStr)
        {
            var vals = ReadVectorArray<double>(valStr, "X", "Y", "Z");

            if (vals == null)
            {
                return null;

            }

            return vals.Select(o_ => new XVector3(o_["X"], o_["Y"], o_["Z"])).ToArray();
        }

        /// <summary>
        /// ベクトル
        /// </summary>
        /// <param name="valStr">値文字列</param>
        /// <returns></returns>
        public static XVector4? ReadVector4(string valStr)
        {
            var val_dic = ReadVector<double>(valStr, "X", "Y", "Z", "W");

            if (val_dic == null)
            {
                return null;
            }

            return new XVector4() { X = val_dic["X"], Y = val_dic["Y"], Z = val_dic["Z"], W = val_dic["W"] };
        }

        public static XVector4[] ReadVector4Array(string valStr)
        {

            var vals = ReadVectorArray<double>(valStr, "X", "Y", "Z", "W");

            if (vals == null)
            {
                return null;
            }

            return vals.Select(o_ => new XVector4(o_["X"], o_["Y"], o_["Z"], o_["W"])).ToArray();

        }

        public static XColor? ReadColor(string valStr)
        {
            var val_dic = ReadVector<int>(valStr, "A", "R", "G", "B");

            if (val_dic == null)
            {
                return null;
            }

            // Channel values are parsed as int and narrowed to byte. In an unchecked context only
            // the low 8 bits are kept, so 300 would become 44.
            return new XColor() { A = (byte)val_dic["A"], R = (byte)val_dic["R"], G = (byte)val_dic["G"], B = (byte)val_dic["B"] };
        }

        public static XColor[] ReadColorArray(string valStr)
        {

            var vals = ReadVectorArray<int>(valStr, "A", "R", "G", "B");

            if (vals == null)
            {
                return null;
            }

            // Items without any of A, R, G or B were already dropped by ReadVectorArray, so the
            // result can be shorter than the number of brace groups.
            return vals.Select(o_ => new XColor() { A = (byte)o_["A"], R = (byte)o_["R"], G = (byte)o_["G"], B = (byte)o_["B"] }).ToArray();

        }

        protected static Dictionary<string, T> ReadVector<T>(string valStr, params string[] keys)
        {
            var val_dic = new Dictionary<string, T>();
            // Pieces are split on commas and each piece on '='. Only the whole piece is trimmed,
            // so a key written as "X =1" is stored under "X " and does not match "X".
            var vals = valStr.Split(',');

            foreach (var o_ in vals)
            {
                var vs = o_.Trim().Split('=');

                // Pieces with no '=' or more than one, such as "NULL" or an empty piece, are
                // ignored rather than reported.
                if (vs.Length != 2)
                {
                    continue;
                }

                if (typeof(T) == typeof(double))
                {
                    // Doubles use the invariant culture here, matching the vector writers. A
                    // malformed number after '=' throws instead of being skipped.
                    val_dic[vs[0]] = (T)(object)double.Parse(vs[1], CultureInfo.InvariantCulture);
                }
                else if (typeof(T) == typeof(int))
                {
                    // Used for colors. Keys outside the requested list are still parsed, so a bad
                    // number under any key throws.
                    val_dic[vs[0]] = (T)(object)int.Parse(vs[1]);

                }
            }

            //いずれかのキーを持っているかどうか
            bool is_correct = false;
            // One matching key is enough to accept the text. Text with none of the keys, such as
            // "NULL", makes the method return null.
            foreach (var key in keys)
            {
                if (val_dic.ContainsKey(key))
                {
                    is_correct = true;
                    break;
                }
            }

            //足りないキーにデフォルト値を設定
            if (is_correct)
            {
                // Missing keys get default(T), which is 0 for both double and int, so callers can
                // index every key without checking.
                foreach (var key in keys)
                {
                    if (!val_dic.ContainsKey(key))
                    {
                        val_dic[key] = default(T);
                    }
                }

                return val_dic;
            }
            return null;
        }

        protected static List<Dictionary<string, T>> ReadVectorArray<T>(string valsStr, params string[] keys)
        {
            // Splitting on both braces turns "{X=1, Y=2} {X=3, Y=4}" into "", "X=1, Y=2", " ",
            // "X=3, Y=4" and "".
            var valAry = valsStr.Split('{', '}');
            var ret = new List<Dictionary<string, T>>();

            foreach (var valStr in valAry)
            {
                // Only null and empty strings are skipped here. The single-space piece between
                // groups reaches ReadVector, which finds no key and returns null, so it is dropped
                // below.
                if (string.IsNullOrEmpty(valStr))
                {
                    continue;
                }
                var valDic = ReadVector<T>(valStr, keys);

                if (valDic != null)
                {
                    ret.Add(valDic);
                }
            }

            // Always returns a list, possibly empty, so the null checks in the array readers never
            // fire and bad input yields an empty array.
            return ret;
        }

        #endregion

        public override string ToString()
        {
            // Gives ID, one space, name, two spaces, then the stored value string; a null value
            // string adds nothing.
            return ID + " " + Name + "  " + ValueToString();
        }

#region Serialize
        internal ParameterData(SerializationInfo info, StreamingContext context)
        {
			// Reads the entries written by GetObjectData under the same key constants; a missing
			// entry makes the SerializationInfo getter throw.
			ID = info.GetUInt32(KEY_ID);
			EID = info.GetUInt32(KEY_ELEMENT);
            Name = info.GetString(KEY_NAME);
            // The type is stored by its enum member name, not through ParamTypeConvert as in the
            // XML form. Renaming a ParamTypes member therefore breaks data saved this way.
            ParameterType = (ParamTypes)System.Enum.Parse(typeof(ParamTypes), info.GetString(KEY_PARAM_TYPE));
            // As in the XML constructor, ParameterType is assigned first because the value parser
            // reads it.
            Value = ValueFromString(info.GetString(KEY_VALUE));
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			info.AddValue(KEY_ID, ID);
			info.AddValue(KEY_ELEMENT, EID);
			// Null name and value strings are stored as "", so the reading constructor gets an
			// empty string rather than null.
			info.AddValue(KEY_NAME, Name ?? "");
            info.AddValue(KEY_PARAM_TYPE, ParameterType.ToString());
            // A null value string, for example an empty script or null data, is saved as "". It
            // reads back as "" for Script and as an empty byte array for Data.
            info.AddValue(KEY_VALUE, ValueToString() ?? "");
        }
#endregion
    }
}
