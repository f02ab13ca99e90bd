namespace Core.XMath
{
    /// <summary>
    /// 摄像机投影矩阵类型
    /// </summary>
    public enum XProjectionTypes
    {
        /// <summary>透视投影</summary>
        Perspective,
        /// <summary>正交投影</summary>
        Orthographic,
    }
}
