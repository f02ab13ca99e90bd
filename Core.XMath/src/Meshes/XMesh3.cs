using System.Collections.Generic;

using Core.XMath;
using Core.XMath.Curves;

namespace Core.XMath.Meshes
{
    /// <summary>
    /// 三维拓扑网格
    /// </summary>
    public class XMesh3
    {
        /// <summary>
        /// 顶点集合
        /// </summary>
        public List<XVertex3> VList = new List<XVertex3>();

        /// <summary>
        /// 表面集合
        /// </summary>
        public List<XFace3> FList = new List<XFace3>();

        /// <summary>
        /// 构造函数
        /// </summary>
        public XMesh3()
        {

        }
    }
}
