using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    /// <summary>
    /// The outdoor element of a saved piping layout: the unit's id, how the diagram was drawn,
    /// its breaker and cable values and address, and the wiring diagram's column count and
    /// leakage breakers.
    /// </summary>
    public class Dvm_P_Outdoor : DvmOutDoor
    {
        /// <summary>
        /// Column count of the wiring diagram.
        /// </summary>
        [DvmProperty(Tag = "wcol")]
        public int wcol { get; set; }

        /// <summary>
        /// Indoor leakage breaker of the wiring diagram.
        /// </summary>
        [DvmProperty(Tag = "idp")]
        public string idp { get; set; }

        /// <summary>
        /// Outdoor leakage breaker of the wiring diagram.
        /// </summary>
        [DvmProperty(Tag = "odp")]
        public string odp { get; set; }

        /// <summary>
        /// The diagram was drawn automatically; a manual one is rebuilt node by node.
        /// </summary>
        [DvmProperty(Tag = "autoDraw")]
        public bool IsAutoDraw { get; set; }

        [DvmProperty(Tag = "addr")]
        public int Address { get; set; }

        public Dvm_P_Outdoor()
        {
            IsAutoDraw = true;
            Address = -1;
        }

        /// <summary>
        /// A null node leaves the defaults of the parameterless constructor.
        /// </summary>
        public Dvm_P_Outdoor(P_OutDoor p_outdoor) : this()
        {
            if (p_outdoor == null) return;
            CopyFrom(p_outdoor.DvmData);
            cbrk = p_outdoor.cbrk;
            mci = p_outdoor.mci;
            cbrkName = p_outdoor.cbrkName;
            idcbrk = p_outdoor.idcbrk;
            idmci = p_outdoor.idmci;
            idcbrkName = p_outdoor.idcbrkName;
            Address = p_outdoor.Address;

            var layout = p_outdoor.PipeLayout;
            if (layout == null) return;
            IsAutoDraw = layout.DrawingMode == Layouts.PipeLayout.DrawingModes.Auto;
            var wireLayout = layout.OutDoorLayout.WireLayout;
            var w_outdoor = p_outdoor.W_Node as W_OutDoor;
            wcol = wireLayout.ColumnCount;
            idp = w_outdoor != null ? w_outdoor.InLeakageBreaker : wireLayout.DefaultInLeakageBreaker;
            odp = w_outdoor != null ? w_outdoor.OutLeakageBreaker : wireLayout.DefaultOutLeakageBreaker;
        }

        /// <summary>
        /// Only the breaker and cable values and the address go back to the node.
        /// </summary>
        public void ApplyTo(P_OutDoor p_outdoor)
        {
            p_outdoor.cbrk = cbrk;
            p_outdoor.mci = mci;
            p_outdoor.cbrkName = cbrkName;
            p_outdoor.idcbrk = idcbrk;
            p_outdoor.idmci = idmci;
            p_outdoor.idcbrkName = idcbrkName;
            if (Address >= 0) p_outdoor.Address = Address;
        }

        protected virtual string ElementName
        {
            get { return "outdoor"; }
        }

        /// <summary>
        /// Null strings are written as empty attributes, so every attribute is always present.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm)
        {
            return new XElement(dvm + ElementName,
                new XAttribute("id", ID),
                new XAttribute("dbid", DbID),
                new XAttribute("name", Name ?? ""),
                new XAttribute("autoDraw", IsAutoDraw),
                new XAttribute("cbrk", cbrk ?? ""),
                new XAttribute("mci", mci ?? ""),
                new XAttribute("cbrkName", cbrkName ?? ""),
                new XAttribute("idcbrk", idcbrk ?? ""),
                new XAttribute("idmci", idmci ?? ""),
                new XAttribute("idcbrkName", idcbrkName ?? ""),
                new XAttribute("addr", Address),
                new XAttribute("wcol", wcol),
                new XAttribute("idp", idp ?? ""),
                new XAttribute("odp", odp ?? ""));
        }
    }
}
