/*
 * Holds four double components X, Y, Z and W with no operations; the constructor sets all four.
 */
namespace Core.XMath
{
    /// <summary>
    /// 四维向量（双精度），文档参数保存 X、Y、Z、W
    /// </summary>
    public struct XVector4
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public XVector4(double x, double y, double z, double w)
        {
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
    }
}
