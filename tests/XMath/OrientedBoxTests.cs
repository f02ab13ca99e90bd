/*
 * Checks XOrientedBox3, a centre with three axes and a half-length along each, against hand-worked
 * geometry: overlap, the matrix mapping the unit cube onto the box, moving a matrix's scale into
 * the extents, and outward face planes.
 */
using System;
using Core.XMath;
using Xunit;

namespace DVMPro.Tests.XMath
{
    public class OrientedBoxTests
    {
        /// <summary>
        /// Extents are half-lengths in axis order; the first two axes are X and Y turned by angleZ
        /// about Z.
        /// </summary>
        static XOrientedBox3 Box(XVector3 center, double angleZ, params double[] extents)
        {
            double c = Math.Cos(angleZ), s = Math.Sin(angleZ);
            return new XOrientedBox3
            {
                Center = center,
                Axes = new[] { new XVector3(c, s, 0), new XVector3(-s, c, 0), XVector3.UnitZ },
                Extents = extents,
            };
        }

        [Fact]
        public void TurnedBoxReachesWhereAnUnturnedOneDoesNot()
        {
            XOrientedBox3 a = XOrientedBox3.Identity;
            // Unit cubes 1.1 apart leave a gap of 0.1; turned by 45 degrees the corner reaches
            // 1.1 - 0.707 = 0.393 < 0.5. At 1.6 it falls short again (0.893).
            XOrientedBox3 b = Box(new XVector3(1.1, 0, 0), 0, 0.5, 0.5, 0.5);
            // ref arguments need variables, so b is one local that each case overwrites.
            Assert.False(XOrientedBox3.CheckIntersect(ref a, ref b));
            b = Box(new XVector3(1.1, 0, 0), Math.PI / 4, 0.5, 0.5, 0.5);
            Assert.True(XOrientedBox3.CheckIntersect(ref a, ref b));
            b = Box(new XVector3(1.6, 0, 0), Math.PI / 4, 0.5, 0.5, 0.5);
            Assert.False(XOrientedBox3.CheckIntersect(ref a, ref b));
        }

        [Fact]
        public void MatrixPutsTheUnitCubeOnTheBox()
        {
            // Axes turned 90 degrees about Z: RKT = (1,2,3) + 1*(0,1,0) + 2*(-1,0,0) + 3*(0,0,1).
            XOrientedBox3 box = Box(new XVector3(1, 2, 3), Math.PI / 2, 1, 2, 3);
            // Math.Cos(Math.PI / 2) is not exactly zero, hence the comparison to six places.
            XAssert.Near(new XVector3(-1, 3, 6), box.RKT);
            // Half-unit corners land on the box corners, so the matrix scales by twice the
            // extents, turns by the axes and moves to the centre.
            XAssert.Near(box.RKT, XVector3.Transform(new XVector3(0.5, 0.5, 0.5), box.GetMatrix()));
            XAssert.Near(box.LFB, XVector3.Transform(new XVector3(-0.5, -0.5, -0.5), box.GetMatrix()));
        }

        [Fact]
        public void TransformMovesScaleIntoTheExtents()
        {
            XOrientedBox3 box = XOrientedBox3.Transform(XOrientedBox3.Identity,
                XMatrix.CreateScale(2, 4, 6) * XMatrix.CreateTranslation(new XVector3(3, 0, 0)));
            XAssert.Near(new XVector3(3, 0, 0), box.Center);
            // Scale acts before translation in this product, so the centre only moves by 3; the
            // scale lands in the extents (0.5 × 4 = 2 along Y) while the axes stay unit length.
            Assert.Equal(new[] { 1.0, 2.0, 3.0 }, box.Extents);
            XAssert.Near(new XVector3(0, 1, 0), box.Axes[1]);
        }

        [Fact]
        public void FacePlanesContainTheInside()
        {
            XOrientedBox3 box = Box(new XVector3(1, 2, 3), Math.PI / 2, 1, 2, 3);
            XPlane[] planes = { box.FrontPlane, box.BackPlane, box.LeftPlane, box.RightPlane, box.TopPlane, box.BottomPlane };
            // Every face normal points outward: the centre lies on the inner side of all six,
            // a point 1 beyond the top (z = 7) lies outside the top face only.
            foreach (XPlane p in planes)
                Assert.True(XVector3.Dot(p.Normal, box.Center) + p.D < 0);
            XVector3 above = new XVector3(1, 2, 7);
            // The top face is z = 6 with normal +Z, so 7 - 6 = 1; the bottom face is z = 0 with
            // normal -Z, giving -7.
            Assert.Equal(1, XVector3.Dot(box.TopPlane.Normal, above) + box.TopPlane.D, 9);
            Assert.Equal(-7, XVector3.Dot(box.BottomPlane.Normal, above) + box.BottomPlane.D, 9);
        }
    }
}
