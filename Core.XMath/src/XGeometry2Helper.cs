/*
 * Offsets a 2D polyline into a left and a right line with the same point count. OffsetPolyline
 * splits the total width between the two sides, and GetMiter builds a miter vector at each vertex
 * from the left normals that GetLeftNormal returns. Any vertex that fails aborts the whole call
 * and leaves both outputs null.
 */
namespace Core.XMath
{
    /// <summary>
    /// 二维基本图形算法库
    /// </summary>
    public static class XGeometry2Helper
    {
        /// <summary>
        /// 折线两侧偏移（斜接拐角），每个输入点对应一个输出点。
        /// 左侧为前进方向逆时针转 90 度的一侧。offset 为半宽：
        /// align == 0 时原折线为中线，两侧各偏 offset；align &lt; 0 时原折线即左线，右线偏 2 * offset；
        /// align &gt; 0 时原折线即右线，左线偏 2 * offset。
        /// 少于两个点、相邻点重合或折线原路折回时返回 false。
        /// </summary>
        public static bool OffsetPolyline(XVector2[] source, double offset, int align,
            out XVector2[] leftPolyline, out XVector2[] rightPolyline)
        {
            leftPolyline = rightPolyline = null;
            if (source == null || source.Length < 2)
                return false;
            // Example with offset 1: align 0 gives left and right distances of 1 and 1, align < 0
            // gives 0 and 2, and align > 0 gives 2 and 0. The two distances always add up to 2 *
            // offset.
            double leftDist = align < 0 ? 0 : (align > 0 ? 2 * offset : offset);
            double rightDist = 2 * offset - leftDist;
            XVector2[] left = new XVector2[source.Length];
            XVector2[] right = new XVector2[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                XVector2 miter;
                if (!GetMiter(source, i, out miter))
                    return false;
                // The miter has length 1 / cos of half the turn, so scaling it by the distance
                // keeps both adjacent edges exactly that far from the source line.
                left[i] = source[i] + miter * leftDist;
                right[i] = source[i] - miter * rightDist;
            }
            leftPolyline = left;
            rightPolyline = right;
            return true;
        }

        /// <summary>
        /// 顶点 i 处向左的斜接向量：端点取所在线段的左法线，拐点取两法线的角平分方向，
        /// 长度使其到两条线段的距离都为 1
        /// </summary>
        private static bool GetMiter(XVector2[] points, int i, out XVector2 miter)
        {
            miter = XVector2.Zero;
            XVector2 n0 = XVector2.Zero, n1 = XVector2.Zero;
            if (i > 0 && !GetLeftNormal(points[i - 1], points[i], out n0))
                return false;
            if (i < points.Length - 1 && !GetLeftNormal(points[i], points[i + 1], out n1))
                return false;
            // An endpoint has only one segment, so both normals are the same and the miter is that
            // normal.
            if (i == 0)
                n0 = n1;
            if (i == points.Length - 1)
                n1 = n0;
            XVector2 sum = n0 + n1;
            // The two normals are opposite and sum to zero when the line turns straight back,
            // which leaves no bisector direction.
            if (XVector2.Dot(sum, sum) < XMathHelper.PRECISION)
                return false;
            XVector2 dir = XVector2.Normalize(sum);
            // Example: (0,0) → (1,0) → (1,1) has normals (0,1) and (-1,0). The bisector is
            // (-0.707, 0.707) and its dot with n0 is 0.707, so the miter at (1,0) is (-1, 1).
            miter = dir / XVector2.Dot(dir, n0);
            return true;
        }

        private static bool GetLeftNormal(XVector2 start, XVector2 end, out XVector2 normal)
        {
            XVector2 dir = end - start;
            normal = XVector2.Normalize(new XVector2(-dir.Y, dir.X));
            // The normal is computed even for coincident points, where Normalize leaves it zero.
            // The return value reports whether the segment has any length.
            return XVector2.DistanceSquared(start, end) > 0;
        }
    }
}
