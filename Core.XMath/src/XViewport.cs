/*
 * Maps between world space and pixel coordinates on a Width × Height screen through a combined
 * world * view * projection matrix. TransformCoordinate does the perspective division in both
 * directions. Equality and hashing use only the size.
 */
namespace Core.XMath
{
    /// <summary>
    /// 屏幕区域（像素）。屏幕 Y 向下，深度 0 为近平面、1 为远平面
    /// </summary>
    public struct XViewport
    {
        public int Width;
        public int Height;

        /// <summary>
        /// 世界点投影到屏幕，Z 为投影深度
        /// </summary>
        public XVector3 Project(XVector3 source, XMatrix projection, XMatrix view, XMatrix world)
        {
            XVector3 v = TransformCoordinate(source, world * view * projection);
            // Clip x from -1 to 1 maps to 0 to Width, and y is flipped so that clip y = 1 lands on
            // row 0. For example, Width 800 and x = 0 give 400.
            return new XVector3((v.X + 1) * 0.5 * Width, (1 - v.Y) * 0.5 * Height, v.Z);
        }

        /// <summary>
        /// 屏幕点（Z 为深度）反投影到世界
        /// </summary>
        public XVector3 Unproject(XVector3 source, XMatrix projection, XMatrix view, XMatrix world)
        {
            // Reverses Project's mapping: source X 400 on Width 800 gives 400 / 800 * 2 - 1 = 0.
            // The inverted matrix then takes the point back to world space.
            XVector3 v = new XVector3(source.X / Width * 2 - 1, 1 - source.Y / Height * 2, source.Z);
            return TransformCoordinate(v, XMatrix.Invert(world * view * projection));
        }

        private static XVector3 TransformCoordinate(XVector3 v, XMatrix m)
        {
            // w is the fourth output component, which XVector3.Transform drops, and dividing by it
            // performs the perspective step.
            double w = v.X * m.M14 + v.Y * m.M24 + v.Z * m.M34 + m.M44;
            return XVector3.Transform(v, m) / w;
        }

        public override bool Equals(object obj)
        {
            // Only Width and Height are compared.
            return obj is XViewport && this == (XViewport)obj;
        }

        public override int GetHashCode()
        {
            return Width.GetHashCode() + Height.GetHashCode();
        }

        public static bool operator ==(XViewport value1, XViewport value2)
        {
            return value1.Width == value2.Width && value1.Height == value2.Height;
        }

        public static bool operator !=(XViewport value1, XViewport value2)
        {
            return !(value1 == value2);
        }
    }
}
