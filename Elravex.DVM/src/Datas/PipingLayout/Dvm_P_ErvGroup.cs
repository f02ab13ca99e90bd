/*
 * Carries an ERV group's data between the wiring model W_ERVGroup and XML. The constructor copies
 * the data, description and breaker fields from the wiring group, ApplyTo writes back only the
 * three breaker fields, and WriteXml emits an "ervgroup" element.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_ErvGroup : DvmERVGroup
    {
        public Dvm_P_ErvGroup() : base()
        {
        }

        public Dvm_P_ErvGroup(Elravex.DVM.Models.Wiring.W_ERVGroup w_erv)
        {
            // A null group leaves every field at its default.
            if (w_erv == null) return;
            this.CopyFrom(w_erv.DvmData);
            base.desc = w_erv.desc;
            base.idcbrk = w_erv.idcbrk;
            base.idmci = w_erv.idmci;
            base.idcbrkName = w_erv.idcbrkName;
        }

        public void ApplyTo(Elravex.DVM.Models.Wiring.W_ERVGroup w_erv)
        {
            // desc and the copied DvmData are not written back; only idcbrk, idmci and idcbrkName
            // are.
            w_erv.idcbrk = idcbrk;
            w_erv.idmci = idmci;
            w_erv.idcbrkName = idcbrkName;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            // Null strings are written as empty values, so all five attributes are present in
            // every element.
            XElement xElement = new XElement(dvm + "ervgroup",
                new XAttribute("name", this.Name ?? ""),
                new XAttribute("cname", this.cname ?? ""),
                new XAttribute("idcbrkName", this.idcbrkName ?? ""),
                new XAttribute("idcbrk", this.idcbrk ?? ""),
                new XAttribute("idmci", this.idmci ?? ""));
            return xElement;
        }

        public override void ReadXml(XElement xElement)
        {
            base.ReadXml(xElement);
        }
    }
}
