/*
 * Represents a box in 3D as a centre, three direction vectors and a half-size along each, and
 * answers geometric questions about it. Corners come from GetVertex, which adds or subtracts each
 * axis scaled by its extent. The corner properties, face planes, GetVs and the nearest-corner
 * searches are all built on those corners. CheckIntersect runs a separating-axis test on two
 * boxes. The GetMinDist_* methods pick pairs of corners from two boxes according to how their
 * first axes are turned, and return the shortest offset found through a shared running minimum;
 * GetMatrix and Transform convert between a box and a matrix.
 */
using System;

namespace Core.XMath
{
    //_____________________________________________________________
    // Note: 该类的变量未封装
    //_____________________________________________________________
    public struct XOrientedBox3
	{
		/// <summary>
		/// Direction of each box axis, indexed 0 to 2; every method here indexes all three slots,
		/// so the array needs three entries. The struct holds only a reference, so a copied box
		/// shares this array, and writing Axes[i] through the copy also changes the original.
		/// Extents only measure distances when these vectors are unit length, as Empty, Identity
		/// and Transform produce.
		/// </summary>
		public XVector3[] Axes;
		/// <summary>
		/// Middle point of the box; copied by value with the struct, unlike the two arrays.
		/// </summary>
		public XVector3 Center;
		/// <summary>
		/// Half the box's size along each matching axis, so a face lies Extents[i] away from Center
		/// along Axes[i]; Identity's 0.5 values give a cube of side 1. Shared between copies like
		/// Axes.
		/// </summary>
		public double[] Extents;

