/*
 * Value type for a 2D ray made of a start point and a direction, with exact component-wise
 * equality, hashing and text formatting. It has no intersection or transform members; those exist
 * only on the 3D XRay. Direction is stored as given, with no normalization.
 */
using System;
using System.Globalization;

namespace Core.XMath
{
    /// <summary>
    /// A mutable struct, so assignment yields an independent copy.
    /// </summary>
    public struct XRay2 : IEquatable<XRay2>
    {
        /// <summary>
        /// 射线的起点
        /// </summary>
        public XVector2 Position;
        /// <summary>
        /// 方向
        /// </summary>
        public XVector2 Direction;

        /// <summary>
        /// 构造函数 可以映射射空间线...
        /// </summary>
        /// <param name="position"></param>
        /// <param name="direction"></param>
        public XRay2(XVector2 position, XVector2 direction)
        {
            this.Position = position;
            this.Direction = direction;
        }

        /// <summary>
        /// 与另外的射线比较 如果 两条射线的起点和方向相等则 两条射线相等
        /// </summary>
        /// <param name="other">x射线</param>
        /// <returns>true如果起点相同方向相同</returns>
        public bool Equals(XRay2 other)
        {
            // All four components are compared exactly, with no PRECISION tolerance.
            return
                this.Position.X == other.Position.X &&
                this.Position.Y == other.Position.Y &&
                this.Direction.X == other.Direction.X &&
                this.Direction.Y == other.Direction.Y;
        }
        /// <summary>
        /// 比较
        /// </summary>
        /// <param name="obj">x射线</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            bool result = false;

            // A null or non-XRay2 argument returns false.
            if (obj != null && obj is XRay2)
            {
                result = Equals((XRay2)obj);
            }

            return result;
        }
        /// <summary>
        /// 返回射线的Hash值
        /// </summary>
        /// <returns>射线的Hash值</returns>
        public override int GetHashCode()
        {
            // Adding the position and direction hashes keeps equal rays on equal hashes.
            return this.Position.GetHashCode() + this.Direction.GetHashCode();
        }
        /// <summary>
        /// 返回射线的字符串表示
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Number formatting follows the current culture.
            return string.Format(CultureInfo.CurrentCulture, "{{Position:{0} Direction:{1}}}", new object[] { 
                this.Position.ToString(), this.Direction.ToString() });
        }

        /// <summary>
        /// 射线相等
        /// </summary>
        /// <param name="a">x射线</param>
        /// <param name="b">x射线</param>
        /// <returns>true 射线相等</returns>
        public static bool operator ==(XRay2 a, XRay2 b)
        {
            return
                a.Position.X == b.Position.X &&
                a.Position.Y == b.Position.Y &&
                a.Direction.X == b.Direction.X &&
                a.Direction.Y == b.Direction.Y;
        }
        /// <summary>
        /// 射线不相同
        /// </summary>
        /// <param name="a">x射线</param>
        /// <param name="b">x射线</param>
        /// <returns>true 射线不相同</returns>
        public static bool operator !=(XRay2 a, XRay2 b)
        {
            // Returns the negation of == over the same four exact comparisons.
            if (a.Position.X == b.Position.X &&
                a.Position.Y == b.Position.Y &&
                a.Direction.X == b.Direction.X &&
                a.Direction.Y == b.Direction.Y)
            {
                return false;
            }

            return true;
        }
    }
}
