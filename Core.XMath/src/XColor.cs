/*
 * Stores a color as four byte channels and unpacks a packed 32-bit ARGB value into them.
 */
namespace Core.XMath
{
    /// <summary>
    /// ARGB 颜色，每个通道一个字节
    /// </summary>
    public struct XColor
    {
        public byte A;
        public byte R;
        public byte G;
        public byte B;

        /// <summary>
        /// 由 0xAARRGGBB 构造颜色
        /// </summary>
        public static XColor FromUInt32(uint argb)
        {
            XColor color;
            // Each shift moves one channel into the low byte and the byte cast drops the rest,
            // e.g. 0x80FF0000 gives A = 0x80 and R = 0xFF.
            color.A = (byte)(argb >> 24);
            color.R = (byte)(argb >> 16);
            color.G = (byte)(argb >> 8);
            color.B = (byte)argb;
            return color;
        }
    }
}
