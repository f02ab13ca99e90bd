/*
 * A mesh face as three vertex indices in counter-clockwise order, plus an attribute, optional
 * per-face UVs and an auto-normal flag. The static helpers read a face from an XMesh3's FList by
 * id. They return its normal through XVertex3.GetNormal, or the neighbour of a vertex in
 * V0→V1→V2→V0 order. The copy constructor and SetFaceUVs clone the UV array, so faces do not share
 * it.
 */
using System.Collections.Generic;

namespace Core.XMath.Meshes {
    /// <summary>
    /// 网面 = indiced+face attr + uvs
    /// </summary>
    public struct XFace3 {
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
        /// <summary>
        /// 属性
        /// </summary>
        public int Attr;
        /// <summary>
        /// Null when the face has no UVs; the copy constructor checks for that case.
        /// </summary>
        public XVector3[] UVs;
        private bool _autoNormal;
        /// <summary>
        /// 是否为自动法线(自动生成的法线需要中心化)
        /// </summary>
        public bool AutoNormal {
            get { return _autoNormal; }
            set { _autoNormal = value; }
        }

        /// <summary>
        /// Clones UVs rather than sharing the reference, so editing the copy's array leaves the
        /// source's array intact.
        /// </summary>
        public XFace3(XFace3 src) {
            this.V0 = src.V0;
            this.V1 = src.V1;
            this.V2 = src.V2;
            this.Attr = src.Attr;
            this.UVs = null;
            this._autoNormal = src.AutoNormal;
            if (src.UVs != null) {
                this.UVs = src.UVs.Clone() as XVector3[];
            }
        }

        /// <summary>
        /// 计算三角形的法线 - 根据顶点顺序来计算，应该为逆时针排列
        /// </summary>
        public static XVector3 GetNormal(XMesh3 mesh, int fid) {
            XFace3 face = mesh.FList[fid];
            return XVertex3.GetNormal(mesh, face.V0, face.V1, face.V2);
        }

        public static XVector3 GetNormal(XMesh3 mesh, XFace3 face) {
            return XVertex3.GetNormal(mesh, face.V0, face.V1, face.V2);
        }

        /// <summary>
        /// 获得指定面的指定顶点的前驱顶点
        /// </summary>
        /// <param name="fid">面id</param>
        /// <param name="vi">顶点id</param>
        /// <returns>指定顶点fid的前驱顶点id</returns>
        public static int GetPrevV(XMesh3 mesh, int fid, int vi) {
            XFace3 face = mesh.FList[fid];
            List<int> idList = new List<int>(new int[]{
				face.V0,
				face.V1,
				face.V2
			});
            int i = idList.IndexOf(vi);
            if (i < 0) {
                return -1;
            }
            // Adding 3 keeps the operand non-negative: i = 0 gives (0-1+3)%3 = 2, so the
            // predecessor of V0 is V2.
            return idList[(i - 1 + 3) % 3];//处理为正数
        }

        /// <summary>
        /// 获得指定面的指定顶点的后继顶点
        /// </summary>
        /// <param name="fid">面id</param>
        /// <param name="vi">顶点id</param>
        /// <returns>指定顶点fid的后继顶点id</returns>
        public static int GetNextV(XMesh3 mesh, int fid, int vi) {
            XFace3 face = mesh.FList[fid];
            List<int> idList = new List<int>(new int[]{
				face.V0,
				face.V1,
				face.V2
			});
            int i = idList.IndexOf(vi);
            if (i < 0) {
                return -1;
            }
            // Wraps forward: i = 2 gives (2+1+3)%3 = 0, so the successor of V2 is V0.
            return idList[(i + 1 + 3) % 3];
        }

        /// <summary>
        /// 设置面片的UV
        /// </summary>
        public void SetFaceUVs(XVector3[] uvs) {
            // uvs must not be null here; the face stores a clone of the array, not the caller's
            // array.
            this.UVs = (XVector3[])uvs.Clone();
        }
    }
}
