using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using System.Collections.Generic;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// Node of the piping diagram. Units and materials hang from pipes and pipes from units, so
    /// a unit's parent is its input pipe. The Add methods called on a pipe put the new node
    /// under the pipe; called on a unit they put it under a new pipe of that unit.
    /// </summary>
    [XElement]
    public class P_Node : Node
    {
        /// <summary>
        /// The wiring node built from this node; set by W_Node.P_Node.
        /// </summary>
        public W_Node W_Node { get; set; }

        public PipeLayout PipeLayout
        {
            get { return PipingService.Instance.GetLayout(Document); }
        }

        /// <summary>
        /// The outdoor unit of the layout the node is in.
        /// </summary>
        public DvmOutDoor OutDoorData
        {
            get
            {
                var layout = PipeLayout;
                return layout != null ? layout.OutDoor : null;
            }
        }

        /// <summary>
        /// Id of the DVM record; -1 without one.
        /// </summary>
        public int DvmID
        {
            get { return DvmData != null ? DvmData.ID : -1; }
        }

        public string desc
        {
            get { return Params.GetString("desc", DvmData != null ? DvmData.desc : null); }
            set { Params.SetString("desc", value); }
        }

        /// <summary>
        /// Installation height sent to the system check.
        /// </summary>
        public virtual double Height
        {
            get { return DvmData != null ? DvmData.Height : 0; }
        }

        public P_Pipe InputPipe
        {
            get { return Parent as P_Pipe; }
        }

        #region System check

        /// <summary>
        /// Takes the results of a passed system check (sizes, models) into the node.
        /// </summary>
        public virtual void UpdateAfterSystemCheck()
        {
        }

        /// <summary>
        /// Drops what UpdateAfterSystemCheck took.
        /// </summary>
        public virtual void ClearAfterSystemCheck()
        {
        }

        #endregion

        #region Building

        /// <summary>
        /// Adds a node of type T under this pipe and makes it the pipe's target; called on a
        /// unit, the node goes under a new pipe of the unit.
        /// </summary>
        T AddNode<T>() where T : P_Node
        {
            var pipe = this as P_Pipe ?? AddChild<P_Pipe>();
            var node = pipe.AddChild<T>();
            pipe.To = node;
            return node;
        }

        /// <summary>
        /// Adds a new pipe to this node and a node of type T at its end.
        /// </summary>
        public T AddChildWithPipe<T>(DvmData dvmData = null) where T : P_Node
        {
            var pipe = AddChild<P_Pipe>();
            var node = pipe.AddChild<T>();
            if (dvmData != null) node.DvmData = dvmData;
            return node;
        }

        public P_BlankNode AddBlankNode()
        {
            return AddNode<P_BlankNode>();
        }

        /// <summary>
        /// Adds the indoor unit and, when it has no EEV kit of its own, the kit before it.
        /// </summary>
        public P_InDoor AddInDoor(DvmInDoor dvmInDoor)
        {
            var inDoor = AddNode<P_InDoor>();
            inDoor.DvmData = dvmInDoor;
            inDoor.SetEEVKit();
            return inDoor;
        }

        /// <summary>
        /// Adds the material node its type names, with a blank node on every port.
        /// </summary>
        public P_Material AddMaterial(DvmMaterial dvmMaterial)
        {
            P_Material material;
            switch (dvmMaterial.Type)
            {
                case DvmMaterial.TYPE_JOINT: material = AddNode<P_Joint>(); break;
                case DvmMaterial.TYPE_HEADER: material = AddNode<P_Head>(); break;
                case DvmMaterial.TYPE_EEVKIT: material = AddNode<P_EEVKit>(); break;
                case DvmMaterial.TYPE_HRC: material = AddNode<P_HRC>(); break;
                default: material = AddNode<P_MCU>(); break;
            }
            material.DvmData = dvmMaterial;
            material.SetDefaultChildren(null);
            return material;
        }

        /// <summary>
        /// Adds a joint whose two ports take first and second.
        /// </summary>
        public P_Joint AddJoint(DvmMaterial dvmJoint, P_Node first, P_Node second)
        {
            var joint = AddNode<P_Joint>();
            if (dvmJoint != null) joint.DvmData = dvmJoint;
            joint.SetDefaultChildren(new[] { first, second });
            return joint;
        }

        /// <summary>
        /// Adds an EEV kit whose ports take the given nodes; the free ports get blank nodes.
        /// </summary>
        public P_EEVKit AddEEVKit(DvmMaterial dvmEEVKit, P_Node[] children)
        {
            var eevKit = AddNode<P_EEVKit>();
            eevKit.DvmData = dvmEEVKit;
            eevKit.SetDefaultChildren(children);
            return eevKit;
        }

        #endregion
    }
}
