/*
 * Checks XInterpolation's Bézier evaluation and its splitters. For the splitters, the first
 * argument is the number of steps per span, and a joint between spans appears only once, so n
 * spans of 2 steps yield 2n + 1 points.
 */
using Core.XMath;
using Core.XMath.Curves;
using Xunit;

namespace DVMPro.Tests.XMath
{
    public class InterpolationTests
    {
        static XVector3 V(double x, double y, double z) { return new XVector3(x, y, z); }

        [Fact]
        public void BezierHalfwayWeighsTheControlPoints()
        {
            // B(0.5) = (p0 + 3 p1 + 3 p2 + p3) / 8.
            XVector2 pt = XInterpolation.Bezier(0.5, new XVector2(0, 0), new XVector2(0, 1), new XVector2(1, 1), new XVector2(1, 0));
            // x = (0 + 0 + 3 + 1) / 8 = 0.5 and y = (0 + 3 + 3 + 0) / 8 = 0.75.
            XAssert.Near(new XVector2(0.5, 0.75), pt);
        }

        [Fact]
        public void SplitQuadraticPassesThroughTheMiddlePoint()
        {
            XVector3[] pts = XInterpolation.SplitQuadratic(2, V(0, 0, 0), V(1, 1, 0), V(2, 0, 0));
            // The middle point comes back unchanged, so the curve runs through it; treated as a
            // Bézier control point it would give (1, 0.5, 0) instead.
            Assert.Equal(new[] { V(0, 0, 0), V(1, 1, 0), V(2, 0, 0) }, pts);
        }

        [Fact]
        public void SplitBezierPathEndsOnTheLastPoint()
        {
            var pts = XInterpolation.SplitBezier(2, new[] { V(0, 0, 0), V(0, 1, 0), V(1, 1, 0), V(1, 0, 0) });
            Assert.Equal(3, pts.Count);
            XAssert.Near(V(0, 0, 0), pts[0]);
            XAssert.Near(V(0.5, 0.75, 0), pts[1]);
            XAssert.Near(V(1, 0, 0), pts[2]);
        }

        [Fact]
        public void SplitCubePathSharesJoints()
        {
            // Catmull-Rom over 0, 1, 2 with the ends repeated: the half steps are 0.4375 and 1.5625.
            var pts = XInterpolation.SplitCube(2, new[] { V(0, 0, 0), V(1, 0, 0), V(2, 0, 0) });
            // Two spans of two steps each, sharing the joint at x = 1.
            Assert.Equal(5, pts.Count);
            double[] xs = { 0, 0.4375, 1, 1.5625, 2 };
            for (int i = 0; i < xs.Length; i++)
                XAssert.Near(V(xs[i], 0, 0), pts[i]);
        }
    }
}
