/*
 * Holds a sphere as a center and a radius, with no behavior of its own.
 */
namespace Core.XMath
{
    /// <summary>
    /// 包围球
    /// </summary>
    public struct XBoundingSphere
    {
        public XVector3 Center;
        public double Radius;
    }
}
