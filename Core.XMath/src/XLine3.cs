/*
 * An infinite 3D line given as point plus direction, with squared-distance and closest-point
 * routines. The line-line routine minimises |w0 + s·d0 − t·d1|². Here w0 = p0 − p1, and s and t
 * are the parameters of the closest points on line0 and line1. The point-line routines use the
 * cross-product area formula. CrossLineLine builds on the line-line distance, treating lines as
 * meeting when that distance is within PRECISION.
 */
using System;

namespace Core.XMath {
    public struct XLine3 : IEquatable<XLine3> {
        #region Predefined Values
        /// <summary>
        /// Both Position and Direction are zero vectors.
        /// </summary>
        private static XLine3 _zero = new XLine3(XVector3.Zero, XVector3.Zero);

        public static XLine3 Zero {
            get {
                return _zero;
            }
        }
        #endregion
        public XVector3 Position;
        public XVector3 Direction;

        #region Constructors
        public XLine3(XVector3 position, XVector3 direction) {
            Position = position;
            Direction = direction;
        }

        public XLine3(XRay ray) {
            Position = ray.Position;
            Direction = ray.Direction;
        }
        #endregion
        #region Statics
        /// <param name="s">线0对应交点与线0位置的比例</param>
        /// <param name="t">线1对应交点与线0位置的比例</param>
        /// <returns>
        /// 两直线交点的坐标为 line0.Position + s * line0.Direction;
        /// </returns>
        public static double SquardDistance(XLine3 line0, XLine3 line1, out double s, out double t) {
            // With a = d0·d0, b = −d0·d1, c = d1·d1, d = d0·w0, e = w0·w0 and f = −d1·w0, the
            // squared distance is a s² + 2b s t + c t² + 2d s + 2f t + e. Setting both partial
            // derivatives to zero gives s and t below.
            XVector3 p0 = line0.Position;
            XVector3 d0 = line0.Direction;
            XVector3 p1 = line1.Position;
            XVector3 d1 = line1.Direction;
            XVector3 w0 = p0 - p1;
            double a = XVector3.Dot(d0, d0);
            double b = -XVector3.Dot(d0, d1);
            double c = XVector3.Dot(d1, d1);
            double d = XVector3.Dot(d0, w0);
            double e = XVector3.Dot(w0, w0);
            // D equals |d0×d1|². Comparing it against PRECISION·a·c tests the squared sine of the
            // angle between the lines, so the test does not depend on the direction lengths.
            double D = a * c - b * b;
            // 判断是否为平行直线
            if (D > XMathHelper.PRECISION * a * c) {
                double f = -XVector3.Dot(d1, w0);
                double l = 1 / D;
                s = (b * f - c * d) * l;
                t = (b * d - a * f) * l;
                // Expands back to the quadratic at (s,t). For example, the x axis through the
                // origin and a y-direction line through (0,0,1) give s = t = 0 and a result of 1.
                return s * (a * s + b * t + 2 * d) + t * (b * s + c * t + 2 * f) + e;
            } else //平行
              {
                // For parallel lines, t is fixed at 0 and p1 is projected onto line0. The result
                // is e − d²/a, which needs a nonzero line0 direction.
                s = -d / a;
                t = 0;
                return (d * s + e);
            }
        }

