/*
 * Checks arcs, offsets, polylines, axis-angle conversion and mesh helpers against results worked
 * out by hand. V builds the points, XAssert.Near compares vectors, and Assert.Equal with a
 * precision compares doubles.
 */
using System;
using System.Collections.Generic;
using Core.XMath;
using Core.XMath.Meshes;
using Xunit;

namespace DVMPro.Tests.XMath
{
    public class GeometryTests
    {
        static XVector3 V(double x, double y, double z) { return new XVector3(x, y, z); }

        [Fact]
        public void ArcCentreAndOffsetArc()
        {
            // Chord (-1,0)-(1,0), height 0.5: centre 0.75 from the midpoint, radius 1.25.
            XVector3 centre = XGeometry3Helper.GetArcCenter(V(-1, 0, 0), V(1, 0, 0), XVector3.UnitZ, 0.5);
            // The radius is (1² + 0.5²) / (2 · 0.5) = 1.25, and the centre sits at the radius
            // minus the height, 0.75, from the midpoint on +y.
            XAssert.Near(V(0, 0.75, 0), centre);

            // Offset 1 away from the centre: ends move along (-0.8,-0.6) and (0.8,-0.6), radius
            // 2.25, so the height grows to 0.5 * 2.25 / 1.25 = 0.9.
            XVector3 s, e;
            double bulge;
            XGeometry3Helper.GetOffsetArc(V(-1, 0, 0), V(1, 0, 0), XVector3.UnitZ, 0.5, 1, out s, out e, out bulge);
            // The start end minus the centre is (-1, -0.75), of length 1.25, giving the unit
            // direction (-0.8, -0.6); moving 1 along it gives (-1.8, -0.6).
            XAssert.Near(V(-1.8, -0.6, 0), s);
            XAssert.Near(V(1.8, -0.6, 0), e);
            Assert.Equal(0.9, bulge, 9);
        }

        [Fact]
        public void OffsetOfAStraightSegmentStaysStraight()
        {
            XVector3 s, e;
            double bulge;
            XGeometry3Helper.GetOffsetArc(V(0, 0, 0), V(2, 0, 0), XVector3.UnitZ, 0, 1, out s, out e, out bulge);
            // With no bulge, both ends move by the same perpendicular (0, -1), which lies on -y
            // for a segment running along +x with normal +Z.
            XAssert.Near(V(0, -1, 0), s);
            XAssert.Near(V(2, -1, 0), e);
            Assert.Equal(0, bulge);
        }

        [Fact]
        public void SplitArcGivesPointsOnTheCircle()
        {
            // Two divisions of a half turn give three points a quarter turn apart on the unit
            // circle through (1, 0, 0).
            XVector3[] pts = XGeometry3Helper.SplitArc(V(1, 0, 0), XVector3.UnitZ, 0, Math.PI, 2);
            Assert.Equal(3, pts.Length);
            XAssert.Near(V(1, 0, 0), pts[0]);
            XAssert.Near(V(0, 1, 0), pts[1]);
            XAssert.Near(V(-1, 0, 0), pts[2]);
        }

        [Fact]
        public void OffsetPolylineCutsTheCornerOnTheMitre()
        {
            // An L turning left; angle 0 offsets to the right side, 1 away: the corner moves to (11,-1).
            XVector3[] line;
            Assert.True(XGeometry3Helper.OffsetPolyline(new List<XVector3> { V(0, 0, 0), V(10, 0, 0), V(10, 10, 0) }, 1, 0, out line));
            Assert.Equal(3, line.Length);
            XAssert.Near(V(0, -1, 0), line[0]);
            // The offset lines y = -1 and x = 11 meet at the new corner, (11, -1).
            XAssert.Near(V(11, -1, 0), line[1]);
            XAssert.Near(V(11, 10, 0), line[2]);
        }