        /// <summary>
        /// True for a default-constructed box, whose Extents is null, and for a box whose three
        /// extents are all exactly zero; a flat box such as {2, 3, 0} is not empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // && binds tighter than ||, so the null check short-circuits before any index is
                // read.
                return Extents == null || Extents[0] == 0 && Extents[1] == 0 && Extents[2] == 0;
            }
        }

        /// <summary>
        /// Builds a zero-size box at the origin with world-aligned axes, so IsEmpty holds for it.
        /// Unlike default(XOrientedBox3), its arrays are allocated, so members that index Axes or
        /// Extents find three entries. Each read allocates new arrays, so a caller may change them
        /// without affecting other reads.
        /// </summary>
        public static XOrientedBox3 Empty
        {
            get
            {
                XOrientedBox3 obbox = new XOrientedBox3();
                obbox.Axes = new XVector3[] { new XVector3(1, 0,0 ), new XVector3(0, 1, 0), new XVector3(0, 0, 1) };
                obbox.Center = XVector3.Zero;
                obbox.Extents = new double[3];
                return obbox;
            }
        }
        
        /// <summary>
        /// A cube of side 1 centred on the origin with world-aligned axes; GetMatrix on it combines
        /// a scale of 2 × 0.5 = 1, the identity orientation and a zero translation.
        /// </summary>
        public static XOrientedBox3 Identity
        {
            get
            {
                return new XOrientedBox3()
                {
                    Axes = new XVector3[] { new XVector3(1, 0, 0), new XVector3(0, 1, 0), new XVector3(0, 0, 1) },
                    Center = XVector3.Zero,
                    Extents = new double[] { 0.5, 0.5, 0.5 },
                };
            }
        }
        //_____________________________________________________________
        // Note: 判断物体是否相交
        //_____________________________________________________________
        public static bool CheckIntersect(ref XOrientedBox3 rkBox0, ref XOrientedBox3 rkBox1)
        {
            // Separating-axis test: the boxes are disjoint when, on some line, the distance
            // between their centres' projections exceeds the sum of the boxes' projected
            // half-widths. Fifteen lines are tried: the three axes of each box and the nine cross
            // products of one axis from each. It returns false at the first separating line and
            // true only if none separates, so boxes that just touch count as intersecting. Both
            // boxes are passed by ref only to avoid copying; neither is modified.
            XVector3[] Axis0 = rkBox0.Axes;
            XVector3[] Axis1 = rkBox1.Axes;
            double[] Extend0 = rkBox0.Extents;
            double[] Extend1 = rkBox1.Extents;

            // Vector between the centres; its projection on each test line is compared with the
            // summed radii.
            XVector3 kDiff = rkBox1.Center - rkBox0.Center;
            // aafC[i,j] holds Axes0[i]·Axes1[j], which gives box 1's axes in box 0's frame.
            // aafAbsC keeps the absolute values used for radii, and afAdX_D1[i] holds the centre
            // offset along Axes0[i].
            double[,] aafC = new double[3, 3];
            double[,] aafAbsC = new double[3, 3];
            double[] afAdX_D1 = new double[3];
            double fR0, fR1, fR;

            // Axis[0]
            aafC[0, 0] = XVector3.Dot(Axis0[0], Axis1[0]);
            // Row 0 of the three caches is filled here, and rows 1 and 2 are filled in the next
            // two blocks. The box-1 axis tests read whole columns, and the cross-product tests
            // read any entry, so these three blocks must stay first.
            aafC[0, 1] = XVector3.Dot(Axis0[0], Axis1[1]);
            aafC[0, 2] = XVector3.Dot(Axis0[0], Axis1[2]);
            afAdX_D1[0] = XVector3.Dot(Axis0[0], kDiff);
            aafAbsC[0, 0] = System.Math.Abs(aafC[0, 0]);
            aafAbsC[0, 1] = System.Math.Abs(aafC[0, 1]);
            aafAbsC[0, 2] = System.Math.Abs(aafC[0, 2]);
            double fAdX = System.Math.Abs(afAdX_D1[0]);
            // Radius of box 1 on Axes0[0]: each half-extent times how far that axis leans onto the
            // line. Example: box 1 turned 45° about Axes0[2] with extents {1,1,1} gives 0.707 +
            // 0.707 + 0 ≈ 1.414, while box 0's radius on its own axis is just Extend0[0].
            fR1 = Extend1[0] * aafAbsC[0, 0] + Extend1[1] * aafAbsC[0, 1] + Extend1[2] * aafAbsC[0, 2];
            fR = Extend0[0] + fR1;
            // Example: centres 3 apart along Axes0[0], Extend0[0] = 1 and the 1.414 above give 3 >
            // 2.414, so false is returned before any other line is tried.
            if (fAdX > fR)
                return false;

            // Axis[1]
            aafC[1, 0] = XVector3.Dot(Axis0[1], Axis1[0]);
            aafC[1, 1] = XVector3.Dot(Axis0[1], Axis1[1]);
            aafC[1, 2] = XVector3.Dot(Axis0[1], Axis1[2]);
            afAdX_D1[1] = XVector3.Dot(Axis0[1], kDiff);
            aafAbsC[1, 0] = System.Math.Abs(aafC[1, 0]);
            aafAbsC[1, 1] = System.Math.Abs(aafC[1, 1]);
            aafAbsC[1, 2] = System.Math.Abs(aafC[1, 2]);
            fAdX = System.Math.Abs(afAdX_D1[1]);
            fR1 = Extend1[0] * aafAbsC[1, 0] + Extend1[1] * aafAbsC[1, 1] + Extend1[2] * aafAbsC[1, 2];
            fR = Extend0[1] + fR1;
            if (fAdX > fR)
                return false;

            // Axis[2]
            aafC[2, 0] = XVector3.Dot(Axis0[2], Axis1[0]);
            aafC[2, 1] = XVector3.Dot(Axis0[2], Axis1[1]);
            aafC[2, 2] = XVector3.Dot(Axis0[2], Axis1[2]);
            afAdX_D1[2] = XVector3.Dot(Axis0[2], kDiff);
            aafAbsC[2, 0] = System.Math.Abs(aafC[2, 0]);
            aafAbsC[2, 1] = System.Math.Abs(aafC[2, 1]);
            aafAbsC[2, 2] = System.Math.Abs(aafC[2, 2]);
            fAdX = System.Math.Abs(afAdX_D1[2]);
            fR1 = Extend1[0] * aafAbsC[2, 0] + Extend1[1] * aafAbsC[2, 1] + Extend1[2] * aafAbsC[2, 2];
            fR = Extend0[2] + fR1;
            if (fAdX > fR)
                return false;

            // Axis1[0]
            fAdX = System.Math.Abs(XVector3.Dot(Axis1[0], kDiff));
            // Box 0's radius on Axes1[0] reuses column 0 of aafAbsC, because Axes0[i]·Axes1[0] is
            // the dot product already taken; the centre offset along an Axes1 line has no cached
            // value and is computed directly.
            fR0 = Extend0[0] * aafAbsC[0, 0] + Extend0[1] * aafAbsC[1, 0] + Extend0[2] * aafAbsC[2, 0];
            fR = fR0 + Extend1[0];
            if (fAdX > fR)
                return false;

            // Axis1[1]
            fAdX = System.Math.Abs(XVector3.Dot(Axis1[1], kDiff));
            fR0 = Extend0[0] * aafAbsC[0, 1] + Extend0[1] * aafAbsC[1, 1] + Extend0[2] * aafAbsC[2, 1];
            fR = fR0 + Extend1[1];
            if (fAdX > fR)
                return false;

            // Axis1[2]
            fAdX = System.Math.Abs(XVector3.Dot(Axis1[2], kDiff));
            fR0 = Extend0[0] * aafAbsC[0, 2] + Extend0[1] * aafAbsC[1, 2] + Extend0[2] * aafAbsC[2, 2];
            fR = fR0 + Extend1[2];
            if (fAdX > fR)
                return false;



            // Axis0[0] x Axis1[0]
            fAdX = System.Math.Abs(afAdX_D1[2] * aafC[1, 0] - afAdX_D1[1] * aafC[2, 0]);
            // For L = Axes0[0] × Axes1[0], written in box 0's frame as (0, −C[2,0], C[1,0]), the
            // offset D·L equals D0[2]·C[1,0] − D0[1]·C[2,0], so no cross product is formed when
            // box 0's axes are orthonormal. Each radius uses that box's two other axes, weighted
            // by the matching |C| entries.
            fR0 = Extend0[1] * aafAbsC[2, 0] + Extend0[2] * aafAbsC[1, 0];
            fR1 = Extend1[1] * aafAbsC[0, 2] + Extend1[2] * aafAbsC[0, 1];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[0] x Axis1[1]
            fAdX = System.Math.Abs(afAdX_D1[2] * aafC[1, 1] - afAdX_D1[1] * aafC[2, 1]);
            // Same pattern for Axes0[0] × Axes1[1]; every cross-product block reads only cached
            // entries, which is why all nine come after the first three tests.
            fR0 = Extend0[1] * aafAbsC[2, 1] + Extend0[2] * aafAbsC[1, 1];
            fR1 = Extend1[0] * aafAbsC[0, 2] + Extend1[2] * aafAbsC[0, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[0] x Axis1[2]
            fAdX = System.Math.Abs(afAdX_D1[2] * aafC[1, 2] - afAdX_D1[1] * aafC[2, 2]);
            fR0 = Extend0[1] * aafAbsC[2, 2] + Extend0[2] * aafAbsC[1, 2];
            fR1 = Extend1[0] * aafAbsC[0, 1] + Extend1[1] * aafAbsC[0, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;



            // Axis0[1] x Axis1[0]
            fAdX = System.Math.Abs(afAdX_D1[0] * aafC[2, 0] - afAdX_D1[2] * aafC[0, 0]);
            // In the Axes0[1] group, Axes0[1] drops out of its own cross products, so the offsets
            // D0[0] and D0[2] and the rows 2 and 0 take part instead.
            fR0 = Extend0[0] * aafAbsC[2, 0] + Extend0[2] * aafAbsC[0, 0];
            fR1 = Extend1[1] * aafAbsC[1, 2] + Extend1[2] * aafAbsC[1, 1];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[1] x Axis1[1]
            fAdX = System.Math.Abs(afAdX_D1[0] * aafC[2, 1] - afAdX_D1[2] * aafC[0, 1]);
            fR0 = Extend0[0] * aafAbsC[2, 1] + Extend0[2] * aafAbsC[0, 1];
            fR1 = Extend1[0] * aafAbsC[1, 2] + Extend1[2] * aafAbsC[1, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[1] x Axis1[2]
            fAdX = System.Math.Abs(afAdX_D1[0] * aafC[2, 2] - afAdX_D1[2] * aafC[0, 2]);
            fR0 = Extend0[0] * aafAbsC[2, 2] + Extend0[2] * aafAbsC[0, 2];
            fR1 = Extend1[0] * aafAbsC[1, 1] + Extend1[1] * aafAbsC[1, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;



            // Axis0[2] x Axis1[0]
            fAdX = System.Math.Abs(afAdX_D1[1] * aafC[0, 0] - afAdX_D1[0] * aafC[1, 0]);
            // Axes0[2] group: the offsets D0[1] and D0[0] and the rows 0 and 1 take part.
            fR0 = Extend0[0] * aafAbsC[1, 0] + Extend0[1] * aafAbsC[0, 0];
            fR1 = Extend1[1] * aafAbsC[2, 2] + Extend1[2] * aafAbsC[2, 1];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[2] x Axis1[1]
            fAdX = System.Math.Abs(afAdX_D1[1] * aafC[0, 1] - afAdX_D1[0] * aafC[1, 1]);
            fR0 = Extend0[0] * aafAbsC[1, 1] + Extend0[1] * aafAbsC[0, 1];
            fR1 = Extend1[0] * aafAbsC[2, 2] + Extend1[2] * aafAbsC[2, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Axis0[2] x Axis1[2]
            fAdX = System.Math.Abs(afAdX_D1[1] * aafC[0, 2] - afAdX_D1[0] * aafC[1, 2]);
            fR0 = Extend0[0] * aafAbsC[1, 2] + Extend0[1] * aafAbsC[0, 2];
            fR1 = Extend1[0] * aafAbsC[2, 1] + Extend1[1] * aafAbsC[2, 0];
            fR = fR0 + fR1;
            if (fAdX > fR)
                return false;

            // Reached only when none of the fifteen lines separates the boxes.
            return true;
        }

        /// <summary>
        /// Copies Axes[0..2] into the first three rows of an identity matrix and leaves the fourth
        /// row and column as identity, so the result turns points without moving them.
        /// </summary>
        public static XMatrix GetOrientMatrix(XOrientedBox3 obx)
        {
            //T [ ORIENT ]
            XMatrix oin = XMatrix.Identity;
            oin.M11 = obx.Axes[0].X;
            oin.M12 = obx.Axes[0].Y;
            oin.M13 = obx.Axes[0].Z;

            oin.M21 = obx.Axes[1].X;
            oin.M22 = obx.Axes[1].Y;
            oin.M23 = obx.Axes[1].Z;

            oin.M31 = obx.Axes[2].X;
            oin.M32 = obx.Axes[2].Y;
            oin.M33 = obx.Axes[2].Z;
            return oin;
        }

        public static XMatrix GetMatrix(XOrientedBox3 obx)
        {
            //T [ SCALE * ORIENT * POSIT ]
            XMatrix S = XMatrix.CreateScale(obx.Extents[0] * 2, obx.Extents[1] * 2, obx.Extents[2] * 2);
            XMatrix orient = GetOrientMatrix(obx);
            XMatrix P = XMatrix.CreateTranslation(obx.Center);
            // For points multiplied as row vectors, S * orient * P scales first, then turns by the
            // axis rows, then moves to Center.
            return S * orient * P;
        }

        /// <summary>
        /// Instance shortcut that passes a copy of this box to the static overload.
        /// </summary>
        public XMatrix GetMatrix()
        {
            return GetMatrix(this);
        }

        public XMatrix GetOrientMatrix()
        {
            return GetOrientMatrix(this);
        }

        //_____________________________________________________________
        // Note: 得到顶点
        //_____________________________________________________________
        public XVector3 LFB
        {
            // Each corner name has three letters, and each letter fixes one sign passed to
            // GetVertex. The first letter is L for −1 or R for +1 along Axes[0]; the second is F
            // for −1 or K for +1 along Axes[1]; the third is B for −1 or T for +1 along Axes[2].
            // Each read recomputes the corner.
            get { return GetVertex(-1, -1, -1); }
        }
        public XVector3 LKB
        {
            get { return GetVertex(-1, 1, -1); }
        }
        public XVector3 LFT
        {
            get { return GetVertex(-1, -1, 1); }
        }
        public XVector3 LKT
        {
            get { return GetVertex(-1, 1, 1); }
        }
        public XVector3 RFB
        {
            get { return GetVertex(1, -1, -1); }
        }
        public XVector3 RKB
        {
            get { return GetVertex(1, 1, -1); }
        }
        public XVector3 RFT
        {
            get { return GetVertex(1, -1, 1); }
        }
        public XVector3 RKT
        {
            get { return GetVertex(1, 1, 1); }
        }
        public XPlane FrontPlane
        {
            get
            {
                // Each face plane passes through a corner on that face. Its normal is that corner
                // minus the matching corner on the opposite face, so it points away from the box:
                // here LFB − LKB is −2·Extents[1]·Axes[1], which normalizes to −Axes[1].
                return XPlane.FromPointNormal(LFB, XVector3.Normalize(LFB - LKB));
            }
        }
        public XPlane BackPlane
        {
            get
            {
                // Reverse difference, so the normal is +Axes[1] through LKB.
                return XPlane.FromPointNormal(LKB, XVector3.Normalize(LKB - LFB));
            }
        }
        public XPlane RightPlane
        {
            get
            {
                // RKB − LKB runs along +Axes[0]; LeftPlane uses the reverse difference.
                return XPlane.FromPointNormal(RKB, XVector3.Normalize(RKB - LKB));
            }
        }
        public XPlane LeftPlane
        {
            get
            {
                return XPlane.FromPointNormal(LKB, XVector3.Normalize(LKB - RKB));
            }
        }
        public XPlane TopPlane
        {
            // LKT − LKB is +2·Extents[2]·Axes[2], so TopPlane faces along +Axes[2] and BottomPlane
            // faces the other way.
            get { return XPlane.FromPointNormal(LKT, XVector3.Normalize(LKT - LKB)); }
        }
        public XPlane BottomPlane
        {
            get { return XPlane.FromPointNormal(LKB, XVector3.Normalize(LKB - LKT)); }
        }
        public XVector3[] GetVs()
        {
            // All eight corners in the order listed: the Axes[0] sign changes slowest, the Axes[2]
            // sign next, and the Axes[1] sign fastest.
            return new XVector3[] { LFB, LKB, LFT, LKT, RFB, RKB, RFT, RKT };
        }

        //_____________________________________________________________
        // Note: 得到最小长度信息
        //_____________________________________________________________
        private static void GetMinLength(ref double minLen, ref XVector3 offset, XVector3 srcv, XVector3[] tgtvs,
            ref XVector3 o_MinSrc, ref XVector3 o_MinTgt)
        {
            // Tries srcv against every corner in tgtvs through the single-vector overload, which
            // keeps minLen and offset as a running minimum across calls. o_MinSrc and o_MinTgt are
            // overwritten only when a strictly shorter offset is found, so on equal lengths the
            // earlier pair stays. An empty tgtvs changes nothing.
            foreach (XVector3 tgtv in tgtvs)
            {
                // The offset runs from the source corner to the target corner, so srcv + off is
                // tgtv.
                XVector3 off = tgtv - srcv;
                if (GetMinLength(ref minLen, ref offset, off))
                {
                    o_MinSrc = srcv;
                    o_MinTgt = tgtv;
                }
            }
        }
        /// <summary>
        /// Finds the shortest offset between a B corner of src and a B corner of tgt, trying twelve
        /// pairs: four src corners, each against three tgt corners. It returns that offset (target
        /// minus source) and puts the two corners in the out parameters. Each src corner skips one
        /// tgt corner, and the branch decides which one is skipped.
        /// </summary>
        public static XVector3 GetMinDist_BO_BO(XOrientedBox3 src, XOrientedBox3 tgt, 
			out XVector3 srcBottom, out XVector3 tgtBottom)
        {
            // Both corners and off stay zero unless some pair's length falls below minLen;
            // starting at float.MaxValue lets any finite length win.
            srcBottom = tgtBottom = XVector3.Zero;
            double minLen = float.MaxValue;
            XVector3 off = XVector3.Zero;
            // The dot and cross product of the two Axes[0] choose the branch. A dot of at least
            // 0.7 or below −0.7 means the axes point mostly the same way or opposite ways.
            // Otherwise only the sign of the cross product's Y component separates the last two
            // branches, and a Y of exactly 0 falls to the final one.
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            // Aligned axes: each src corner is tried against the three tgt B corners other than
            // its same-named one, e.g. src LFB against tgt RKB, LKB and RFB.
            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);
            }
            else if (dot < -0.7f)
            {
                // Opposed axes: the skipped tgt corner has both of the first two letters flipped,
                // e.g. src RKB is never tried against tgt LFB.
                XVector3 src_v = src.RKB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);
            }
            else if (f.Y > 0.0)
            {
                // Here the skipped corners shift one step around the face: LKB skips LFB, LFB
                // skips RFB, RKB skips LKB and RFB skips RKB.
                XVector3 src_v = src.LKB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);
            }
            else
            {
                // The other turn: RFB skips LFB, RKB skips RFB, LFB skips LKB and LKB skips RKB.
                XVector3 src_v = src.RFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtBottom);

            }
            // The offset from srcBottom to tgtBottom, or zero if no pair beat the start value.
            return off;
        }


        /// <summary>
        /// Pairs each B corner of src with exactly one T corner of tgt, four pairs in all, and
        /// returns the shortest offset with its two corners. The partner is the corner that each
        /// src corner skips in GetMinDist_BO_BO's matching branch, with B swapped for T; e.g. LFB
        /// meets LFT when the axes align and RKT when they are opposed.
        /// </summary>
        public static XVector3 GetMinDist_BO_TI(XOrientedBox3 src, XOrientedBox3 tgt,
			out XVector3 srcBottom, out XVector3 tgtTop)
        {
			srcBottom = tgtTop = XVector3.Zero;
            double minLen = float.MaxValue;
            XVector3 off = XVector3.Zero;
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            // Same branch rule and start value as GetMinDist_BO_BO; aligned axes pair each corner
            // with the same-named T corner.
            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else if (dot < -0.7f)
            {
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else if (f.Y > 0.0)
            {
                // LFB→RFT, RFB→RKT, LKB→LFT and RKB→LKT: the same quarter step seen in
                // GetMinDist_BO_BO.
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else
            {
                // LFB→LKT, RFB→LFT, LKB→RKT and RKB→RFT: the opposite step.
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

            }
            return off;
        }


        /// <summary>
        /// Mirror of GetMinDist_BO_TI: each of src's four T corners meets one tgt B corner by the
        /// same branch mapping. For example, LFT meets LFB, RKB, RFB or LKB in the four branches,
        /// in order.
        /// </summary>
        public static XVector3 GetMinDist_TO_BI(XOrientedBox3 src, XOrientedBox3 tgt,
			out XVector3 srcTop, out XVector3 tgtBottom)
        {
			srcTop = tgtBottom = XVector3.Zero;
            // Starts from Double.MaxValue where its siblings start from float.MaxValue; results
            // differ only for lengths above float.MaxValue.
            double minLen = Double.MaxValue;
            XVector3 off = XVector3.Zero;
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else if (dot < -0.7f)
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else if (f.Y > 0.0)
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

            }
            return off;
        }

		/// <summary>
		/// Same twelve-pair search and skipped corners as GetMinDist_BO_BO, but the targets are
		/// tgt's T corners, so src's B face is measured against tgt's T face.
		/// </summary>
		public static XVector3 GetMinDist_BO_TO(XOrientedBox3 src, XOrientedBox3 tgt,
			out XVector3 srcBottom, out XVector3 tgtTop)
        {
			srcBottom = tgtTop = XVector3.Zero;
            double minLen = float.MaxValue;
            XVector3 off = XVector3.Zero;
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else if (dot < -0.7f)
            {
                XVector3 src_v = src.RKB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else if (f.Y > 0.0)
            {
                XVector3 src_v = src.LKB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RFB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);
            }
            else
            {
                XVector3 src_v = src.RFB;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.RKB;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LFB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

                src_v = src.LKB;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcBottom, ref tgtTop);

            }
            return off;
        }

		/// <summary>
		/// As GetMinDist_BO_TO with the faces swapped: src's T corners against tgt's B corners,
		/// with the skipped corners of GetMinDist_BO_BO.
		/// </summary>
		public static XVector3 GetMinDist_TO_BO(XOrientedBox3 src, XOrientedBox3 tgt,
			out XVector3 srcTop, out XVector3 tgtBottom)
        {
			srcTop = tgtBottom = XVector3.Zero;
            double minLen = float.MaxValue;
            XVector3 off = XVector3.Zero;
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else if (dot < -0.7f)
            {
                XVector3 src_v = src.RKT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else if (f.Y > 0.0)
            {
                XVector3 src_v = src.LKT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);
            }
            else
            {
                XVector3 src_v = src.RFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.RFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RKB, tgt.LKB, tgt.LFB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.RKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RFB, tgt.LFB, tgt.LKB };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtBottom);

            }
            return off;
        }

		/// <summary>
		/// Twelve-pair search between src's T corners and tgt's T corners, with the same skipped
		/// corner in each branch as GetMinDist_BO_BO.
		/// </summary>
		public static XVector3 GetMinDist_TO_TO(XOrientedBox3 src, XOrientedBox3 tgt,
			out XVector3 srcTop, out XVector3 tgtTop)
        {
			srcTop = tgtTop = XVector3.Zero;
            double minLen = float.MaxValue;
            XVector3 off = XVector3.Zero;
            double dot = XVector3.Dot(src.Axes[0], tgt.Axes[0]);
            XVector3 f = XVector3.Cross(src.Axes[0], tgt.Axes[0]);

            if (dot >= 0.7f)
            {
                XVector3 src_v = src.LFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);
            }
            else if (dot < -0.7f)
            {
                XVector3 src_v = src.RKT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);
            }
            else if (f.Y > 0.0)
            {
                XVector3 src_v = src.LKT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RFT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);
            }
            else
            {
                XVector3 src_v = src.RFT;
                XVector3[] tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.RFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.RKT;
                tgt_vs = new XVector3[] { tgt.RKT, tgt.LKT, tgt.LFT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LFT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.RKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

                src_v = src.LKT;
                tgt_vs = new XVector3[] { tgt.RFT, tgt.LFT, tgt.LKT };
                GetMinLength(ref minLen, ref off, src_v, tgt_vs, ref srcTop, ref tgtTop);

            }
            return off;
        }
        
        /// <summary>
        /// Running-minimum step shared by all the searches: it replaces minLen and offset when v is
        /// strictly shorter, and returns true so the caller can record the corners. A NaN length
        /// never compares below, so such an offset is never kept.
        /// </summary>
        private static bool GetMinLength(ref double minLen, ref XVector3 offset, XVector3 v)
        {
            double len = v.Length();
            if (len < minLen)
            {
                minLen = len;
                offset = v;
                return true;
            }
            return false;
        }
        private XVector3 GetVertex(int s0, int s1, int s2)
        {
            // Each sign (−1 or +1) picks a face along that axis; e.g. Center (0,0,0), world axes,
            // extents {1,2,3} and signs (1,−1,1) give (1,−2,3).
            return this.Center + Axes[0] * s0 * Extents[0] + Axes[1] * s1 * Extents[1] + Axes[2] * s2 * Extents[2];
        }

        /// <summary>
        /// Maps the box through a matrix. It transforms the centre and the three face centres
        /// Center + Axes[i]·Extents[i], then rebuilds the axes as unit directions from the new
        /// centre and the extents as distances to those points. Example: a uniform scale by 2 turns
        /// extents {1,2,3} into {2,4,6} and leaves the axes pointing the same way.
        /// </summary>
        public static XOrientedBox3 Transform(XOrientedBox3 source, XMatrix matrix)
        {
            // These read source.Center before it is replaced, so all four transforms must come
            // before the assignment below.
            XVector3 XAsix = XVector3.Transform(source.Center + source.Axes[0] * source.Extents[0], matrix);
            XVector3 YAxis = XVector3.Transform(source.Center + source.Axes[1] * source.Extents[1], matrix);
            XVector3 ZAxis = XVector3.Transform(source.Center + source.Axes[2] * source.Extents[2], matrix);
            XVector3 Center = XVector3.Transform(source.Center, matrix);
            // source is a by-value copy, and its Axes and Extents are replaced by new arrays
            // below, so the caller's box and arrays are left unchanged.
            source.Center = Center;
            source.Axes = new XVector3[] { XVector3.Normalize(XAsix - Center), XVector3.Normalize(YAxis - Center), XVector3.Normalize(ZAxis - Center) };
            // The distance from the new centre becomes the new half-size, so scaling changes the
            // extents, while rotation or translation alone keeps them.
            source.Extents = new double[] { XVector3.Distance(XAsix, Center), XVector3.Distance(YAxis, Center), XVector3.Distance(ZAxis, Center) };
            return source;
        }
	}
}
