/*
 * Holds a 2D segment between two endpoints and tests two segments for a proper crossing.
 * CheckCross first rejects pairs whose bounding boxes do not overlap. It then solves both
 * segments' parametric equations with 2D cross products. A crossing counts only when it lies
 * strictly inside both segments, at least PRECISION away from every endpoint. Equality compares
 * the endpoints exactly and in order, so a reversed segment is not equal.
 */
using System;

namespace Core.XMath.Curves {
    /// <summary>
    /// 线段
    /// </summary>
    public struct XSegment2 : IEquatable<XSegment2> {
        public XVector2 Start;
        public XVector2 End;

        public XSegment2(XVector2 start, XVector2 end)
        {
            Start = start;
            End = end;
        }


        /// <summary>
        /// 线线相交检测
        /// </summary>
        public static bool CheckCross(XSegment2 seg0, XSegment2 seg1, out XVector2 o_crossv) {
            XVector2 p0 = seg0.Start;
            XVector2 p1 = seg0.End;
            XVector2 p2 = seg1.Start;
            XVector2 p3 = seg1.End;
            // The out point stays Zero on every false return.
            o_crossv = XVector2.Zero;
            if (System.Math.Min(p0.X, p1.X) > System.Math.Max(p2.X, p3.X)) return false;
            if (System.Math.Min(p0.Y, p1.Y) > System.Math.Max(p2.Y, p3.Y)) return false;
            if (System.Math.Max(p0.X, p1.X) < System.Math.Min(p2.X, p3.X)) return false;
            if (System.Math.Max(p0.Y, p1.Y) < System.Math.Min(p2.Y, p3.Y)) return false;
            // With r = p1-p0, s = p3-p2 and w = p0-p2, LCross is s×w, RCross is r×s, and ABRatio
            // is r×w. Then u = LCross/RCross is the parameter on seg0 and v = ABRatio/RCross is
            // the parameter on seg1. For example, (0,0)-(2,2) against (0,2)-(2,0) gives -4/-8, so
            // u = v = 0.5 and the point is (1,1).
            var LCross = (p3.X - p2.X) * (p0.Y - p2.Y) - (p3.Y - p2.Y) * (p0.X - p2.X);
            var RCross = (p3.Y - p2.Y) * (p1.X - p0.X) - (p3.X - p2.X) * (p1.Y - p0.Y);
            // Parallel or collinear segments make r×s near zero and are reported as not crossing,
            // even when they overlap.
            if (System.Math.Abs(RCross) < XMathHelper.PRECISION) return false;
            var ABRatio = (p1.X - p0.X) * (p0.Y - p2.Y) - (p1.Y - p0.Y) * (p0.X - p2.X);
            var u = LCross / RCross;
            var v = ABRatio / RCross;
            // Touching at or within PRECISION of an endpoint is rejected, so T-junctions and
            // shared corners return false.
            if (u <= XMathHelper.PRECISION || u >= 1 - XMathHelper.PRECISION) return false;
            if (v <= XMathHelper.PRECISION || v >= 1 - XMathHelper.PRECISION) return false;
            XVector2 dir = p1 - p0;
            o_crossv = p0 + dir * u;
            return true;
        }

        public bool Equals(XSegment2 other) {
            return (Start == other.Start && End == other.End);
        }

        public override bool Equals(Object obj) {
            bool lEqual = false;
            if (obj is XSegment2) {
                lEqual = Equals((XSegment2)obj);
            }
            return lEqual;
        }

        public override int GetHashCode() {
            return (Start.GetHashCode() + End.GetHashCode());
        }

        public static bool operator ==(XSegment2 value1, XSegment2 value2) {
            return (value1.Start == value2.Start && value1.End == value2.End);
        }

        public static bool operator !=(XSegment2 value1, XSegment2 value2) {
            return (value1.Start != value2.Start || value1.End != value2.End);
        }
    }
}
