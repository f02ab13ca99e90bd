/*
 * Value types for a 3D ray with intersection tests against planes, spheres, bounding boxes and
 * frustums, plus transformation by a matrix. The box and frustum tests are forwarded to those
 * types; the plane and sphere tests are computed here, each in a returning form and a ref/out form
 * with the same arithmetic. Returned distances are parameters along Direction, so they equal true
 * distances only for a unit Direction. Equality compares all six components exactly, with no
 * tolerance.
 */
using System;
using System.Globalization;

namespace Core.XMath
{
    /// <summary>
    /// A mutable struct; copies made by assignment or by passing as a parameter are independent of
    /// the original.
    /// </summary>
    public struct XRay : IEquatable<XRay>
    {
        /// <summary>
        /// 射线的起点
        /// </summary>
        public XVector3 Position;
        /// <summary>
        /// 方向
        /// </summary>
        public XVector3 Direction;
        /// <summary>
        /// 构造函数 可以映射射空间线...
        /// </summary>
        /// <param name="position"></param>
        /// <param name="direction"></param>
        public XRay(XVector3 position, XVector3 direction)
        {
            this.Position = position;
            this.Direction = direction;
        }
        /// <summary>
        /// 与另外的射线比较 如果 两条射线的起点和方向相等则 两条射线相等
        /// </summary>
        /// <param name="other">x射线</param>
        /// <returns>true如果起点相同方向相同</returns>
        public bool Equals(XRay other)
        {
            // Each component is compared with exact floating-point equality, so rays that differ
            // only by rounding are unequal.
            return
                this.Position.X == other.Position.X &&
                this.Position.Y == other.Position.Y &&
                this.Position.Z == other.Position.Z &&
                this.Direction.X == other.Direction.X &&
                this.Direction.Y == other.Direction.Y &&
                this.Direction.Z == other.Direction.Z;
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="obj">x射线</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool result = false;

            // Any object that is not an XRay, including null, compares unequal.
            if (obj != null && obj is XRay)
            {
                result = Equals((XRay)obj);
            }

            return result;
        }
        /// <summary>
        /// 返回射线的Hash值
        /// </summary>
        /// <returns>射线的Hash值</returns>
        public override int GetHashCode()
        {
            // Summing the two component hashes keeps equal rays on equal hashes, as Equals
            // requires.
            return this.Position.GetHashCode() + this.Direction.GetHashCode();
        }
        /// <summary>
        /// 返回射线的字符串表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // CultureInfo.CurrentCulture is used, so the decimal separator in the text depends on
            // the running thread's culture.
            return string.Format(CultureInfo.CurrentCulture, "{{Position:{0} Direction:{1}}}", new object[] { 
                this.Position.ToString(), this.Direction.ToString() });
        }
        /// <summary>
        /// 射线是否与包围体相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="box">包围体</param>
        /// <returns></returns>
        public double? Intersects(XBoundingBox box)
        {
            return box.Intersects(this);
        }
        /// <summary>
        /// 射线是否与包围体相交 如果相交 方法返回射线射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="box">能与射线相交的矩形</param>
        /// <param name="result"></param>
        public void Intersects(ref XBoundingBox box, out Nullable<double> result)
        {
            // The ref form lets the box test take this ray without copying it into a parameter.
            box.Intersects(ref this, out result);
        }
        /// <summary>
        /// 射线是否与边界视景体相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="frustum">边界视景体</param>
        /// <returns>相交距离</returns>
        public double? Intersects(XBoundingFrustum frustum)
        {
            // The frustum argument is checked for null before the call is forwarded.
            if (frustum == null)
            {
                throw new ArgumentNullException("frustum");
            }
            return frustum.Intersects(this);
        }
        /// <summary>
        /// 射线是否与平面相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="plane">平面</param>
        /// <returns>是否与射线相交，如果不相交 null，相交 返回当前射线的起始位置到平面的距离</returns>
        public double? Intersects(XPlane plane)
        {
            // A near-zero dot of Direction with the plane normal means the ray runs parallel to
            // the plane, so there is no single hit.
            double direcDotNormal = plane.Normal.X * this.Direction.X + plane.Normal.Y * this.Direction.Y + plane.Normal.Z * this.Direction.Z;//计算射线与法向量的点积 得数==0 平行...

            //Direction is parallel to the plane.  No intersection.
            if (Math.Abs(direcDotNormal) < XMathHelper.PRECISION)
            {
                return null;
            }
            else
            {
                //计算射线位置到原点
                double nDotPt = plane.Normal.X * this.Position.X + plane.Normal.Y * this.Position.Y +
                                plane.Normal.Z * this.Position.Z;
                // Solving n·(P + tD) + D = 0 gives t. Example: the plane z = 5 (normal (0,0,1), D
                // = −5) and a ray from the origin along (0,0,1) give t = 5; along (0,0,2) the same
                // plane gives 2.5.
                double t = (-plane.D - nDotPt) / direcDotNormal;

                //t<0 射线方向不相交 如果t<-error 射线长度不足...
                if (t < 0)
                {
                    // A hit just behind the origin, within PRECISION, is treated as the origin
                    // lying on the plane and snapped to 0. Anything farther behind is a miss.
                    if (t < -XMathHelper.PRECISION)
                    {
                        return null;
                    }
                    t = 0f;
                }
                return t;
            }
        }
        /// <summary>
        /// 射线是否与平面相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="plane">平面</param>
        /// <param name="result"></param>
        public void Intersects(ref XPlane plane, out Nullable<double> result)
        {
            double direcDotNormal = plane.Normal.X * this.Direction.X + plane.Normal.Y * this.Direction.Y + plane.Normal.Z * this.Direction.Z;

           //Direction is parallel to the plane.  No intersection.
            if (Math.Abs(direcDotNormal) < XMathHelper.PRECISION)
            {
                result = null;
            }
            else
            {
                //计算射线位置到原点
                double nDotPt = plane.Normal.X * this.Position.X + plane.Normal.Y * this.Position.Y +
                                plane.Normal.Z * this.Position.Z;
                //计算射线位置到平面的距离
                double t = (-plane.D - nDotPt) / direcDotNormal;

                //t<0 射线方向不相交 如果t<-error 射线长度不足...
                if (t < 0)
                {
                    if (t < -XMathHelper.PRECISION)
                    {
                        result = null;
                        return;
                    }
                    t = 0;
                }
                result = t;
            }
        }
        /// <summary>
        /// 射线是否与包围球相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="sphere">包围球</param>
        /// <returns>是否与射线相交，如果不相交 null，相交 返回射线起始位置到包围球的最近距离</returns>
        public double? Intersects(XBoundingSphere sphere)
        {
            double dx = sphere.Center.X - this.Position.X;
            double dy = sphere.Center.Y - this.Position.Y;
            double dz = sphere.Center.Z - this.Position.Z;
            double distanceSquared = dx * dx + dy * dy + dz * dz;
            double radiusSquared = sphere.Radius * sphere.Radius;

            //射线起始位置在包围球内
            if (distanceSquared <= radiusSquared)
            {
                // An origin on or inside the sphere reports a hit at distance 0.
                return 0;
            }

            // projection is the distance along Direction to the point nearest the centre, assuming
            // unit Direction. A negative value means the sphere centre lies behind an outside
            // origin.
            double projection = dx * this.Direction.X + dy * this.Direction.Y + dz * this.Direction.Z;
            if (projection < 0)
            {
                return null;
            }
            // By Pythagoras this is the squared distance from the centre to the ray line. If it
            // exceeds the squared radius, the line misses the sphere.
            double perpendicularSquared = distanceSquared - projection * projection;
            if (perpendicularSquared > radiusSquared)
            {
                return null;
            }
            double halfChord = (double)Math.Sqrt((double)(radiusSquared - perpendicularSquared));
            // Stepping back half the chord from the nearest point gives the first surface hit.
            // Example: centre (0,0,10), radius 2, and a ray from the origin along +Z give
            // projection 10, perpendicular 0 and a result of 8.
            return (projection - halfChord);
        }
        /// <summary>
        /// 射线是否与包围球相交 如果相交 返回射线起始位置到相交平面的距离
        /// </summary>
        /// <param name="sphere">包围球</param>
        /// <param name="result"></param>
        public void Intersects(ref XBoundingSphere sphere, out Nullable<double> result)
        {
            double dx = sphere.Center.X - this.Position.X;
            double dy = sphere.Center.Y - this.Position.Y;
            double dz = sphere.Center.Z - this.Position.Z;
            double distanceSquared = dx * dx + dy * dy + dz * dz;
            double radiusSquared = sphere.Radius * sphere.Radius;
            if (distanceSquared <= radiusSquared)
            {
                result = 0;
            }
            else
            {
                // result starts as null and is overwritten only when both the projection test and
                // the perpendicular test pass, matching the returning overload.
                result = null;
                double projection = dx * this.Direction.X + dy * this.Direction.Y + dz * this.Direction.Z;
                if (projection >= 0)
                {
                    double perpendicularSquared = distanceSquared - projection * projection;
                    if (perpendicularSquared <= radiusSquared)
                    {
                        double halfChord =  Math.Sqrt(radiusSquared - perpendicularSquared);
                        result = projection - halfChord;
                    }
                }
            }
        }
        /// <summary>
        /// 射线相等
        /// </summary>
        /// <param name="a">x射线</param>
        /// <param name="b">x射线</param>
        /// <returns>true 射线相等</returns>
        public static bool operator ==(XRay a, XRay b)
        {
            // Equality is exact, component by component, and agrees with Equals.
            return
                a.Position.X == b.Position.X &&
                a.Position.Y == b.Position.Y &&
                a.Position.Z == b.Position.Z &&
                a.Direction.X == b.Direction.X &&
                a.Direction.Y == b.Direction.Y &&
                a.Direction.Z == b.Direction.Z;
        }
        /// <summary>
        /// 射线不相同
        /// </summary>
        /// <param name="a">x射线</param>
        /// <param name="b">x射线</param>
        /// <returns>true 射线不相同</returns>
        public static bool operator !=(XRay a, XRay b)
        {
            if (
                a.Position.X == b.Position.X &&
                a.Position.Y == b.Position.Y &&
                a.Position.Z == b.Position.Z &&
                a.Direction.X == b.Direction.X &&
                a.Direction.Y == b.Direction.Y &&
                a.Direction.Z == b.Direction.Z)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 根据变换矩阵获得变换射线
        /// </summary>
        /// <param name="ray">变换射线</param>
        /// <param name="matrix">变换矩阵</param>
        /// <returns>变换后的射线</returns>
        public static XRay operator *(XRay ray, XMatrix matrix)
        {
            // Position is transformed as a point, which includes translation, and Direction as a
            // normal without translation. The ray is a value copy, so the caller's ray is
            // unchanged.
            ray.Position = XVector3.Transform(ray.Position, matrix);
            ray.Direction = XVector3.TransformNormal(ray.Direction, matrix);
            return ray;
        }

        /// <summary>
        /// 根据变换矩阵获得变换射线
        /// </summary>
        /// <param name="ray">变换射线</param>
        /// <param name="matrix">变换矩阵</param>
        /// <returns>变换后的射线</returns>
        public static XRay operator *(XMatrix matrix, XRay ray)
        {
            // The result is the same in either operand order; both apply matrix to the ray in the
            // same way.
            ray.Position = XVector3.Transform(ray.Position, matrix);
            ray.Direction = XVector3.TransformNormal(ray.Direction, matrix);
            return ray;
        }
    }
}
