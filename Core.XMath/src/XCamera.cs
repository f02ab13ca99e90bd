/*
 * A camera value combining a look-at pose (Position, LookAt, Up) with projection settings and a
 * viewport. Direction, Right, Aspect, the view and projection matrices and the frustum are all
 * recomputed on every read, so changing a field takes effect at once. Screen and world conversions
 * go through Viewport.Project and Viewport.Unproject using these matrices with an identity world
 * matrix. Rotate and Roll move the pose in place, which only works on a variable, since this is a
 * struct. GetRotation splits the change between two orientations into an axis-angle turn and a
 * roll.
 */
using System;
namespace Core.XMath {
    /// <summary>
    /// camera in xna style
    /// </summary>
    public struct XCamera : IEquatable<XCamera> {
        /// <summary>
        /// 摄像机的位置
        /// </summary>
        public XVector3 Position;
        /// <summary>
        /// 摄像机照射的方向
        /// </summary>
        public XVector3 LookAt;
        /// <summary>
        /// 摄像机向上的方向
        /// </summary>
        public XVector3 Up;
        /// <summary>
		/// 摄像机的视角范围
		/// </summary>
		public double FOV;
        /// <summary>
		/// 摄像机近端
		/// </summary>
		public double Near;
        /// <summary>
		/// 摄像机远端
		/// </summary>
		public double Far;
        /// <summary>
		/// 摄像机正交矩阵的高度
        /// 正交宽 = 正交高度 * 屏幕宽高比
		/// </summary>
		public double OrthoHeight;
        /// <summary>
		/// 摄像机投影矩阵类型
		/// </summary>
		public XProjectionTypes ProjectionMode;
        /// <summary>
        /// 屏幕
        /// </summary>
        public XViewport Viewport;

        /// <summary>
        /// 摄像机照射方向
        /// </summary>
        public XVector3 Direction {
            get {
                return (XVector3.Normalize(LookAt - Position));
            }
        }

        /// <summary>
        /// 屏幕宽高比
        /// </summary>
        public double Aspect {
            // A non-positive viewport height falls back to an aspect of 1.0 instead of dividing by
            // zero. A 1920×1080 viewport gives 1.777….
            get {
                if (Viewport.Height <= 0)
                    return 1.0;
                return ((double)Viewport.Width) / ((double)Viewport.Height);
            }
        }

        /// <summary>
        /// 相机可视锥体
        /// </summary>
        public XBoundingFrustum Frustum {
            // The view matrix comes before the projection matrix in the product, matching the
            // multiplication order used for the matrix passed to the frustum.
            get {
                return (new XBoundingFrustum(ViewMatrix * ProjMatrix));
            }
        }

        /// <summary>
        /// 摄像机向右方向
        /// </summary>
        public XVector3 Right {
            // Built from the unnormalized LookAt-Position, so its length scales with the distance
            // to the look-at point and with Up's length.
            get {
                return (XVector3.Cross(Up, LookAt - Position));
            }
        }

        /// <summary>
        /// 摄像机投影矩阵
        /// </summary>
        public XMatrix ProjMatrix {
            // In orthographic mode the width is Aspect × OrthoHeight. For example, an aspect of 2
            // and a height of 10 give a view volume 20 wide.
            get {
                if (this.ProjectionMode == XProjectionTypes.Perspective)
                    return (XMatrix.CreatePerspectiveFieldOfView(this.FOV, this.Aspect, this.Near, this.Far));
                else
                    return (XMatrix.CreateOrthographic(this.Aspect * this.OrthoHeight, this.OrthoHeight, this.Near, this.Far));
            }
        }

        /// <summary>
        /// 摄像机视角矩阵（摄像机在世界坐标系的矩阵）
        /// </summary>
        public XMatrix ViewMatrix {
            get {
                return (XMatrix.CreateLookAt(Position, LookAt, Up));
            }
        }

        /// <summary>
        /// 计算摄像机拾取射线
        /// </summary>
        /// <param name="x">屏幕坐标</param>
        /// <param name="y">屏幕坐标</param>
        public XRay CalPickingRay(double x, double y) {
            // Unprojects the same screen point at depth 0 (near plane) and depth 1 (far plane).
            // The ray starts at the near point and points toward the far one, normalized.
            XMatrix viewMat = this.ViewMatrix;
            XMatrix projMat = this.ProjMatrix;
            XVector3 nearV = this.Viewport.Unproject(new XVector3(x, y, 0), projMat, viewMat, XMatrix.Identity);
            XVector3 farV = this.Viewport.Unproject(new XVector3(x, y, 1), projMat, viewMat, XMatrix.Identity);
            return (new XRay(nearV, XVector3.Normalize(farV - nearV)));
        }

        public XVector3 WorldToScreen(XVector3 wp) {
            return this.Viewport.Project(wp, this.ProjMatrix, this.ViewMatrix, XMatrix.Identity);
        }

        public XVector3 ScreenToWorld(XVector3 sp) {
            return this.Viewport.Unproject(sp, this.ProjMatrix, this.ViewMatrix, XMatrix.Identity);
        }

        public static bool operator ==(XCamera lhs, XCamera rhs) {
            return (lhs.Equals(rhs));
        }

