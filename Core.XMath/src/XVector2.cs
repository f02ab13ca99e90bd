/*
 * Implements a 2D double vector with value semantics. It has static helpers for dot product,
 * distances, normalization and component-wise min and max, plus the arithmetic operators. Equality
 * compares exact components, and the hash is built from the same components, so equal vectors
 * always get equal hashes.
 */
using System;
using System.Globalization;

namespace Core.XMath
{
    /// <summary>
    /// 二维向量（双精度）
    /// </summary>
    public struct XVector2 : IEquatable<XVector2>
    {
        public double X;
        public double Y;

        public XVector2(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static XVector2 Zero
        {
            // default(XVector2) is all zeros, and Zero returns a fresh copy on every call.
            get { return new XVector2(); }
        }

        public static double Dot(XVector2 value1, XVector2 value2)
        {
            return value1.X * value2.X + value1.Y * value2.Y;
        }

        public static double DistanceSquared(XVector2 value1, XVector2 value2)
        {
            double dx = value1.X - value2.X;
            double dy = value1.Y - value2.Y;
            return dx * dx + dy * dy;
        }

        public static double Distance(XVector2 value1, XVector2 value2)
        {
            // Distance takes the square root of DistanceSquared. Callers that only compare lengths
            // can use the squared form and skip the root.
            return Math.Sqrt(DistanceSquared(value1, value2));
        }

        /// <summary>
        /// 单位化；零向量保持为零
        /// </summary>
        public static XVector2 Normalize(XVector2 value)
        {
            double length = Math.Sqrt(Dot(value, value));
            // Only an exact zero length leaves the vector unchanged. Any nonzero length, however
            // small, is divided out.
            return length == 0 ? value : value / length;
        }

        public static XVector2 Min(XVector2 value1, XVector2 value2)
        {
            return new XVector2(Math.Min(value1.X, value2.X), Math.Min(value1.Y, value2.Y));
        }

        public static XVector2 Max(XVector2 value1, XVector2 value2)
        {
            return new XVector2(Math.Max(value1.X, value2.X), Math.Max(value1.Y, value2.Y));
        }

        public bool Equals(XVector2 other)
        {
            // Components are compared exactly with no tolerance, so two results that were rounded
            // differently are unequal.
            return X == other.X && Y == other.Y;
        }

        public override bool Equals(object obj)
        {
            return obj is XVector2 && Equals((XVector2)obj);
        }

        public override int GetHashCode()
        {
            // The component hashes are summed, so equal vectors get equal hashes, as Equals
            // requires.
            return X.GetHashCode() + Y.GetHashCode();
        }

        public override string ToString()
        {
            // The text is formatted with the current culture, so the decimal separator follows the
            // machine's settings. The doubled braces print literal braces, e.g. {X:1.5 Y:2}.
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1}}}", X, Y);
        }

        public static bool operator ==(XVector2 value1, XVector2 value2)
        {
            return value1.Equals(value2);
        }

        public static bool operator !=(XVector2 value1, XVector2 value2)
        {
            return !value1.Equals(value2);
        }

        public static XVector2 operator +(XVector2 value1, XVector2 value2)
        {
            return new XVector2(value1.X + value2.X, value1.Y + value2.Y);
        }

        public static XVector2 operator -(XVector2 value1, XVector2 value2)
        {
            return new XVector2(value1.X - value2.X, value1.Y - value2.Y);
        }

        public static XVector2 operator -(XVector2 value)
        {
            return new XVector2(-value.X, -value.Y);
        }

        /// <summary>
        /// Both operand orders are defined, so scale * v and v * scale both compile.
        /// </summary>
        public static XVector2 operator *(XVector2 value, double scale)
        {
            return new XVector2(value.X * scale, value.Y * scale);
        }

        public static XVector2 operator *(double scale, XVector2 value)
        {
            return new XVector2(value.X * scale, value.Y * scale);
        }

        /// <summary>
        /// Division by zero follows double rules and gives infinities or NaN rather than an
        /// exception.
        /// </summary>
        public static XVector2 operator /(XVector2 value, double divider)
        {
            return new XVector2(value.X / divider, value.Y / divider);
        }
    }
}
