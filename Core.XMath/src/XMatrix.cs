/*
 * Implements a 4x4 row-vector transform matrix. Factory methods fill the elements directly for
 * translation, scale, rotation, local frames, look-at views and projections. Invert and the
 * product operator copy the matrix into a 4x4 array with ToArray, work on the array, and rebuild
 * the struct with FromArray. Right, Up and Backward read and write the first three elements of
 * rows one to three, and Forward is the negated Backward, so setting either one changes the other.
 */
using System;

namespace Core.XMath
{
    /// <summary>
    /// 4x4 矩阵（双精度）。按行向量使用：v' = v * M，a * b 先做 a 再做 b。
    /// 第一、二、三行为局部坐标系的 Right、Up、Backward 轴，第四行为平移。
    /// </summary>
    public struct XMatrix
    {
        public double M11, M12, M13, M14;
        public double M21, M22, M23, M24;
        public double M31, M32, M33, M34;
        public double M41, M42, M43, M44;

        public static XMatrix Identity
        {
            get
            {
                // A new struct is all zeros, so only the diagonal needs setting.
                XMatrix m = new XMatrix();
                m.M11 = m.M22 = m.M33 = m.M44 = 1;
                return m;
            }
        }

        public XVector3 Right
        {
            get { return new XVector3(M11, M12, M13); }
            set { M11 = value.X; M12 = value.Y; M13 = value.Z; }
        }

        public XVector3 Up
        {
            get { return new XVector3(M21, M22, M23); }
            set { M21 = value.X; M22 = value.Y; M23 = value.Z; }
        }

        public XVector3 Backward
        {
            get { return new XVector3(M31, M32, M33); }
            set { M31 = value.X; M32 = value.Y; M33 = value.Z; }
        }

        /// <summary>
        /// Forward 与 Backward 同一行，方向相反
        /// </summary>
        public XVector3 Forward
        {
            get { return -Backward; }
            set { Backward = -value; }
        }

        public static XMatrix CreateTranslation(XVector3 position)
        {
            XMatrix m = Identity;
            m.M41 = position.X;
            m.M42 = position.Y;
            m.M43 = position.Z;
            return m;
        }

        public static XMatrix CreateScale(double scale)
        {
            return CreateScale(scale, scale, scale);
        }

        public static XMatrix CreateScale(double xScale, double yScale, double zScale)
        {
            XMatrix m = Identity;
            m.M11 = xScale;
            m.M22 = yScale;
            m.M33 = zScale;
            return m;
        }

        /// <summary>
        /// 绕轴旋转 angle 弧度，右手法则（从轴的正向看为逆时针）；axis 须为单位向量
        /// </summary>
        public static XMatrix CreateFromAxisAngle(XVector3 axis, double angle)
        {
            double x = axis.X, y = axis.Y, z = axis.Z;
            double c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            XMatrix m = Identity;
            // Example: axis (0,0,1) and angle π/2 give c = 0, s = 1 and t = 1, so M12 = 1 and M21
            // = -1. The row vector (1,0,0) becomes (0,1,0), a counterclockwise turn seen from +Z.
            m.M11 = t * x * x + c;
            m.M12 = t * x * y + s * z;
            m.M13 = t * x * z - s * y;
            m.M21 = t * x * y - s * z;
            m.M22 = t * y * y + c;
            m.M23 = t * y * z + s * x;
            m.M31 = t * x * z + s * y;
            m.M32 = t * y * z - s * x;
            m.M33 = t * z * z + c;
            return m;
        }

        /// <summary>
        /// 由原点与 X、Y 方向构成的局部坐标系（右手系）到世界的矩阵。
        /// X 轴取 xdir 的方向，Z = X × ydir，Y = Z × X
        /// </summary>
        public static XMatrix CreateWorldFormXY(XVector3 origin, XVector3 xdir, XVector3 ydir)
        {
            // ydir only picks the plane. Z is the normal of the plane through X and ydir, and Y is
            // rebuilt perpendicular to X, so ydir need not be a unit vector or orthogonal to X. A
            // ydir parallel to xdir gives a zero Z, which Normalize leaves zero.
            XVector3 x = XVector3.Normalize(xdir);
            XVector3 z = XVector3.Normalize(XVector3.Cross(x, ydir));
            XVector3 y = XVector3.Cross(z, x);
            XMatrix m = Identity;
            m.Right = x;
            m.Up = y;
            m.Backward = z;
            m.M41 = origin.X;
            m.M42 = origin.Y;
            m.M43 = origin.Z;
            return m;
        }

        /// <summary>
        /// 视图矩阵（右手系），摄像机看向 -Z
        /// </summary>
        public static XMatrix CreateLookAt(XVector3 cameraPosition, XVector3 cameraTarget, XVector3 cameraUpVector)
        {
            // Z points from the target back to the camera, so the camera looks along -Z.
            XVector3 z = XVector3.Normalize(cameraPosition - cameraTarget);
            XVector3 x = XVector3.Normalize(XVector3.Cross(cameraUpVector, z));
            XVector3 y = XVector3.Cross(z, x);
            XMatrix m = Identity;
            // The axes go into the columns, which is the transpose of a world frame, so a world
            // point's dot products with x, y and z give its view coordinates.
            m.M11 = x.X; m.M12 = y.X; m.M13 = z.X;
            m.M21 = x.Y; m.M22 = y.Y; m.M23 = z.Y;
            m.M31 = x.Z; m.M32 = y.Z; m.M33 = z.Z;
            // The translation row subtracts the camera position expressed in those axes, so the
            // camera itself maps to the origin.
            m.M41 = -XVector3.Dot(x, cameraPosition);
            m.M42 = -XVector3.Dot(y, cameraPosition);
            m.M43 = -XVector3.Dot(z, cameraPosition);
            return m;
        }

