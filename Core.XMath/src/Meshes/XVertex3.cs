namespace Core.XMath.Meshes
{
    /// <summary>
    /// 三维网格顶点
    /// </summary>
    public struct XVertex3
    {
        /// <summary>
        /// 顶点位置
        /// </summary>
        public XVector3 Position;

        /// <summary>
        /// 三角形 v0, v1, v2 的单位法线；逆时针排列时法线朝向观察者
        /// </summary>
        public static XVector3 GetNormal(XMesh3 mesh, int v0, int v1, int v2)
        {
            XVector3 p0 = mesh.VList[v0].Position;
            return XVector3.Normalize(XVector3.Cross(mesh.VList[v1].Position - p0, mesh.VList[v2].Position - p0));
        }
    }
}
