using Core.Documents;
using Elravex.DVM.Datas;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// Base of the elements of the piping, wiring and control-solution diagrams. A node shows
    /// one DVM data record; what the user edits on it is kept in Params and falls back to the
    /// record.
    /// </summary>
    public class Node : Element
    {
        /// <summary>
        /// The record the node shows. Params keeps its handle ("DvmData"), so a node rebuilt by
        /// undo finds it again.
        /// </summary>
        protected DvmData m_dvmData;

        #region DvmData

        public virtual DvmData DvmData
        {
            get
            {
                if (m_dvmData == null)
                {
                    int handle = Params.GetInteger("DvmData", -1);
                    if (handle > -1)
                        m_dvmData = DVMService.Instance.OutDoorLayouts
                            .Select(o_ => o_.GetDvmData(handle))
                            .Where(o_ => o_ != null)
                            .FirstOrDefault();
                }
                return m_dvmData;
            }
            internal set
            {
                Params.SetInteger("DvmData", value == null ? -1 : value.Handle);
                m_dvmData = value;
            }
        }

        public virtual string Label
        {
            get { return DvmData != null ? DvmData.Label : Name; }
        }

        /// <summary>
        /// Image file name under DVMService.IMAGES_PATH.
        /// </summary>
        public virtual string IconFile
        {
            get { return Params.GetString("IconFile", DvmData != null ? DvmData.Image : null); }
            set { Params.SetString("IconFile", value); }
        }

        /// <summary>
        /// CAD block name used by the drawing export.
        /// </summary>
        public virtual string Block
        {
            get { return DvmData != null ? DvmData.Block : null; }
        }

        public virtual string Model
        {
            get { return Params.GetString("DvmModel", DvmData != null ? DvmData.Model : null); }
            set { Params.SetString("DvmModel", value); }
        }

        /// <summary>
        /// Database id of the product; -1 when there is none.
        /// </summary>
        public int DbID
        {
            get { return Params.GetInteger("DbID", DvmData != null ? DvmData.DbID : -1); }
            set { Params.SetInteger("DbID", value); }
        }

        /// <summary>
        /// Properties shown in the property panel.
        /// </summary>
        public virtual List<XProperty> GetXProperties()
        {
            return new List<XProperty>();
        }

        #endregion

        #region Tree

        public new IEnumerable<Node> Children
        {
            get { return GetChildren<Node>(); }
        }

        /// <summary>
        /// The top node of the tree this node is in.
        /// </summary>
        public Node RootNode
        {
            get
            {
                Node node = this;
                while (node.Parent is Node) node = (Node)node.Parent;
                return node;
            }
        }

        /// <summary>
        /// The sibling before this node under the same parent; null for the first one and for a
        /// node without parent.
        /// </summary>
        public Node Prev
        {
            get
            {
                var parent = Parent as Node;
                if (parent == null) return null;
                return parent.Children.TakeWhile(o_ => o_ != this).LastOrDefault();
            }
        }

        /// <summary>
        /// The sibling after this node under the same parent.
        /// </summary>
        public Node Next
        {
            get
            {
                var parent = Parent as Node;
                if (parent == null) return null;
                return parent.Children.SkipWhile(o_ => o_ != this).Skip(1).FirstOrDefault();
            }
        }

        /// <summary>
        /// The last child of the last child ..., or the node itself when it has no child.
        /// </summary>
        public Node LastDescendant
        {
            get
            {
                Node node = this;
                for (var last = node.Children.LastOrDefault(); last != null; last = node.Children.LastOrDefault())
                    node = last;
                return node;
            }
        }

        #endregion

        #region Location

        /// <summary>
        /// A fixed position; null lets the presenter place the node from its neighbours.
        /// </summary>
        public double? LocX
        {
            get { var p = Params["LocX"]; return p == null ? null : p.DoubleValue; }
            set { if (value == null) Params.DeleteItem("LocX"); else Params.SetDouble("LocX", value.Value); }
        }

        public double? LocY
        {
            get { var p = Params["LocY"]; return p == null ? null : p.DoubleValue; }
            set { if (value == null) Params.DeleteItem("LocY"); else Params.SetDouble("LocY", value.Value); }
        }

        #endregion

        /// <summary>
        /// Adds a child node of type T showing dvmData.
        /// </summary>
        public T AddChild<T>(DvmData dvmData) where T : Node
        {
            var child = AddChild<T>();
            child.DvmData = dvmData;
            return child;
        }
    }
}
