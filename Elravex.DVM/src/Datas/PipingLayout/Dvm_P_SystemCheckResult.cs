/*
 * Holds one entry of a system check: a title, two numeric values lval and cval, result text, a
 * description and a handle. Each property carries a DvmProperty tag with the same name. WriteXml
 * writes them as a "result" element.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_SystemCheckResult : DvmData
    {
        private string m_title;
        private double m_lval;
        private double m_cval;
        private string m_result;
        private string m_desc;
        private string m_handle;
        [DvmProperty(Tag = "title")]
        public string title
        {
            get => m_title;
            set => m_title = value;
        }
        [DvmProperty(Tag = "lval")]
        public double lval
        {
            get => m_lval;
            set => m_lval = value;
        }
        [DvmProperty(Tag = "cval")]
        public double cval
        {
            get => m_cval;
            set => m_cval = value;
        }
        [DvmProperty(Tag = "result")]
        public string result
        {
            get => m_result;
            set => m_result = value;
        }
        [DvmProperty(Tag = "desc")]
        public string desc
        {
            get => m_desc;
            set => m_desc = value;
        }
        [DvmProperty(Tag = "handle")]
        public string handle
        {
            get => m_handle;
            set => m_handle = value;
        }

        /// <summary>
        /// Every attribute is always present, and a null string is written as empty. The doubles go
        /// through XAttribute's invariant XML number formatting, so a value of 2.5 is written as
        /// "2.5" on every culture. ID and DbID are not written for this element.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm)
        {
            return new XElement(
                dvm + "result",
                new XAttribute("title", title ?? ""),
                new XAttribute("lval", lval),
                new XAttribute("cval", cval),
                new XAttribute("result", result ?? ""),
                new XAttribute("desc", desc ?? ""),
                new XAttribute("handle", handle ?? "")
                );
        }

    }
}
