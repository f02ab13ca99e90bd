/*
 * Holds an EEV kit's piping data and moves it between the P_EEVKit model and XML. The model
 * constructor copies the model's fields in, ApplyTo writes them back to a model, and WriteXml
 * emits an "eevkit" element.
 */
using Elravex.DVM.Models;
using Elravex.DVM.Models.Wiring;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_EEVKit : DvmData
    {
        [DvmProperty(Tag = "portCnt")]
        public int PortCount { get; set; }

        [DvmProperty(Tag = "addr")]
        public int addr { get; set; }

        public Dvm_P_EEVKit() { }

        public Dvm_P_EEVKit(P_EEVKit p_eevkit)
        {
            // A null model leaves every property at its default value.
            if (p_eevkit == null) return;
            PortCount = p_eevkit.PortCount;

            DbID = p_eevkit.DbID;
            Model = p_eevkit.Model;
            PortCount = p_eevkit.PortCount;
            desc = p_eevkit.desc;

            // The address is copied only when the wired node is a W_Material; otherwise addr stays
            // 0.
            if (p_eevkit.W_Node is W_Material) addr = (p_eevkit.W_Node as W_Material).Address;
        }

        /// <summary>
        /// PortCount is not written back; only DbID, Model, the address and desc are.
        /// </summary>
        public void ApplyTo(P_EEVKit p_eevkit)
        {
            p_eevkit.DbID = DbID;
            p_eevkit.Model = Model;
            p_eevkit.Address = addr;
            p_eevkit.desc = desc;
        }


        public override XElement WriteXml(XNamespace dvm)
        {
            var ret = new XElement(dvm + "eevkit",
                new XAttribute("id", ID),
                new XAttribute("dbid", DbID),
                new XAttribute("model", Model ?? ""),
                new XAttribute("portCnt", PortCount),
                new XAttribute("addr", this.addr)
                );
            // desc is left out when it is null or empty, while a null model is written as an empty
            // string.
            if (!string.IsNullOrEmpty(desc))
                ret.Add(new XAttribute("desc", desc));
            return ret;
        }
    }
}
