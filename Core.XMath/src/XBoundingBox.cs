/*
 * Tests a ray against an axis-aligned box with the slab method, narrowing an entry/exit interval
 * one axis at a time. The nullable overload only forwards to the ref/out overload.
 */
namespace Core.XMath
{
    /// <summary>
    /// 轴对齐包围盒
    /// </summary>
    public struct XBoundingBox
    {
        public XVector3 Min;
        public XVector3 Max;

        /// <summary>
        /// 射线与包围盒相交时返回射线起点到进入点的参数（起点在盒内为 0），否则为 null
        /// </summary>
        public double? Intersects(XRay ray)
        {
            double? result;
            Intersects(ref ray, out result);
            return result;
        }

        public void Intersects(ref XRay ray, out double? result)
        {
            result = null;
            // The interval starts at 0, so a ray that starts inside the box gives 0 and a box
            // wholly behind the start is never reported.
            double tNear = 0;
            double tFar = double.MaxValue;
            double[] pos = { ray.Position.X, ray.Position.Y, ray.Position.Z };
            double[] dir = { ray.Direction.X, ray.Direction.Y, ray.Direction.Z };
            double[] min = { Min.X, Min.Y, Min.Z };
            double[] max = { Max.X, Max.Y, Max.Z };
            for (int i = 0; i < 3; i++)
            {
                // A ray parallel to this slab misses unless its start lies between the two faces,
                // and skipping the division avoids infinities.
                if (dir[i] == 0)
                {
                    if (pos[i] < min[i] || pos[i] > max[i])
                        return;
                    continue;
                }
                // Example: Min (0,0,0), Max (2,2,2), start (-1,1,1) and direction (1,0,0) give t1
                // = 1 and t2 = 3 on X. Y and Z are parallel with the start inside, so the result
                // is 1.
                double t1 = (min[i] - pos[i]) / dir[i];
                double t2 = (max[i] - pos[i]) / dir[i];
                if (t1 > t2)
                    XMathHelper.Swap(ref t1, ref t2);
                tNear = System.Math.Max(tNear, t1);
                tFar = System.Math.Min(tFar, t2);
                // An empty interval means the slabs do not overlap anywhere along the ray.
                if (tNear > tFar)
                    return;
            }
            result = tNear;
        }
    }
}
