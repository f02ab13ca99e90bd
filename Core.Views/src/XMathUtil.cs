/*
 * Extension and static helpers between WPF Point and XVector2: conversions, distances, min and max
 * through XVector2, centred rectangle growth, and the squared distance from a point to a segment
 * together with the closest point on it.
 */
using Core.XMath;
using System.Windows;

namespace Core.Views
{
    public static class XMathUtil
    {
        public static XVector2 ToVec2(this System.Windows.Point point)
        {
            return new XVector2(point.X, point.Y);
        }

        public static double Distance(System.Windows.Point p0, System.Windows.Point p1)
        {
            return XVector2.Distance(ToVec2(p0), ToVec2(p1));
        }

        public static double DistanceSquared(System.Windows.Point p0, System.Windows.Point p1)
        {
            return XVector2.DistanceSquared(ToVec2(p0), ToVec2(p1));
        }


        public static System.Windows.Point ToPoint(this XVector2 vect)
        {
            return new System.Windows.Point(vect.X, vect.Y);
        }

        public static System.Windows.Point Min(System.Windows.Point p0, System.Windows.Point p1)
        {
            return ToPoint(XVector2.Min(ToVec2(p0), ToVec2(p1)));
        }

        public static System.Windows.Point Max(System.Windows.Point p0, System.Windows.Point p1)
        {
            return ToPoint(XVector2.Max(ToVec2(p0), ToVec2(p1)));
        }

        /// <summary>
        /// Grows the rectangle by the full size while keeping its centre, half on each side;
        /// DocumentPresenter uses it for the drag auto-scroll region.
        /// </summary>
        public static Rect Expand(this Rect rect, Size size)
        {
            return new Rect()
            {
                X = rect.X - size.Width / 2,
                Y = rect.Y - size.Height / 2,
                Width = rect.Width + size.Width,
                Height = rect.Height + size.Height
            };
        }

        /// <summary>
        /// Projects pt onto the segment direction. A projection at or before start yields start,
        /// one at or past the segment length yields end, and otherwise the result is the foot of
        /// the perpendicular, with the distance found by Pythagoras. Example: start (0,0), end
        /// (10,0), pt (4,3): proj 4, 16 &lt; 100, onSeg (4,0), result 25 - 16 = 9.
        /// </summary>
        static double DistanceSquaredSegmentPoint(ref XVector2 start, ref XVector2 end, ref XVector2 pt, out XVector2 onSeg)
        {
            double seg_dist_sqr = XVector2.DistanceSquared(start, end);
            var dir = XVector2.Normalize(end - start);
            var proj = XVector2.Dot(dir, pt - start);
            // Compared against the squared segment length, so no square root is needed.
            var proj_sqr = proj * proj;
            onSeg = start;
            if (proj <= 0)
                return XVector2.DistanceSquared(start, pt);
            else if (proj_sqr >= seg_dist_sqr)
            {
                onSeg = end;
                return XVector2.DistanceSquared(end, pt);
            }
            else
            {
                onSeg = dir * proj + start;
                return XVector2.DistanceSquared(start, pt) - proj_sqr;
            }
        }

        /// <summary>
        /// Computes DistanceSquaredSegmentPoint method.
        /// </summary>
        public static double DistanceSquaredSegmentPoint(Point start, Point ent, Point pt, out Point onSeg)
        {
            // Copied into locals because the private overload takes its arguments by ref.
            var start1 = ToVec2(start);
            var end1 = ToVec2(ent);
            var pt1 = ToVec2(pt);
            XVector2 onSeg1;
            var dist = DistanceSquaredSegmentPoint(ref start1, ref end1, ref pt1, out onSeg1);
            onSeg = new Point(onSeg1.X, onSeg1.Y);
            return dist;
        }

    }
}
