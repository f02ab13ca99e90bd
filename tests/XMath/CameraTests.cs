using System;
using Core.XMath;
using Xunit;

namespace DVMPro.Tests.XMath
{
    public class CameraTests
    {
        // Camera 10 units in front of the origin, 90 degree view, 800x600 screen (aspect 4/3).
        static XCamera NewCamera(XProjectionTypes mode)
        {
            return new XCamera
            {
                Position = new XVector3(0, 0, 10),
                LookAt = XVector3.Zero,
                Up = new XVector3(0, 1, 0),
                FOV = Math.PI / 2,
                Near = 1,
                Far = 100,
                OrthoHeight = 6,
                ProjectionMode = mode,
                Viewport = new XViewport { Width = 800, Height = 600 },
            };
        }

        [Fact]
        public void PerspectivePickRayGoesThroughTheProjectedPoint()
        {
            XCamera cam = NewCamera(XProjectionTypes.Perspective);
            XVector3 world = new XVector3(2, 1, 0);
            // At depth 10: x = 0.2 / (4/3) = 0.15 -> 400 * 1.15 = 460; y = 0.1 -> 300 * 0.9 = 270.
            // Depth = far / (far - near) * (1 - near / 10) = 100 / 99 * 0.9.
            XVector3 screen = cam.WorldToScreen(world);
            XAssert.Near(new XVector3(460, 270, 100.0 / 99 * 0.9), screen);

            // The ray starts on the near plane (z = 9), a tenth of the way to the point.
            XRay ray = cam.CalPickingRay(460, 270);
            XAssert.Near(new XVector3(0.2, 0.1, 9), ray.Position);
            XAssert.Near(XVector3.Normalize(new XVector3(2, 1, -10)), ray.Direction);

            XAssert.Near(world, cam.ScreenToWorld(screen));
            XVector3? onPlane = cam.ScreenToPlane(new XVector2(460, 270), XPlane.FromPointNormal(XVector3.Zero, XVector3.UnitZ));
            XAssert.Near(world, onPlane.Value);
        }

        [Fact]
        public void OrthographicPickRayIsParallelToTheView()
        {
            XCamera cam = NewCamera(XProjectionTypes.Orthographic);
            // OrthoHeight 6 and aspect 4/3 show 8 x 6 units: the top right corner is (4, 3).
            XRay ray = cam.CalPickingRay(800, 0);
            XAssert.Near(new XVector3(4, 3, 9), ray.Position);
            XAssert.Near(new XVector3(0, 0, -1), ray.Direction);
            // Depth (10 - near) / (far - near) = 9 / 99.
            XAssert.Near(new XVector3(800, 0, 9.0 / 99), cam.WorldToScreen(new XVector3(4, 3, 0)));
        }

        [Fact]
        public void RotateTurnsAboutThePivot()
        {
            XCamera cam = NewCamera(XProjectionTypes.Perspective);
            // A quarter turn about +Y through (0,0,5) carries +Z to +X.
            cam.Rotate(new XVector3(0, 0, 5), new XVector3(0, 2, 0), Math.PI / 2);
            XAssert.Near(new XVector3(5, 0, 5), cam.Position);
            XAssert.Near(new XVector3(-5, 0, 5), cam.LookAt);
            XAssert.Near(new XVector3(0, 1, 0), cam.Up);
        }

        [Fact]
        public void RightPointsToTheRightOfTheScreen()
        {
            XCamera cam = NewCamera(XProjectionTypes.Perspective);
            XVector3 screen = cam.WorldToScreen(cam.LookAt + XVector3.Normalize(cam.Right));
            Assert.True(screen.X > 400);
            Assert.Equal(300, screen.Y, 6);
        }

        [Fact]
        public void GetRotationRecoversTheRoll()
        {
            XCamera cam = NewCamera(XProjectionTypes.Perspective);
            XCamera rolled = cam;
            rolled.Roll(Math.PI / 2);
            XAssert.Near(new XVector3(-1, 0, 0), rolled.Up);

            XVector3 axis;
            double angle, roll;
            cam.GetRotation(rolled, out axis, out angle, out roll);
            Assert.Equal(0, angle, 6);
            Assert.Equal(Math.PI / 2, roll, 4);
        }

        [Fact]
        public void FrustumStopsRaysAtTheNearPlane()
        {
            XCamera cam = NewCamera(XProjectionTypes.Perspective);
            XBoundingFrustum frustum = cam.Frustum;
            // From z = 20 toward the camera: it enters through the near plane at z = 9.
            Assert.Equal(11, new XRay(new XVector3(0, 0, 20), new XVector3(0, 0, -1)).Intersects(frustum).Value, 6);
            Assert.Null(new XRay(new XVector3(0, 0, 20), new XVector3(0, 0, 1)).Intersects(frustum));
            Assert.Equal(0, new XRay(XVector3.Zero, new XVector3(1, 0, 0)).Intersects(frustum).Value);
        }
    }
}
