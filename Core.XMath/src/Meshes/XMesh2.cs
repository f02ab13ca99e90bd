/*
 * A 2D mesh kept as a vertex list plus faces that index into it. Add merges two meshes into a new
 * one without changing either input. ToString prints both lists on two lines for inspection.
 */
using System.Collections.Generic;

namespace Core.XMath.Meshes {
    /// <summary>
    /// 2D平面networks 由XVector2和XFace组成
    /// </summary>
    public class XMesh2 {
        #region Methods

        /// <summary>
        /// 将两个网格拼合,并将合并后的网格输出
        /// </summary>
        /// <param name="A">用于拼合的网格A</param>
        /// <param name="B">用于拼合的网格B</param>
        /// <returns>拼合后的网格</returns>
        public static XMesh2 Add(XMesh2 A, XMesh2 B) {
            // A's lists are copied into new lists, and B's vertices are appended after A's. Every
            // index in B's faces is shifted by A's vertex count so it still points at the same
            // vertex. For example, with 4 vertices in A, B's face (0,1,2) becomes (4,5,6).
            XMesh2 resultMesh = new XMesh2();
            resultMesh.VList = new System.Collections.Generic.List<XVector2>(A.VList);
            resultMesh.FList = new System.Collections.Generic.List<XFace2>(A.FList);
            resultMesh.VList.AddRange(B.VList);
            int vc = A.VList.Count;
            for (int i = 0; i < B.FList.Count; i++) {
                XFace2 f = B.FList[i];
                // XFace2 is a struct, so f is a copy and B's own faces keep their original
                // indices.
                f.V0 = f.V0 + vc; f.V1 = f.V1 + vc; f.V2 = f.V2 + vc;
                resultMesh.FList.Add(f);
            }
            return resultMesh;
        }
        #endregion

        #region Accessors

        /// <summary>
        /// 网格数据以面为单位保存
        /// </summary>
        public List<XFace2> FList = new List<XFace2>();

        /// <summary>
        /// 网格数据以顶点为单位保存
        /// </summary>
        public List<XVector2> VList = new List<XVector2>();

        #endregion

        /// <summary>
        /// Produces "VList: (x,y) ..." and then, after a CRLF, "FList: (v0,v1,v2) ...". Each entry
        /// is followed by a space.
        /// </summary>
        public override string ToString() {
            System.Text.StringBuilder str = new System.Text.StringBuilder();
            str.Append("VList: ");
            foreach (var item in this.VList) {
                str.Append(string.Format("({0},{1}) ", item.X, item.Y));
            }
            str.Append("\r\n");
            str.Append("FList: ");
            foreach (var item in this.FList) {
                str.Append(string.Format("({0},{1},{2}) ", item.V0, item.V1, item.V2));
            }
            return str.ToString();
        }
    }
}