        /// <param name="p0">线0的起点坐标</param>
        /// <param name="d0">线0的方向</param>
        /// <param name="p1">线1的起点坐标</param>
        /// <param name="d1">线1的方向</param>
        /// <param name="s">线0对应交点与线0位置的比例</param>
        /// <param name="t">线1对应交点与线0位置的比例</param>
        /// <returns>
        /// 两直线最短距离的平方
        /// 两直线交点的坐标为 line0.Position + s * line0.Direction;
        /// </returns>
        public static double SquardDistance(ref XVector3 p0, ref XVector3 d0, ref XVector3 p1, ref XVector3 d1, out double s, out double t) {
            // Same solution as the XLine3 overload. The non-parallel branch measures the distance
            // between the two closest points directly instead of expanding the quadratic. The ref
            // arguments are only read.
            XVector3 w0 = p0 - p1;
            double a = XVector3.Dot(d0, d0);
            double b = -XVector3.Dot(d0, d1);
            double c = XVector3.Dot(d1, d1);
            double d = XVector3.Dot(d0, w0);
            double e = XVector3.Dot(w0, w0);
            double D = a * c - b * b;
            // 判断是否为平行直线
            if (D > XMathHelper.PRECISION * a * c) {
                double f = -XVector3.Dot(d1, w0);
                double l = 1 / D;
                s = (b * f - c * d) * l;
                t = (b * d - a * f) * l;
                return XVector3.DistanceSquared(p0 + s * d0, p1 + t * d1);
            } else //平行
              {
                s = -d / a;
                t = 0;
                return (d * s + e);
            }
        }
        /// <summary>
        /// |d × (pos − p)|² / |d|². For direction (2,0,0) through the origin and p = (0,3,0), this
        /// gives 36/4 = 9, which is 3². A zero direction divides by zero.
        /// </summary>
        public static double SquardPointLineDistance(XLine3 line, XVector3 p) {
            double up = XVector3.Cross(line.Direction, line.Position - p).LengthSquared();
            double down = XVector3.Dot(line.Direction, line.Direction);
            return up / down;
        }
        /// <summary>
        /// 计算点到线的距离
        /// </summary>
        /// <param name="p">点</param>
        /// <param name="lp0">线的第一个坐标</param>
        /// <param name="lp1">线的第二个坐标</param>
        /// <returns>点到线的最短距离的平方</returns>
        public static double SquardDistance(ref XVector3 p, ref XVector3 lp0, ref XVector3 lp1) {
            // The line runs through lp0 and lp1, which must differ, or the denominator is zero.
            double up = XVector3.Cross(lp1 - lp0, lp0 - p).LengthSquared();
            double down = XVector3.DistanceSquared(lp1, lp0);
            return up / down;
        }
        /// <summary>
        /// 计算线线是否相交 - 空间直线的交点求解方法让两条直线之间的距离是公垂线长度,
        /// 首先求取面的法向量n，垂直于这两条线，即和两直线的方向向量垂直，且模等于1。该法向量为叉乘得到；
        /// 由于要计算交点，不妨构建一个平面。可以在线0上选两个点；在线1上选一个点；这样,便构建了一个平面。
        /// 最后一步,求交点。通过线0的参数方程与面的法向量组合，可以算出最近点的坐标
        /// </summary>
        public static bool CrossLineLine(XLine3 line0, XLine3 line1, out XVector3 crossV, out double s, out double t, out double sqardDist) {
            // crossV is the closest point on line0 and is filled in even when the lines miss. The
            // return value says only whether the squared gap is within PRECISION.
            crossV = XVector3.Zero;
            sqardDist = SquardDistance(line0, line1, out s, out t);
            crossV = line0.Position + s * line0.Direction;
            if (sqardDist > XMathHelper.PRECISION)
                return false;
            return true;
        }




        public bool Equals(XLine3 other) {
            return Position == other.Position && Direction == other.Direction;
        }
        #endregion
        #region Methods
        public override bool Equals(object obj) {
            bool apEqual = false;
            if (obj is XLine3) {
                apEqual = Equals((XLine3)obj);
            }
            return apEqual;
        }
        public override int GetHashCode() {
            return Position.GetHashCode() + Direction.GetHashCode();
        }
        #endregion
        #region Operators
        public static bool operator ==(XLine3 value1, XLine3 value2) {
            return value1.Position == value2.Position && value1.Direction == value2.Direction;
        }
        public static bool operator !=(XLine3 value1, XLine3 value2) {
            return value1.Position != value2.Position || value1.Direction != value2.Direction;
        }
        #endregion
    }
}
