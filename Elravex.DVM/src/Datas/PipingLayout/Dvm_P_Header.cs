/*
 * Carries a piping header between the P_Head model and its XML header element. The constructor
 * copies model, database id, port count and description from the model, ApplyTo writes model,
 * database id and description back, and WriteXml emits the element.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Header : DvmData
    {
        int dvm_port_cnt;

        [DvmProperty(Tag="portCnt")]
        public int PortCount
        {
            get { return dvm_port_cnt; }
            set { dvm_port_cnt = value;   }
        }


        public Dvm_P_Header()
        {

        }

        public Dvm_P_Header(Elravex.DVM.Models.P_Head p_head)
        {
            // A null head leaves every property at its default instead of throwing.
            if (p_head == null) return;

            this.Model = p_head.Model;
            this.DbID =        p_head.DbID;
            this.PortCount = p_head.PortCount;

            this.desc = p_head.desc;
        }

        public void ApplyTo(Elravex.DVM.Models.P_Head p_head)
        {
            p_head.Model = this.Model;
            p_head.DbID = this.DbID;

            p_head.Model = this.Model;

            p_head.desc = desc;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            XElement e = new XElement(dvm + "header",
                new XAttribute("id", this.ID),
                new XAttribute("dbid", this.DbID),
                new XAttribute("model", Model ?? ""),
                new XAttribute("portCnt", PortCount));

            // desc is optional: the attribute is only written when it has text.
            if (!string.IsNullOrEmpty(desc)) e.Add(new XAttribute("desc", desc));

            return e;
        }
    }
}
