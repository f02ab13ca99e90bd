/*
 * Implements a 3D double vector that the geometry types use for positions and directions. It
 * provides length, normalization, dot and cross products and distances, and it transforms points
 * or directions by an XMatrix in row-vector form. Transform adds the fourth matrix row as
 * translation, and TransformNormal ignores that row. The arithmetic operators return new values,
 * and the instance Normalize() replaces the vector in place by calling the static Normalize.
 */
using System;
using System.Globalization;

namespace Core.XMath
{
    /// <summary>
    /// 三维向量（双精度）。矩阵变换按行向量计算：v' = v * M
    /// </summary>
    public struct XVector3 : IEquatable<XVector3>
    {
        public double X;
        public double Y;
        public double Z;

        public XVector3(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Lifts a 2D point into 3D by adding the given Z.
        /// </summary>
        public XVector3(XVector2 value, double z)
        {
            X = value.X;
            Y = value.Y;
            Z = z;
        }

        public static XVector3 Zero
        {
            get { return new XVector3(); }
        }

        public static XVector3 UnitZ
        {
            get { return new XVector3(0, 0, 1); }
        }

        public double Length()
        {
            return Math.Sqrt(X * X + Y * Y + Z * Z);
        }

        /// <summary>
        /// 长度的平方
        /// </summary>
        public double LengthSquared()
        {
            // This is cheaper than Length() because it skips the square root. DistanceSquared uses
            // it.
            return X * X + Y * Y + Z * Z;
        }

        /// <summary>
        /// 单位化；零向量保持为零（调用者以此判断重合点）
        /// </summary>
        public void Normalize()
        {
            // Assigning to this replaces all three fields of the struct at once.
            this = Normalize(this);
        }

        public static XVector3 Normalize(XVector3 value)
        {
            double length = value.Length();
            // Only an exact zero length is left as is, and a zero result is what can signal
            // coincident points.
            return length == 0 ? value : value / length;
        }

        public static double Dot(XVector3 value1, XVector3 value2)
        {
            return value1.X * value2.X + value1.Y * value2.Y + value1.Z * value2.Z;
        }

        public static XVector3 Cross(XVector3 value1, XVector3 value2)
        {
            // The cross product is right-handed: Cross((1,0,0), (0,1,0)) gives (0,0,1), and
            // swapping the arguments negates the result.
            return new XVector3(
                value1.Y * value2.Z - value1.Z * value2.Y,
                value1.Z * value2.X - value1.X * value2.Z,
                value1.X * value2.Y - value1.Y * value2.X);
        }

        public static double DistanceSquared(XVector3 value1, XVector3 value2)
        {
            return (value1 - value2).LengthSquared();
        }

        public static double Distance(XVector3 value1, XVector3 value2)
        {
            return (value1 - value2).Length();
        }

        /// <summary>
        /// 点变换（含平移，不做透视除法）
        /// </summary>
        public static XVector3 Transform(XVector3 position, XMatrix matrix)
        {
            // The fourth column of the matrix is never read, so the W that a projection produces
            // is dropped. XViewport computes that W and divides by it itself.
            return new XVector3(
                position.X * matrix.M11 + position.Y * matrix.M21 + position.Z * matrix.M31 + matrix.M41,
                position.X * matrix.M12 + position.Y * matrix.M22 + position.Z * matrix.M32 + matrix.M42,
                position.X * matrix.M13 + position.Y * matrix.M23 + position.Z * matrix.M33 + matrix.M43);
        }

        /// <summary>
        /// 方向变换（不含平移）
        /// </summary>
        public static XVector3 TransformNormal(XVector3 normal, XMatrix matrix)
        {
            // Only the upper 3x3 block is applied, so a translation row has no effect on
            // directions.
            return new XVector3(
                normal.X * matrix.M11 + normal.Y * matrix.M21 + normal.Z * matrix.M31,
                normal.X * matrix.M12 + normal.Y * matrix.M22 + normal.Z * matrix.M32,
                normal.X * matrix.M13 + normal.Y * matrix.M23 + normal.Z * matrix.M33);
        }

        public bool Equals(XVector3 other)
        {
            // Components are compared exactly with no tolerance, the same rule XVector2 uses.
            return X == other.X && Y == other.Y && Z == other.Z;
        }

        public override bool Equals(object obj)
        {
            return obj is XVector3 && Equals((XVector3)obj);
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() + Y.GetHashCode() + Z.GetHashCode();
        }

        public override string ToString()
        {
            // The text is formatted with the current culture, so the decimal separator can differ
            // between machines.
            return string.Format(CultureInfo.CurrentCulture, "{{X:{0} Y:{1} Z:{2}}}", X, Y, Z);
        }

        public static bool operator ==(XVector3 value1, XVector3 value2)
        {
            return value1.Equals(value2);
        }

        public static bool operator !=(XVector3 value1, XVector3 value2)
        {
            return !value1.Equals(value2);
        }

        public static XVector3 operator +(XVector3 value1, XVector3 value2)
        {
            return new XVector3(value1.X + value2.X, value1.Y + value2.Y, value1.Z + value2.Z);
        }

        public static XVector3 operator -(XVector3 value1, XVector3 value2)
        {
            return new XVector3(value1.X - value2.X, value1.Y - value2.Y, value1.Z - value2.Z);
        }

        public static XVector3 operator -(XVector3 value)
        {
            // XMatrix.Forward uses unary minus to flip Backward.
            return new XVector3(-value.X, -value.Y, -value.Z);
        }

        public static XVector3 operator *(XVector3 value, double scale)
        {
            return new XVector3(value.X * scale, value.Y * scale, value.Z * scale);
        }

        public static XVector3 operator *(double scale, XVector3 value)
        {
            return new XVector3(value.X * scale, value.Y * scale, value.Z * scale);
        }

        /// <summary>
        /// Dividing by zero gives infinities or NaN under double rules.
        /// </summary>
        public static XVector3 operator /(XVector3 value, double divider)
        {
            return new XVector3(value.X / divider, value.Y / divider, value.Z / divider);
        }
    }
}