        [Fact]
        public void OffsetPolylineBothSidesKeepsZ()
        {
            XVector3[] left, right;
            Assert.True(XGeometry3Helper.OffsetPolyline(new[] { V(0, 0, 5), V(10, 0, 5), V(10, 10, 5) }, 1, 0, out left, out right));
            // On the left, the lines y = 1 and x = 9 meet at (9, 1); every point keeps z = 5.
            Assert.Equal(new[] { V(0, 1, 5), V(9, 1, 5), V(9, 10, 5) }, left);
            Assert.Equal(new[] { V(0, -1, 5), V(11, -1, 5), V(11, 10, 5) }, right);
            // A single point has no segment, so the call fails and leaves the outputs null.
            Assert.False(XGeometry3Helper.OffsetPolyline(new[] { V(0, 0, 5) }, 1, 0, out left, out right));
            Assert.Null(left);
        }

        [Fact]
        public void AxisAngleOfAQuarterTurn()
        {
            // X turned onto Y (and Y onto -X) is a quarter turn about +Z.
            XVector3 axis;
            double angle;
            XMathHelper.GetAxisAngle(V(0, 1, 0), V(-1, 0, 0), out axis, out angle);
            XAssert.Near(XVector3.UnitZ, axis);
            Assert.Equal(Math.PI / 2, angle, 9);

            // No turn keeps the default axis.
            XMathHelper.MatrixToAxisAngle(XMatrix.Identity, out axis, out angle);
            Assert.Equal(XVector3.UnitZ, axis);
            Assert.Equal(0, angle, 9);
        }

        [Fact]
        public void Mesh3NormalFollowsTheVertexOrder()
        {
            XMesh3 mesh = new XMesh3();
            mesh.VList.Add(new XVertex3 { Position = V(0, 0, 0) });
            mesh.VList.Add(new XVertex3 { Position = V(2, 0, 0) });
            mesh.VList.Add(new XVertex3 { Position = V(0, 3, 0) });
            mesh.FList.Add(new XFace3 { V0 = 0, V1 = 1, V2 = 2 });
            mesh.FList.Add(new XFace3 { V0 = 0, V1 = 2, V2 = 1 });
            // The edges (2,0,0) and (0,3,0) have the cross product (0,0,6), which normalises to
            // +Z; the reversed vertex order of face 1 gives -Z.
            XAssert.Near(V(0, 0, 1), XFace3.GetNormal(mesh, 0));
            XAssert.Near(V(0, 0, -1), XFace3.GetNormal(mesh, mesh.FList[1]));
            // In face (0,1,2), the previous vertex of 0 wraps to 2 and the next vertex of 2 wraps
            // to 0, while 7, which is not in the face, gives -1.
            Assert.Equal(2, XFace3.GetPrevV(mesh, 0, 0));
            Assert.Equal(0, XFace3.GetNextV(mesh, 0, 2));
            Assert.Equal(-1, XFace3.GetNextV(mesh, 0, 7));
        }

        [Fact]
        public void Mesh2AddShiftsTheSecondMeshIndices()
        {
            XMesh2 a = new XMesh2();
            a.VList.AddRange(new[] { new XVector2(0, 0), new XVector2(1, 0), new XVector2(0, 1) });
            a.FList.Add(new XFace2(0, 1, 2));
            XMesh2 b = new XMesh2();
            b.VList.AddRange(new[] { new XVector2(5, 5), new XVector2(6, 5), new XVector2(5, 6) });
            b.FList.Add(new XFace2(0, 2, 1));

            XMesh2 sum = XMesh2.Add(a, b);
            Assert.Equal(6, sum.VList.Count);
            // b's vertices are appended after a's three, so b's (6,5) at index 1 lands at index 4.
            Assert.Equal(new XVector2(6, 5), sum.VList[4]);
            XFace2 f = sum.FList[1];
            // b's face (0,2,1), shifted by a's vertex count of 3, becomes (3,5,4).
            Assert.Equal(new[] { 3, 5, 4 }, new[] { f.V0, f.V1, f.V2 });
            // The source mesh b keeps its own unshifted indices after Add.
            Assert.Equal(0, b.FList[0].V0);
        }
    }
}
