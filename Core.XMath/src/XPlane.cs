using System;

namespace Core.XMath
{
    /// <summary>
    /// 平面 Normal·P + D = 0
    /// </summary>
    public struct XPlane
    {
        public XVector3 Normal;
        public double D;

        /// <summary>
        /// 过三点的平面，法向为 (point2 - point1) × (point3 - point1) 的单位向量
        /// </summary>
        public XPlane(XVector3 point1, XVector3 point2, XVector3 point3)
        {
            Normal = XVector3.Normalize(XVector3.Cross(point2 - point1, point3 - point1));
            D = -XVector3.Dot(Normal, point1);
        }

        /// <summary>
        /// 过一点且法向为 normal 的平面（normal 按原样保存）
        /// </summary>
        public static XPlane FromPointNormal(XVector3 point, XVector3 normal)
        {
            XPlane plane;
            plane.Normal = normal;
            plane.D = -XVector3.Dot(normal, point);
            return plane;
        }

        /// <summary>
        /// 直线 position + t * direction 与平面的交点参数 t（t 可为负）；与平面平行时为 null
        /// </summary>
        public void IntersectsLine(XVector3 position, XVector3 direction, out double? t)
        {
            double dot = XVector3.Dot(Normal, direction);
            if (Math.Abs(dot) < XMathHelper.PRECISION)
                t = null;
            else
                t = -(XVector3.Dot(Normal, position) + D) / dot;
        }
    }
}
