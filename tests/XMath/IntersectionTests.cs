/*
 * Checks the Core.XMath intersection and distance helpers against small cases worked by hand. The
 * cases cover 3D lines given as a point plus a direction, point-to-line and line-to-line
 * distances, crossings of 2D and 3D segments, and rays against a plane, a sphere and a box. The
 * distance helpers return squared distances, so a gap of 3 is expected as 9. Results are compared
 * to nine decimal places or with XAssert.Near.
 */
using Core.XMath;
using Core.XMath.Curves;
using Xunit;

namespace DVMPro.Tests.XMath
{
    public class IntersectionTests
    {
        /// <summary>
        /// Shorthand for building vectors in the cases below.
        /// </summary>
        static XVector3 V(double x, double y, double z) { return new XVector3(x, y, z); }

        [Fact]
        public void CrossingLinesMeetAndSkewLinesDoNot()
        {
            // (0,0,0) + s(2,0,0) meets (1,-1,0) + t(0,1,0) at (1,0,0): s = 0.5, t = 1.
            XVector3 crossV;
            double s, t, dist;
            // The dist output is the squared gap between the closest points; the call returns true
            // only when that gap is zero.
            Assert.True(XLine3.CrossLineLine(new XLine3(V(0, 0, 0), V(2, 0, 0)), new XLine3(V(1, -1, 0), V(0, 1, 0)), out crossV, out s, out t, out dist));
            XAssert.Near(V(1, 0, 0), crossV);
            Assert.Equal(0.5, s, 9);
            Assert.Equal(1, t, 9);
            Assert.Equal(0, dist, 9);

            // Lifting the second line to z = 3 leaves a gap of 3 (squared 9) at the same s, t.
            Assert.False(XLine3.CrossLineLine(new XLine3(V(0, 0, 0), V(2, 0, 0)), new XLine3(V(1, -1, 3), V(0, 1, 0)), out crossV, out s, out t, out dist));
            Assert.Equal(9, dist, 9);
            // Even for skew lines, crossV is the closest point on the first line, at s = 0.5.
            XAssert.Near(V(1, 0, 0), crossV);
        }

        [Fact]
        public void PointAndParallelLineDistances()
        {
            // Point 3 off a line along x with a direction of length 2.
            Assert.Equal(9, XLine3.SquardPointLineDistance(new XLine3(V(0, 3, 0), V(2, 0, 0)), V(0, 0, 0)), 9);
            XVector3 p = V(1, 2, 0), lp0 = V(0, 0, 0), lp1 = V(3, 0, 0);
            // This overload takes two points on the line, not a direction; (1,2,0) lies 2 from the
            // x axis, so the result is 4.
            Assert.Equal(4, XLine3.SquardDistance(ref p, ref lp0, ref lp1), 9);

            // Parallel lines 2 apart: (5,2,0) projects onto line0 at s = 5.
            XVector3 p0 = V(0, 0, 0), d0 = V(1, 0, 0), p1 = V(5, 2, 0), d1 = V(2, 0, 0);
            double s, t;
            // Parallel lines take t = 0, and s is the projection of p1 onto line0: 5 / |d0|^2 = 5
            // / 1 = 5.
            Assert.Equal(4, XLine3.SquardDistance(ref p0, ref d0, ref p1, ref d1, out s, out t), 9);
            Assert.Equal(5, s, 9);
            Assert.Equal(0, t);

            // Parallel directions of different lengths: (0,1,0) lies sqrt(5/7) off the line along (1,2,3).
            Assert.Equal(5.0 / 7, XLine3.SquardDistance(new XLine3(V(0, 0, 0), V(1, 2, 3)), new XLine3(V(0, 1, 0), V(0.1, 0.2, 0.3)), out s, out t), 9);
            Assert.Equal(1.0 / 7, s, 9);
            p0 = V(0, 0, 0); d0 = V(1, 2, 3); p1 = V(0, 1, 0); d1 = V(0.1, 0.2, 0.3);
            // The ref overload gives the same result as the XLine3 overload.
            Assert.Equal(5.0 / 7, XLine3.SquardDistance(ref p0, ref d0, ref p1, ref d1, out s, out t), 9);
        }