        /// <summary>
        /// 透视投影：近平面深度为 0，远平面深度为 1
        /// </summary>
        public static XMatrix CreatePerspectiveFieldOfView(double fieldOfView, double aspectRatio, double nearPlaneDistance, double farPlaneDistance)
        {
            double yScale = 1.0 / Math.Tan(fieldOfView / 2);
            XMatrix m = new XMatrix();
            m.M11 = yScale / aspectRatio;
            m.M22 = yScale;
            // M34 = -1 makes the clip w equal to the view depth -z. Example with near 1 and far
            // 11: z = -1 gives z' = 1.1 - 1.1 = 0 with w = 1. z = -11 gives 12.1 - 1.1 = 11 with w
            // = 11, which is depth 1 after the division.
            m.M33 = farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            m.M34 = -1;
            m.M43 = nearPlaneDistance * farPlaneDistance / (nearPlaneDistance - farPlaneDistance);
            return m;
        }

        /// <summary>
        /// 正交投影：近平面深度为 0，远平面深度为 1
        /// </summary>
        public static XMatrix CreateOrthographic(double width, double height, double zNearPlane, double zFarPlane)
        {
            XMatrix m = Identity;
            m.M11 = 2 / width;
            m.M22 = 2 / height;
            // At z = -near this gives -n/(n-f) + n/(n-f) = 0, and at z = -far it gives (n-f)/(n-f)
            // = 1. w stays 1, so no division changes these depths.
            m.M33 = 1 / (zNearPlane - zFarPlane);
            m.M43 = zNearPlane / (zNearPlane - zFarPlane);
            return m;
        }

        /// <summary>
        /// 逆矩阵（主元消去）；奇异矩阵得到非有限值
        /// </summary>
        public static XMatrix Invert(XMatrix matrix)
        {
            // Uses Gauss–Jordan elimination. Every row operation on a is repeated on r, which
            // starts as the identity, so r holds the inverse once a has become the identity.
            double[,] a = matrix.ToArray();
            double[,] r = Identity.ToArray();
            for (int col = 0; col < 4; col++)
            {
                // The largest remaining value in the column is chosen as pivot, which avoids
                // dividing by a small or zero entry when a larger one exists.
                int pivot = col;
                for (int row = col + 1; row < 4; row++)
                {
                    if (Math.Abs(a[row, col]) > Math.Abs(a[pivot, col]))
                        pivot = row;
                }
                for (int k = 0; k < 4; k++)
                {
                    XMathHelper.Swap(ref a[col, k], ref a[pivot, k]);
                    XMathHelper.Swap(ref r[col, k], ref r[pivot, k]);
                }
                // A zero pivot in a singular matrix divides by zero, which spreads infinities or
                // NaN into the result instead of throwing.
                double div = a[col, col];
                for (int k = 0; k < 4; k++)
                {
                    a[col, k] /= div;
                    r[col, k] /= div;
                }
                // The pivot column is cleared in the rows above as well as below, so the reduction
                // is complete without a back-substitution pass.
                for (int row = 0; row < 4; row++)
                {
                    if (row == col)
                        continue;
                    double f = a[row, col];
                    for (int k = 0; k < 4; k++)
                    {
                        a[row, k] -= f * a[col, k];
                        r[row, k] -= f * r[col, k];
                    }
                }
            }
            return FromArray(r);
        }

        public static XMatrix operator *(XMatrix matrix1, XMatrix matrix2)
        {
            // Each result element is row i of matrix1 times column j of matrix2, so in row-vector
            // use the product applies matrix1 first.
            double[,] a = matrix1.ToArray();
            double[,] b = matrix2.ToArray();
            double[,] r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += a[i, k] * b[k, j];
            return FromArray(r);
        }

        private double[,] ToArray()
        {
            // The array is in row-major order to match the field names, so a[r, c] holds the
            // element in row r + 1 and column c + 1.
            return new double[,] {
                { M11, M12, M13, M14 },
                { M21, M22, M23, M24 },
                { M31, M32, M33, M34 },
                { M41, M42, M43, M44 } };
        }

        private static XMatrix FromArray(double[,] a)
        {
            XMatrix m;
            m.M11 = a[0, 0]; m.M12 = a[0, 1]; m.M13 = a[0, 2]; m.M14 = a[0, 3];
            m.M21 = a[1, 0]; m.M22 = a[1, 1]; m.M23 = a[1, 2]; m.M24 = a[1, 3];
            m.M31 = a[2, 0]; m.M32 = a[2, 1]; m.M33 = a[2, 2]; m.M34 = a[2, 3];
            m.M41 = a[3, 0]; m.M42 = a[3, 1]; m.M43 = a[3, 2]; m.M44 = a[3, 3];
            return m;
        }
    }
}
