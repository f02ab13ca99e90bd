/*
 * Extension methods that read an XML attribute as string, int, double or bool, returning a
 * fallback instead of throwing.
 */
using System;
using System.Globalization;
using System.Xml.Linq;

namespace Elravex.DVM.Datas
{
    static class XUtils
    {
        /// <summary>
        /// Falls back to default(T): 0, false or null.
        /// </summary>
        public static T GetAttr<T>(this XElement element, string name)
        {
            return element.GetAttr<T>(name, default(T));
        }

        /// <summary>
        /// Returns defvalue when the attribute is missing, when T is not one of the handled types,
        /// or when parsing throws; for example, "abc" read as int with default 5 gives 5.
        /// </summary>
        public static T GetAttr<T>(this XElement element, string name, T defvalue)
        {
            T result = defvalue;
            if (element.Attribute(name) == null) return result;
            var type = typeof(T);
            string str = element.Attribute(name).Value;
            try
            {
                // Strings are returned as they are, empty ones included.
                if (type == typeof(string)) return (T)(object)str;
                // Doubles are parsed with the invariant culture, so the decimal separator is
                // always a point; other types use the current culture.
                if (type == typeof(int) || type == typeof(int?)) return (T)(object)int.Parse(str);
                if (type == typeof(double) || type == typeof(double?)) return (T)(object)double.Parse(str, CultureInfo.InvariantCulture);
                if (type == typeof(bool) || type == typeof(bool?)) return (T)(object)bool.Parse(str);
            }
            catch { }
            return result;
        }
    }
}
