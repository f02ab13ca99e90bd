namespace Core.XMath.Meshes {
    /// <summary>
    /// 2D面片数据项
    /// </summary>
    public struct XFace2 {
        #region Accessors

        /// <summary>
        /// 顶点0索引，前驱-ccw
        /// </summary>
        public int V0;
        /// <summary>
		/// 顶点1索引
		/// </summary>
		public int V1;
        /// <summary>
        /// 顶点2索引，后继
        /// </summary>
        public int V2;
        #endregion

        #region Constructor

        /// <summary>
        /// Face构造函数
        /// </summary>
        /// <param name="v0">顶点索引</param>
        /// <param name="v1">顶点索引</param>
        /// <param name="v2">顶点索引</param>
        public XFace2(int v0, int v1, int v2) {
            // Indices are positions in XMesh2.VList. XMesh2.Add shifts them when meshes are
            // merged.
            V0 = v0;
            V1 = v1;
            V2 = v2;
        }
        #endregion
    }
}
