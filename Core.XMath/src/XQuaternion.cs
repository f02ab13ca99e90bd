/*
 * Converts between rotation matrices, quaternions and axis–angle form. CreateFromRotationMatrix
 * reads the same row-vector element layout that XMatrix.CreateFromAxisAngle writes, so a
 * quaternion built from that matrix reproduces its axis and angle.
 */
using System;

namespace Core.XMath
{
    /// <summary>
    /// 四元数 (X, Y, Z) = axis * sin(angle / 2)，W = cos(angle / 2)
    /// </summary>
    public struct XQuaternion
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        /// <summary>
        /// 由旋转矩阵（行向量约定，与 XMatrix.CreateFromAxisAngle 一致）得到四元数
        /// </summary>
        public static XQuaternion CreateFromRotationMatrix(XMatrix m)
        {
            XQuaternion q;
            double trace = m.M11 + m.M22 + m.M33;
            // Each branch divides by an s taken from the largest of the trace and the diagonal
            // elements, which keeps s away from zero. The identity matrix has trace 3, so s = 4, W
            // = 1 and X = Y = Z = 0.
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1) * 2;
                q.W = s / 4;
                // Differences of mirrored elements carry the sine terms; for the axis–angle
                // layout, M23 - M32 = 2 sin(angle) · axis.X.
                q.X = (m.M23 - m.M32) / s;
                q.Y = (m.M31 - m.M13) / s;
                q.Z = (m.M12 - m.M21) / s;
            }
            else if (m.M11 >= m.M22 && m.M11 >= m.M33)
            {
                double s = Math.Sqrt(1 + m.M11 - m.M22 - m.M33) * 2;
                q.W = (m.M23 - m.M32) / s;
                q.X = s / 4;
                q.Y = (m.M12 + m.M21) / s;
                q.Z = (m.M13 + m.M31) / s;
            }
            else if (m.M22 >= m.M33)
            {
                double s = Math.Sqrt(1 + m.M22 - m.M11 - m.M33) * 2;
                q.W = (m.M31 - m.M13) / s;
                q.X = (m.M12 + m.M21) / s;
                q.Y = s / 4;
                q.Z = (m.M23 + m.M32) / s;
            }
            else
            {
                double s = Math.Sqrt(1 + m.M33 - m.M11 - m.M22) * 2;
                q.W = (m.M12 - m.M21) / s;
                q.X = (m.M13 + m.M31) / s;
                q.Y = (m.M23 + m.M32) / s;
                q.Z = s / 4;
            }
            return q;
        }

        /// <summary>
        /// 转为轴角。角度为 0（无旋转轴）时 axis 保持调用者给的值
        /// </summary>
        public void ToAxisAngle(ref XVector3 axis, ref double angle)
        {
            // Rounding can push W slightly past ±1, and Acos would return NaN there.
            double w = XMathHelper.Clamp(W, -1.0, 1.0);
            angle = 2 * Math.Acos(w);
            // s is sin(angle / 2), the factor by which the axis was scaled.
            double s = Math.Sqrt(1 - w * w);
            if (s > XMathHelper.PRECISION)
                axis = new XVector3(X / s, Y / s, Z / s);
        }
    }
}
