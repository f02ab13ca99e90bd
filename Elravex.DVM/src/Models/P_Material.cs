using Core.Documents;
using Elravex.DVM.Datas;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// A piping material (joint, header, EEV kit, MCU) with one output pipe per port. The pipe
    /// that links an HRC to its MCUs (mcuConnection) is not a port.
    /// </summary>
    [XElement]
    public class P_Material : P_Node
    {
        public DvmMaterial DvmMaterial
        {
            get { return DvmData as DvmMaterial; }
        }

        public virtual int PortCount
        {
            get { return DvmMaterial != null ? DvmMaterial.PortCount : 0; }
        }

        /// <summary>
        /// The port pipes in port order.
        /// </summary>
        public List<P_Pipe> OutputPipes
        {
            get { return GetChildren<P_Pipe>().Where(o_ => !o_.mcuConnection).ToList(); }
        }

        public int OutputPipeCount
        {
            get { return OutputPipes.Count; }
        }

        public P_Pipe OutputPipeMcuConnection
        {
            get { return GetChildren<P_Pipe>().Where(o_ => o_.mcuConnection).FirstOrDefault(); }
        }

        /// <summary>
        /// Port number of the pipe; -1 when it is not a port pipe of this material.
        /// </summary>
        public int OuputIndex(P_Pipe pipe)
        {
            return OutputPipes.IndexOf(pipe);
        }

        /// <summary>
        /// Port number of the port pipe that is node or leads to it; -1 when node is not behind
        /// a port of this material.
        /// </summary>
        public int GetPortNum(P_Node node)
        {
            var outputs = OutputPipes;
            for (int i = 0; i < outputs.Count; i++)
            {
                if (node == outputs[i] || node.IsAncestor(outputs[i])) return i;
            }
            return -1;
        }

        /// <summary>
        /// Gives every port a pipe: port i takes children[i] (wrapped in a new pipe unless it is
        /// one), the other ports a blank node.
        /// </summary>
        internal virtual void SetDefaultChildren(P_Node[] children)
        {
            for (int i = 0; i < PortCount; i++)
            {
                if (children != null && children.Length > i && children[i] != null)
                {
                    var node = children[i];
                    if (node is P_Pipe) AddChild<P_Node>(node);
                    else
                    {
                        var pipe = AddChild<P_Pipe>();
                        pipe.AddChild<P_Node>(node);
                    }
                }
                else
                {
                    AddBlankNode();
                }
            }
        }

        /// <summary>
        /// Adds the indoor units on new ports while free ports remain.
        /// </summary>
        public virtual List<P_InDoor> AddInDoors(List<DvmInDoor> dvmInDoors)
        {
            var result = new List<P_InDoor>();
            foreach (var dvmInDoor in dvmInDoors)
            {
                if (OutputPipeCount >= PortCount) break;
                result.Add(AddInDoor(dvmInDoor));
            }
            return result;
        }
    }
}