        [Fact]
        public void Segment2CrossesOnlyInsideBothSegments()
        {
            XVector2 cross;
            // u = v = 0.25 on (0,0)-(4,0) and (1,-1)-(1,3).
            Assert.True(XSegment2.CheckCross(new XSegment2(new XVector2(0, 0), new XVector2(4, 0)),
                new XSegment2(new XVector2(1, -1), new XVector2(1, 3)), out cross));
            XAssert.Near(new XVector2(1, 0), cross);
            // Meeting at an end point does not count, nor do parallel segments.
            Assert.False(XSegment2.CheckCross(new XSegment2(new XVector2(0, 0), new XVector2(2, 0)),
                new XSegment2(new XVector2(2, 0), new XVector2(2, 2)), out cross));
            Assert.False(XSegment2.CheckCross(new XSegment2(new XVector2(0, 0), new XVector2(2, 0)),
                new XSegment2(new XVector2(0, 0.5), new XVector2(2, 0.5)), out cross));
            // A failed check leaves cross at zero.
            Assert.Equal(XVector2.Zero, cross);
        }

        [Fact]
        public void Segment3CrossGivesPointOrOverlap()
        {
            XVector3[] r = XGeometry3Helper.Cross(new XSegment3(V(0, 0, 0), V(2, 0, 0)), new XSegment3(V(1, -1, 0), V(1, 1, 0)));
            // Non-collinear segments that meet give a single point.
            Assert.Single(r);
            XAssert.Near(V(1, 0, 0), r[0]);

            // Collinear segments give their common part.
            r = XGeometry3Helper.Cross(new XSegment3(V(0, 0, 0), V(2, 0, 0)), new XSegment3(V(1, 0, 0), V(3, 0, 0)));
            // The overlap is returned as its two end points, in order along the first segment.
            Assert.Equal(new[] { V(1, 0, 0), V(2, 0, 0) }, r);

            // The lines cross at (3,0,0), outside the first segment; parallel lines 1 apart.
            Assert.Null(XGeometry3Helper.Cross(new XSegment3(V(0, 0, 0), V(2, 0, 0)), new XSegment3(V(3, -1, 0), V(3, 1, 0))));
            Assert.Null(XGeometry3Helper.Cross(new XSegment3(V(0, 0, 0), V(2, 0, 0)), new XSegment3(V(0, 1, 0), V(2, 1, 0))));
        }

        [Fact]
        public void RayHitsPlaneSphereAndBox()
        {
            XRay ray = new XRay(XVector3.Zero, XVector3.UnitZ);
            XPlane plane = XPlane.FromPointNormal(V(0, 0, 5), XVector3.UnitZ);
            // With a unit direction, the returned value is the distance along the ray to the plane
            // z = 5. A ray starting past the plane and moving away, or one running parallel to it,
            // gives null.
            Assert.Equal(5, ray.Intersects(plane).Value, 9);
            Assert.Null(new XRay(V(0, 0, 6), XVector3.UnitZ).Intersects(plane));
            Assert.Null(new XRay(XVector3.Zero, V(1, 0, 0)).Intersects(plane));

            // The ray enters the sphere at z = 4; a ray starting at the centre gives 0; a sphere
            // centred 3 off the ray is missed.
            Assert.Equal(4, ray.Intersects(new XBoundingSphere { Center = V(0, 0, 5), Radius = 1 }).Value, 9);
            Assert.Equal(0, new XRay(V(0, 0, 5), XVector3.UnitZ).Intersects(new XBoundingSphere { Center = V(0, 0, 5), Radius = 1 }).Value);
            Assert.Null(ray.Intersects(new XBoundingSphere { Center = V(3, 0, 5), Radius = 1 }));

            XBoundingBox box = new XBoundingBox { Min = V(-1, -1, 4), Max = V(1, 1, 6) };
            // The ray enters the box through its z = 4 face; a ray at x = 2 lies outside the box's
            // x range of -1 to 1.
            Assert.Equal(4, ray.Intersects(box).Value, 9);
            Assert.Null(new XRay(V(2, 0, 0), XVector3.UnitZ).Intersects(box));
        }

        [Fact]
        public void RayTimesMatrixMovesOnlyThePosition()
        {
            // Translation moves the position from (1,0,0) to (1,5,0) and leaves the direction
            // unchanged.
            XRay ray = new XRay(V(1, 0, 0), V(1, 0, 0)) * XMatrix.CreateTranslation(V(0, 5, 0));
            XAssert.Near(V(1, 5, 0), ray.Position);
            XAssert.Near(V(1, 0, 0), ray.Direction);
        }
    }
}
