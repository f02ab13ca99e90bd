/*
 * Writes a blank piping node as a bare blank element holding only its ID.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    /// <summary>배관의 더미노드 DVM 데이터클래스</summary>
    public class Dvm_P_Blank : DvmData
    {
        public override XElement WriteXml(XNamespace dvm)
        {
            return new XElement(dvm + "blank", new XAttribute("id", ID));
        }
    }
}