        public static bool operator !=(XCamera lhs, XCamera rhs) {
            return (!(lhs.Equals(rhs)));
        }

        /// <summary>
        /// Builds basis matrices from this camera's and the target's Right, Up and Direction, then
        /// hands them to the static overload.
        /// </summary>
        public void GetRotation(XCamera targetCamera, out XVector3 axis, out double angle, out double roll) {
            XMatrix lcur_matrix = XMatrix.Identity;
            lcur_matrix.Right = Right;
            lcur_matrix.Up = Up;
            lcur_matrix.Forward = Direction;
            XMatrix lto_matrix = XMatrix.Identity;
            lto_matrix.Right = targetCamera.Right;
            lto_matrix.Up = targetCamera.Up;
            lto_matrix.Forward = targetCamera.Direction;
            GetRotation(lcur_matrix, lto_matrix, out axis, out angle, out roll);
        }

        /// <summary>
        /// 矩阵src转换到target矩阵需要的转换信息
        /// </summary>
        public static void GetRotation(XMatrix src, XMatrix target, out XVector3 axis, out double angle, out double roll) {
            //计算转轴
            axis = XVector3.Normalize(XVector3.Cross(src.Backward, target.Backward));
            // When the two backward vectors are within about 2.6° of parallel or anti-parallel,
            // their cross product is near zero and gives no usable axis. In that case src.Up is
            // used instead, and for opposite vectors the angle comes out near π.
            double dot = XVector3.Dot(src.Backward, target.Backward);
            if (dot > 0.999 || dot < -0.999)
                axis = src.Up;

            //计算旋转角
            angle = System.Math.Acos(System.Math.Max(-1.0, System.Math.Min(1.0, dot)));
            // The dot product is clamped to [-1,1] before Acos, because rounding can push it
            // slightly outside and Acos would return NaN. src is then turned by that angle, so the
            // roll is measured after the backward vectors are aligned.
            src = src * XMatrix.CreateFromAxisAngle(axis, angle);

            XVector3 right0 = src.Right;
            XVector3 right1 = target.Right;
            XVector3 forward = src.Backward;
            //求forward 到target的的夹角
            roll = XGeometry3Helper.AngleCCW(right0, forward, right1);//计算右逆时针的夹角
            // Folds the counter-clockwise angle into a signed one: 3π/2 becomes -π/2. The result
            // lies in roughly (-π, π].
            if (roll > System.Math.PI) {
                roll = -(2 * System.Math.PI - roll);
            }
        }

        /// <summary>
        /// Every field is compared exactly, including the doubles, with no tolerance.
        /// </summary>
        public bool Equals(XCamera other) {
            return (((((((((this.Position == other.Position) && (this.LookAt == other.LookAt)) && (this.Up == other.Up)) && (this.FOV == other.FOV)) &&
                (this.Near == other.Near)) && (this.Far == other.Far)) && (this.OrthoHeight == other.OrthoHeight)) && (this.ProjectionMode == other.ProjectionMode)) && (this.Viewport == other.Viewport));
        }

        /// <summary>
        /// 绕摄像头朝向roll翻滚, 注意 逆时针roll>0.顺时针roll&lt;0
        /// </summary>
        /// <param name="roll">弧度制roll角</param>
        public void Roll(double roll) {
            // Rotates the pose in place about the line through Position along -Direction. Position
            // itself therefore stays fixed while LookAt and Up turn.
            this.Rotate(this.Position, -this.Direction, roll);
        }

        /// <summary>
        /// 围绕指定点旋转
        /// </summary>
        public void Rotate(XVector3 position, XVector3 axis, double ang) {
            // Only the local copy of axis is normalized. The matrix moves the pivot to the origin,
            // rotates and moves back, applied in that left-to-right order.
            axis.Normalize();
            XMatrix lmatrix = XMatrix.CreateTranslation(-position) * XMatrix.CreateFromAxisAngle(axis, ang) * XMatrix.CreateTranslation(position);
            XVector3 lup = this.Up;
            XVector3 lpos = this.Position;
            XVector3 ldir = this.LookAt;
            lpos = XVector3.Transform(lpos, lmatrix);
            // Up is a direction, so TransformNormal ignores the translation. Position and LookAt
            // are points and take the full transform.
            lup = XVector3.TransformNormal(lup, lmatrix);
            ldir = XVector3.Transform(ldir, lmatrix);
            this.Position = lpos;
            this.LookAt = ldir;
            this.Up = lup;
        }

        /// <summary>
        /// 将屏幕射线转换为平面上的点
        /// </summary>
        /// <param name="pt">屏幕点</param>
        /// <param name="plane">平面</param>
        /// <returns>结点</returns>
        public XVector3? ScreenToPlane(XVector2 pt, XPlane plane) {
            // Casts the picking ray through the screen point and returns the point Position +
            // Direction × t. It returns null when IntersectsLine yields no t.
            XRay ray = this.CalPickingRay(pt.X, pt.Y);
            double? t;
            plane.IntersectsLine(ray.Position, ray.Direction, out t);
            if (t.HasValue)
                return ray.Position + ray.Direction * t.Value;
            else
                return null;
        }


    }
}
