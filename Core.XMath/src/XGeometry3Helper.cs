/*
 * Static 3D geometry routines that measure angles, split arcs, find arc centres and offset arcs,
 * intersect segments, offset polylines and sweep a 2D section along a path. Many results are
 * rounded through XMathHelper.Round to XMathHelper.DIGITS decimals, and point equality is tested
 * against XMathHelper.PRECISION, so changing either shared static setting changes results across
 * this class. GetArcCenter feeds GetOffsetArc, and IsSame backs the segment Cross test. Loft calls
 * GetUVFormArbitraryNormal twice per path node to build each section frame. The array overload of
 * OffsetPolyline works in the XY plane through XGeometry2Helper and then restores each Z value.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Core.XMath.Curves;
using Core.XMath.Meshes;

namespace Core.XMath
{
    /// <summary>
    /// 三维基本图形算法库
    /// </summary>
    public static class XGeometry3Helper
    {
        /// <summary>
        /// 获得起止向量之间的夹角
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        /// <returns></returns>
        public static double AngleBetween(XMath.XVector3 start, XMath.XVector3 end)
        {
            // A zero input has no direction, so the angle is reported as 0 rather than taking acos
            // of an undefined dot product.
            if (start == XMath.XVector3.Zero || end == XMath.XVector3.Zero)
                return 0;

            // Both inputs are normalized so the dot product is the cosine directly. The exact
            // equality test then returns 0 for identical directions without passing through acos.
            start.Normalize();
            end.Normalize();
            if (start == end) return 0;

            double s = XMath.XVector3.Dot(start, end);
            // Rounding can push the dot product of unit vectors slightly past ±1, where Math.Acos
            // returns NaN; clamping keeps it in range. For example, (1,0,0) and (0,1,0) give dot
            // 0, acos π/2, and a rounded result of 1.5708.
            s = XMath.XMathHelper.Clamp(s, -1.0, 1.0);
            return Math.Max(0.0, Math.Min(Math.PI, XMath.XMathHelper.Round(Math.Acos(s))));
        }

        /// <summary>
        /// 起始基准轴矢量、法向量顺时针求基准向量到矢量的夹角 返回角度为正
        /// </summary>
        /// <param name="baseVector">参考向量</param>
        /// <param name="planeNormal"></param>
        /// <param name="vector">需要求夹角到向量</param>
        /// <returns></returns>
        public static double AngleCCW(XMath.XVector3 baseVector, XMath.XVector3 planeNormal, XMath.XVector3 vector)
        {
            // Only a zero normal is rejected; baseVector and vector are normalized below, but
            // planeNormal is not, because only the sign of the sine term is used.
            if (planeNormal == XMath.XVector3.Zero)
                return 0;

            vector.Normalize();
            baseVector.Normalize();
            // baseRefVector is the in-plane axis a quarter turn from baseVector around
            // planeNormal. Projecting onto it decides which half-turn the vector lies in.
            XMath.XVector3 baseRefVector = XMath.XVector3.Cross(planeNormal, baseVector);
            double cosin = XMath.XVector3.Dot(baseVector, vector);
            double sin = XMath.XVector3.Dot(baseRefVector, vector);
            cosin = XMath.XMathHelper.Clamp(cosin, -1.0, 1.0);
            // A non-negative sine keeps acos in [0, π]; otherwise the angle is mirrored to 2π −
            // acos, so results span [0, 2π]. Example: a vector at right angles to baseVector on
            // the negative side of baseRefVector gives cos 0 and sin −1, returning 2π − π/2 ≈
            // 4.71239.
            if (sin >= 0)
            {
                return XMath.XMathHelper.Round(Math.Acos(cosin));
            }
            else
            {
                double angleR = Math.PI * 2;
                double angle = Math.Acos(cosin);
                return XMath.XMathHelper.Round(angleR - angle);
            }
        }

        /// <summary>
        /// 在平面依法向量顺时针方向切分圆弧
        /// 
        /// 首先获得与基准轴垂直且分别与法向量组成右手系的第三轴
        /// 其中基准轴的起始夹角为 startAngle
        /// 圆弧结束夹角为 endAngle
        /// </summary>
        /// <param name="baseAxis">基准轴 此基准轴通常可以为起始夹角的基准轴（起始夹角）</param>
        /// <param name="normal">法向轴（1 旋转对称轴 2 top方向）</param>
        /// <param name="startAngle">起始角度</param>
        /// <param name="endAngle">结束角度</param>
        /// <param name="segmentCount">分段数目</param>
        /// <returns></returns>
        public static XMath.XVector3[] SplitArc(XMath.XVector3 baseAxis, XMath.XVector3 normal,
            double startAngle, double endAngle, int segmentCount)
        {
            // The second in-plane axis is normal × baseAxis. The outputs have unit length only
            // when baseAxis and normal are unit length and perpendicular, since neither is
            // normalized here.
            XMath.XVector3 baseAxisRef = XMath.XVector3.Cross(normal, baseAxis);
            // segmentCount segments need segmentCount + 1 boundary vectors. These are directions
            // from the arc centre; the caller scales them and adds the centre.
            XMath.XVector3[] pickVertexs = new XMath.XVector3[segmentCount + 1];
            double angleDt = (endAngle - startAngle) / segmentCount;
            double angle = startAngle;
            for (int i = 0; i <= segmentCount; i++, angle += angleDt)
            {
                // The last angle is set to endAngle exactly, so repeated addition of angleDt
                // cannot leave the final vector short of or past the arc end. Example: start 0,
                // end π, 2 segments gives angles 0, π/2, π, which yield baseAxis, baseAxisRef and
                // −baseAxis.
                if (i == segmentCount) angle = endAngle;
                var cos = Math.Cos(angle);
                var sin = Math.Sin(angle);
                pickVertexs[i] = baseAxis * cos + baseAxisRef * sin;
            }
            return pickVertexs;
        }

        /// <summary>
        /// 圆弧的圆心点
        /// </summary>
        /// <param name="start">圆弧起始点</param>
        /// <param name="end">圆弧终止点</param>
        /// <param name="normal">基准面的法向量</param>
        /// <param name="bulge">凸度值</param>
        /// <returns></returns>
        public static XMath.XVector3 GetArcCenter(XMath.XVector3 start, XMath.XVector3 end, XMath.XVector3 normal, double bulge)
        {
            // A zero-length chord has no defined centre, so the start point itself is returned.
            if (start == end)
            {
                return start;
            }
            // With zero bulge the arc is a straight line, which has no centre, so a
            // NotSupportedException is thrown. GetOffsetArc handles that case before calling here.
            if (bulge == 0)
            {
                throw new System.NotSupportedException("Line");
            }
            XMath.XVector3 pos = start + end;
            pos *= 0.5;
            XMath.XVector3 dir = end - start;
            // radius here is half the chord length, not the arc radius. The chord midpoint pos and
            // unit chord direction dir set up the perpendicular along which the centre lies.
            double radius = dir.Length() / 2.0;
            dir.Normalize();

            XMath.XVector3 axis = XMath.XVector3.Cross(dir, normal);
            axis.Normalize();
            double d = Math.Abs(bulge);
            // |bulge| is used as a length d. The centre lies t = (r² − d²)/(2d) from the chord
            // midpoint along axis. Example: chord (0,0,0)→(2,0,0) gives r = 1; bulge 1 gives t =
            // 0, the midpoint, which is a half circle; bulge 0.5 gives t = 0.75.
            double t = (radius * radius - d * d) / (2 * d);
            t = XMath.XMathHelper.Round(t);
            // The sign of bulge picks which side of the chord the centre falls on. A positive
            // bulge moves the centre against axis.
            if (bulge > 0) t *= -1;
            return pos + axis * t;
        }

        /// <summary>
        /// 获得偏置后的圆弧数据
        /// </summary>
        /// <param name="start">圆弧的起点</param>
        /// <param name="end">圆弧的终点</param>
        /// <param name="normal">起始面的单位法向量</param>
        /// <param name="bulge">圆弧的凸度</param>
        /// <param name="offset">偏置量</param>
        /// <param name="oStart">偏置后的圆弧起点</param>
        /// <param name="oEnd">偏置后的圆弧终点</param>
        /// <param name="oBulge">偏置后圆弧的凸度</param>
        public static void GetOffsetArc(XMath.XVector3 start, XMath.XVector3 end, XMath.XVector3 normal, double bulge, double offset,
            out XMath.XVector3 oStart, out XMath.XVector3 oEnd, out double oBulge)
        {
            // A straight segment is shifted sideways along the unit vector (end − start) × normal
            // by offset, and its zero bulge is kept.
            if (bulge == 0)
            {
                XMath.XVector3 dir = XMath.XVector3.Normalize(XVector3.Cross(end - start, normal));
                oStart = start + dir * offset;
                oEnd = end + dir * offset;
                oBulge = bulge;
            }
            else
            {
                XVector3 dir1, dir2, dir3;
                XMath.XVector3 center = GetArcCenter(start, end, normal, bulge);

                // The distance from the centre to start is the arc radius. It is kept to rescale
                // the bulge once the endpoints have moved.
                dir3 = start - center;
                double radiusDir3 = dir3.Length();
                dir1 = start - center;
                dir1.Normalize();
                dir2 = end - center;
                dir2.Normalize();

                // Endpoints move along their radial directions: outward for a positive bulge and
                // inward for a negative one, by offset in each case.
                if (bulge > 0)
                {
                    oStart = start + dir1 * offset;
                    oEnd = end + dir2 * offset;
                }
                else
                {
                    oStart = start - dir1 * offset;
                    oEnd = end - dir2 * offset;
                }
                XVector3 oCenter = oStart - center;
                // The bulge is scaled by the new radius over the old one, so the offset arc keeps
                // the same proportions. Example: radius 2 offset to 3 turns bulge 0.5 into 0.75.
                oBulge = bulge * oCenter.Length() / radiusDir3;
            }
        }

        /// <summary>
        /// 求取两条线段是否相交 （线段之间可以相交，可以相交于节点或节点的内插点)
        /// </summary>
        /// <param name="seg0">线段0</param>
        /// <param name="seg1">线段1</param>
        /// <returns>如果线段之间存在交点,返回为交线段的两点，否则返回空</returns>
        public static XVector3[] Cross(XSegment3 seg0, XSegment3 seg1)
        {
            // Segments that match end-to-end within PRECISION, in either orientation, overlap
            // completely; seg0's endpoints are returned as the overlap.
            if (IsSame(seg0.Start,seg1.Start) && IsSame(seg0.End, seg1.End))
            {
                return new XVector3[] { seg0.Start, seg0.End };
            }

            if (IsSame(seg0.Start, seg1.End) && IsSame(seg0.End, seg1.Start))
            {
                return new XVector3[] { seg0.Start, seg0.End };
            }

            XVector3 dir0 = seg0.End - seg0.Start;
            XVector3 dir1 = seg1.End - seg1.Start;

            // The lines are built from the full segment vectors, and the [0,1] test below treats s
            // and t as fractions along each segment. The directions are normalized only
            // afterwards, for the parallel test and the overlap projections.
            XLine3 t0 = new XLine3(seg0.Start, dir0);
            XLine3 t1 = new XLine3(seg1.Start, dir1);

            double len0 = dir0.Length();
            dir0.Normalize();
            double len1 = dir1.Length();
            dir1.Normalize();

            double s, t;
            double dis = XLine3.SquardDistance(t0, t1, out s, out t);
            // dis is a squared distance compared against PRECISION, so lines count as meeting when
            // they pass within about 0.00316 of each other; farther apart they cannot intersect
            // and null is returned.
            if (-XMathHelper.PRECISION < dis && dis < XMathHelper.PRECISION)
                dis = 0;
            else
                return null;

            // Parallel lines that meet are collinear. Their overlap is found by projecting each
            // endpoint onto the other segment and keeping those within 0..length.
            if (IsSame(dir0, dir1) || IsSame(dir0, -dir1))
            {
                List<XVector3> result = new List<XVector3>();
                double t0ms, t0me;
                double t1ms, t1me;

                t0ms = XVector3.Dot(dir0, seg1.Start - seg0.Start);
                if (t0ms >= 0 && t0ms <= len0)
                    result.Add(seg1.Start);
                t0me = XVector3.Dot(dir0, seg1.End - seg0.Start);
                // IndexOf uses exact equality, so it only drops an endpoint already added in
                // identical form. Identical segments return earlier, so this mainly matters when
                // two segments share one endpoint. The result can hold up to four points, or one
                // when the segments just touch.
                if (t0me >= 0 && t0me <= len0)
                    if (result.IndexOf(seg1.End) < 0)
                        result.Add(seg1.End);
                t1ms = XVector3.Dot(dir1, seg0.Start - seg1.Start);
                if (t1ms >= 0 && t1ms <= len1)
                    if (result.IndexOf(seg0.Start) < 0)
                        result.Add(seg0.Start);
                t1me = XVector3.Dot(dir1, seg0.End - seg1.Start);
                if (t1me >= 0 && t1me <= len1)
                    if (result.IndexOf(seg0.End) < 0)
                        result.Add(seg0.End);

                if (result.Count == 0)
                    return null;
                else
                {
                    XVector3[] pickVertexs = new XVector3[result.Count];
                    result.CopyTo(pickVertexs);
                    return pickVertexs;
                }
            }
            else
            {
                // For crossing lines, a closest point outside either segment's parameter range
                // means the segments themselves do not meet.
                if (s < 0 || s > 1 || t < 0 || t > 1) return null;//交点在线段外

                if (dir0 != dir1 && dir0 != -dir1)
                {
                    // An exactly shared endpoint is returned as stored rather than recomputed from
                    // s, which avoids rounding in the product below.
                    if (seg0.Start == seg1.Start || seg0.Start == seg1.End)
                        return new XVector3[] { seg0.Start };
                    if (seg0.End == seg1.Start || seg0.End == seg1.End)
                        return new XVector3[] { seg0.End };
                }
                return new XVector3[] { seg0.Start + s * (seg0.End - seg0.Start) };//线段相交
            }
        }

        /// <summary>
        /// Two points count as the same when they lie within PRECISION of each other; comparing
        /// squared values avoids a square root.
        /// </summary>
        public static bool IsSame(XVector3 s, XVector3 t)
        {
            return (t - s).LengthSquared() <= XMathHelper.PRECISION * XMathHelper.PRECISION;
        }

        public static bool IsSame(ref XVector3 s, ref XVector3 t)
        {
            return (t - s).LengthSquared() <= XMathHelper.PRECISION * XMathHelper.PRECISION;
        }

        /// <summary>
        /// 如果输入时顺序点集，则偏移后为顺序点集
        /// </summary>
        /// <param name="source"></param>
        /// <param name="offset"></param>
        /// <param name="align"></param>
        /// <returns></returns>
        public static bool OffsetPolyline(XVector3[] source, double offset,int align,
            out XVector3[] leftPolyline, out XVector3[] rightPolyline)
        {
            // Both outputs are null whenever false is returned.
            leftPolyline = rightPolyline = null;
            //偏移向量点集转化为二维向量点集
            XVector2[] source2D = new XVector2[source.Length];
            for (int i = 0; i < source.Length; i++)
            {
                source2D[i] = new XVector2(source[i].X, source[i].Y);
            }
            XVector2[] left2D, rigiht2D;
             // The 2D offset decides the result. align and offset are passed through unchanged,
             // and a false from it is returned as is.
             bool bRes = XGeometry2Helper.OffsetPolyline(source2D, offset, align, 
                 out left2D, out rigiht2D);
             if (!bRes)
                 return false;
             leftPolyline = new XVector3[left2D.Length];
             rightPolyline = new XVector3[rigiht2D.Length];
             // Z is taken from the source point at the same index, so each offset point is assumed
             // to match source[i]. Both outputs are filled over leftPolyline's length.
             for (int i = 0; i < leftPolyline.Length; i++)
             {
                 leftPolyline[i] = new XVector3(left2D[i].X, left2D[i].Y, source[i].Z);
                 rightPolyline[i] = new XVector3(rigiht2D[i].X, rigiht2D[i].Y, source[i].Z);
             }
            return true;
        }

        public static bool OffsetPolyline(List<XVector3> source, double offset,double angle, out XVector3[] offsetPolyline)
        {
            XVector3 up = new XVector3(1, 0, 0);
            XVector3 right = XVector3.UnitZ;
            //计算第一极点的上方向 和 法向方向
            XVector3 dir = XVector3.Normalize(source[1] - source[0]);
            // source needs at least two points. When the first segment is nearly parallel to Z
            // (|cos| ≥ 0.999), dir × Z would degenerate, so up stays the X axis.
            double cosin = XVector3.Dot(dir, XVector3.UnitZ);//垂直
            if (Math.Abs(cosin) < 0.999)//非平行
            {
                
                up = XVector3.Normalize(XVector3.Cross(dir, XVector3.UnitZ));
            }
            right = XVector3.Normalize(XVector3.Cross(up, dir));
            // angle rotates the offset direction from up toward right. For example, 0 gives up and
            // π/2 gives right. The first offset point is source[0] moved offset along it.
            XVector3 ndir = right * Math.Sin(angle) + up * Math.Cos(angle);
            ndir.Normalize();

            XVector3 fPt = XMathHelper.Round(source[0] + ndir * offset);
            List<XVector3> outLine = new List<XVector3>();
            outLine.Add(fPt);

            XVector3 prevPos = source[0];
            for (int i = 1; i < source.Count;i++)
            {
                XVector3 opos = prevPos;
                XVector3 pos = source[i];
                // Points within 0.0001 of the previous vertex are skipped without updating
                // prevPos, so the next segment is measured from the last kept vertex.
                if (XVector3.Distance(opos,pos) < 0.0001)//同一点跳过
                    continue;
                XVector3 tdir = XVector3.Normalize(pos - opos);
                if (i == source.Count - 1)//最后一个点
                {
                    // At the last vertex the offset point is slid along the final segment
                    // direction to the plane through that vertex perpendicular to the segment, so
                    // the offset ends squarely.
                    XPlane plane = XPlane.FromPointNormal(pos, tdir);
                    //获得最后一个点
                    prevPos = pos;
                    double? w;
                    plane.IntersectsLine(fPt,tdir,out w);
                    if (w != null)
                    {
                        fPt = XMathHelper.Round(fPt + tdir * (double)w);
                        outLine.Add(fPt);
                    }
                }
                else
                {
                    XVector3 nPt = source[i + 1];
                    XVector3 ndiro = nPt - pos;
                    XVector3 dirprevo = opos - pos;
                    ndiro.Normalize();
                    dirprevo.Normalize();
                    if (ndiro == XVector3.Zero || dirprevo == XVector3.Zero)//线段存在重合点
                        continue;
                    XPlane cut;
                    // Nearly collinear or reversing segments have no usable bisector, so the cut
                    // plane is just perpendicular to the next segment.
                    if (Math.Abs(XVector3.Dot(dirprevo,ndiro))>0.9999)//两向量角度数为0 构建切割平面
                    {
                        cut = XPlane.FromPointNormal(pos, ndiro);
                    }
                    else
                    {
                        //构建切面 平分角度
                        XVector3 no = ndiro + dirprevo;
                        XVector3 bno = XVector3.Cross(dirprevo, ndiro);
                        cut = new XPlane(pos, pos +  no, pos + bno);
                    }
                    //计算offset 与切面的交点
                    prevPos = pos;
                    double? w;
                    cut.IntersectsLine(fPt,tdir,out w);
                    // If the offset line runs parallel to the cut plane, no point is added for
                    // this vertex and fPt stays where it was.
                    if (w != null)
                    {
                        fPt = XMathHelper.Round(fPt + tdir * (double)w);
                        outLine.Add(fPt);
                    }
                }
            }
            // true is returned even when intermediate vertices added no point.
            offsetPolyline = new XVector3[outLine.Count];
            outLine.CopyTo(offsetPolyline);
            return true;
        }

        /// <summary>
        /// 沿着路径扫描生成路径
        /// </summary>
        /// <param name="section">截面轮廓(顺序的离散点集 不允许为空)</param>
        /// <param name="up">全局的 二维局部坐标系的 U V分量所在的平面的法向量 不允许指向零矢量</param>
        /// <param name="uAxis">全局的 二维局部坐标系的 U分量 不允许指向零矢量</param>
        /// <param name="path">路径（扫描路径离散结点 不允许为空）</param>
        /// <param name="isClose">是否路径结果闭环 </param>
        /// <returns>扫描生成的路径</returns>
        public static List<List<XVector3>> Loft(List<XVector2> section, XVector3 up, XVector3 uAxis, List<XVector3> path, bool isClose)
        {
            List<List<XVector3>> result = new List<List<XVector3>>();
            //生成每一个路径端面 （闭合路径除了起点和终点)
            for (int i = 0; i < path.Count; i++)
            {
                XVector3 pprei, pi, ppnexti;
                // The indices wrap with modulo, so on a closed path the first node's previous
                // point is the last node, and the last node's next point is the first.
                int iPrev = (i - 1 + path.Count) % path.Count;
                int iNext = (i + 1) % path.Count;
                pprei = path[iPrev];
                pi = path[i];
                ppnexti = path[iNext];
                
                XVector3 dir,dirN;
                // At the ends of an open path only one segment exists, so dir and dirN are equal
                // and the section there is square to that segment. Interior nodes, and every node
                // of a closed path, use both neighbouring segments.
                if (!isClose)
                {
                    if (i == 0)
                    {
                        dirN = dir = ppnexti - pi;
                       
                    }
                    else if (i == path.Count - 1)
                    {
                        dirN = dir = pi - pprei;
                    }
                    else
                    {
                        dir = pi - pprei;
                        dirN = ppnexti - pi;

                    }
                }
                else
                {
                    dir = pi - pprei;
                    dirN = ppnexti - pi;
                }
                dir.Normalize();
                dirN.Normalize();

                //将单位化的局部坐标系的UV 轴定向的与总体坐标系保持一致 为扫描轴再次定向作基础
                XVector3 dir_u, dir_v;
                // Frames for the incoming and outgoing directions share the same up and uAxis
                // reference, so averaging their U and V axes below gives axes that bisect the
                // corner.
                GetUVFormArbitraryNormal(dir, up, uAxis, out dir_u, out dir_v);
                XVector3 dirN_u, dirN_v;
                GetUVFormArbitraryNormal(dirN, up, uAxis, out dirN_u, out dirN_v);
                //扫描轴再次定向的作为新的局部坐标系的U V 坐标轴
                XVector3 duv0 = XVector3.Normalize(dir_u + dirN_u);
                XVector3 duv1 = XVector3.Normalize(dir_v + dirN_v);
                //X Y 向量的放大比例
                double lenX, lenY;
                // lenY is the parameter on the line through pi along duv0 reported by
                // XLine3.SquardDistance against the line offset by dir_u along dir. It scales duv0
                // to that meeting point, stretching the mitred section to match the path width.
                // The same is done for V below.
                XLine3.SquardDistance(new XLine3(pi + dir_u, dir), new XLine3(pi, duv0), out lenX, out lenY);

                duv0 *= lenY;

                XLine3.SquardDistance(new XLine3(pi + dir_v, dir), new XLine3(pi, duv1), out lenX, out lenY);
                //计算出与 路径法向相交的端面法向量到其交点的缩放比例
                duv1 *= lenY;
                

                List<XVector3> bufSection = new List<XVector3>(); 
                for (int j = 0; j < section.Count; j++)//生成截面
                {
                    // Each 2D section point maps to pi + X·duv0 + Y·duv1, giving one 3D ring per
                    // path node in section order.
                    bufSection.Add(duv0 * section[j].X + duv1 * section[j].Y + pi);
                }
               
                result.Add(bufSection);
            }
            if (isClose)//闭环就意味着起点和终点为同样的截面
            {
                // The first ring's list is appended again rather than copied, so a closed result
                // has path.Count + 1 rings whose first and last entries are the same list.
                result.Add(result[0]);
            }
            return result;
        }

        /// <summary>
        /// 获得与 全局 uv向量定向的矢量uv （除了法向和欧定义的坐标系的Z轴方向平行外 完全定向）
        /// </summary>
        /// <param name="arbitraryNormal">欧定义的坐标系的 Z轴方向（不允许为零矢量） </param>
        /// <param name="defZAxis">用户邋定义的Z轴方向矢量（此参考轴与欧定义的坐标系的Z轴代表同一个方向 不允许为零矢量）</param>
        /// <param name="defUAxis">用户定义的U轴方向矢量（不允许为零矢量）</param>
        /// <param name="uAxis">当Z轴方向平行时为 defUAxis  或者与欧定义的坐标系的UV构成右手坐标系的U轴</param>
        /// <param name="vAxis">当Z轴方向平行时为 与defZAxis与defUAxis构成右手坐标系的向量 或者与欧定义的坐标系的UV构成右手坐标系的V轴</param>
        public static void GetUVFormArbitraryNormal(XVector3 arbitraryNormal,
            XVector3 defZAxis,XVector3 defUAxis, out XVector3 uAxis, out XVector3 vAxis)
        {
            //如果乙坐标系的Z轴平行 则取U轴与其平行结果
            double cosin = XVector3.Dot(defZAxis, arbitraryNormal);
            // The 0.9999 threshold only reads as near-parallel when both vectors are unit length.
            // In that case n × defZ would vanish, so defUAxis is used directly and V comes from
            // defUAxis × defZAxis.
            if (Math.Abs(cosin) > 0.9999)//平行
            {
                uAxis = defUAxis;
                vAxis = XVector3.Normalize(XVector3.Cross(defUAxis,defZAxis));
            }
            else
            {
                // U is taken perpendicular to both the normal and defZAxis, and V completes the
                // frame as U × normal. Both are normalized, but the parallel branch passes
                // defUAxis through unnormalized.
                uAxis = XVector3.Normalize(XVector3.Cross(arbitraryNormal, defZAxis));
                vAxis = XVector3.Normalize(XVector3.Cross(uAxis, arbitraryNormal));
            }
        }

        /// <summary>
        /// 通过指定法向计算新的uv轴
        /// 方法：  当法向量与z轴正负方向近于平行时，通过y轴与法向量的外积计算u轴
        ///         否则， 通过z轴与法向量的外积计算u轴，然后通过外积计算v轴
        /// </summary>
        /// <param name="normal">新Z轴(法相)方向</param>
        /// <param name="udir">返回新的u轴方向</param>
        /// <param name="vdir">返回新的v轴方向</param>
        public static void GetArbitraryAxis(XVector3 normal, out XVector3 udir, out XVector3 vdir)
        {
            // If the plane is horizontal (the normal is (0,0,1) or (0,0,-1) normalized
            // to some error tolerance) the uref is the y axis. Otherwise it is the z axis:
            const double TOL = 1.0 / 64.0;
            // A normal within 1/64 of ±Z in both X and Y is crossed with the Y axis; any other
            // normal is crossed with Z. This keeps the cross product from nearing zero.
            if (Math.Abs(normal.X) < TOL && Math.Abs(normal.Y) < TOL)
                udir = XVector3.Cross(new XVector3(0,1,0), normal);
            else
                udir = XVector3.Cross(new XVector3(0,0,1), normal);

            udir.Normalize();
            vdir = XVector3.Cross(normal, udir);
            vdir.Normalize();
        }
    }
}
