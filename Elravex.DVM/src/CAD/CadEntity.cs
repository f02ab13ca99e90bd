/*
 * Picks the CAD layer name for an exported drawing entity from the kind of model node it wraps.
 * Piping nodes (P_Node) and wiring nodes (W_Node) are checked in separate blocks, and any node
 * that matches no rule gets an empty layer name. The base ToXML returns null.
 */
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using Elravex.DVM.Services;
using System.Xml.Linq;

namespace Elravex.DVM.CAD
{
    class CadEntity
    {
        public Node Node;
        public string Layer 
        {
            get
            {
                // Checks run in order and the first match wins. Joints and T-joints share
                // DVM_JOINT, and pipes and oil pipes share DVM_PIPE.
                if (Node is P_Node)
                {
                    if (Node is P_MCU) return "DVM_MCU";
                    if (Node is P_Head) return "DVM_HEADER";
                    if (Node is P_EEVKit) return "DVM_EEVKIT";
                    if (Node is P_InDoor) return "DVM_INDOOR";
                    if (Node is P_OutDoor) return "DVM_OUTDOOR";
                    if(Node is P_Joint || Node is P_TJoint) return "DVM_JOINT";
                    if(Node is P_Pipe || Node is P_OilPipe) return "DVM_PIPE";
                }
                //배선도
                if (Node is W_Node)
                {
                    // For wiring materials the material's DVM flags are tested before the node
                    // type, in the order EEVKit, MCU, header. A material with none of these flags
                    // set falls through to the type checks below.
                    W_Material material_ = Node as W_Material;
                    if (material_ != null)
                    {
                        if (material_.DvmMaterial.IsEEVKit) return "DVM_EEVKIT";
                        if (material_.DvmMaterial.IsMCU) return "DVM_MCU";
                        if (material_.DvmMaterial.IsHeader) return "DVM_HEADER";
                    }
                    if (Node is W_InDoor) return "DVM_INDOOR";
                    if (Node is W_OutDoor) return "DVM_OUTDOOR";
                    if (Node is W_PowerLine || Node is W_LeakageBreaker || Node is W_PowerSupply||Node is W_Remote) return "DVM_POWER";
                    if (Node is W_Wire) return "DVM_TRANS";
                }
                // Also reached when Node is null, because every "is" test is false for null.
                return "";
            }
        }
        public virtual XElement ToXML(XNamespace dvm)
        {
            return null;
        }
    }
}
