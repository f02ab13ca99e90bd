/*
 * Builds the six clipping planes of a view * projection matrix and clips a ray against all of them
 * like a slab test on a convex volume. A point p is inside a plane when Normal·p + D ≥ 0.
 */
namespace Core.XMath
{
    /// <summary>
    /// 视锥体，由 view * projection 矩阵得到六个平面（法向指向锥体内部）
    /// </summary>
    public class XBoundingFrustum
    {
        private readonly XPlane[] m_planes;

        public XBoundingFrustum(XMatrix value)
        {
            // Each plane adds or subtracts a column of the matrix to or from the fourth column,
            // because a row-vector clip position (x, y, z, w) is inside when -w ≤ x ≤ w, -w ≤ y ≤
            // w and 0 ≤ z ≤ w. The near plane is the third column alone because depth starts at 0.
            XMatrix m = value;
            m_planes = new XPlane[] {
                MakePlane(m.M14 + m.M11, m.M24 + m.M21, m.M34 + m.M31, m.M44 + m.M41), // left
                MakePlane(m.M14 - m.M11, m.M24 - m.M21, m.M34 - m.M31, m.M44 - m.M41), // right
                MakePlane(m.M14 + m.M12, m.M24 + m.M22, m.M34 + m.M32, m.M44 + m.M42), // bottom
                MakePlane(m.M14 - m.M12, m.M24 - m.M22, m.M34 - m.M32, m.M44 - m.M42), // top
                MakePlane(m.M13, m.M23, m.M33, m.M43),                                 // near
                MakePlane(m.M14 - m.M13, m.M24 - m.M23, m.M34 - m.M33, m.M44 - m.M43), // far
            };
        }

        /// <summary>
        /// The plane is not normalized. Intersects only uses the ratio -dist / dot, which does not
        /// change with the plane's scale.
        /// </summary>
        private static XPlane MakePlane(double a, double b, double c, double d)
        {
            XPlane plane;
            plane.Normal = new XVector3(a, b, c);
            plane.D = d;
            return plane;
        }

        /// <summary>
        /// 射线与锥体相交时返回进入点的参数（起点在锥体内为 0），否则为 null
        /// </summary>
        public double? Intersects(XRay ray)
        {
            double tNear = 0;
            double tFar = double.MaxValue;
            foreach (XPlane plane in m_planes)
            {
                double dist = XVector3.Dot(plane.Normal, ray.Position) + plane.D;
                double dot = XVector3.Dot(plane.Normal, ray.Direction);
                // A ray parallel to a plane is rejected only when its start is outside that plane.
                if (dot == 0)
                {
                    if (dist < 0)
                        return null;
                    continue;
                }
                double t = -dist / dot;
                // A positive dot means the ray is heading inward, so the crossing is an entry and
                // can only raise tNear. Otherwise the crossing is an exit and lowers tFar.
                if (dot > 0)
                    tNear = System.Math.Max(tNear, t);
                else
                    tFar = System.Math.Min(tFar, t);
                if (tNear > tFar)
                    return null;
            }
            return tNear;
        }
    }
}
