using Elravex.DVM.Models.Piping;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    //<chillerPipe pid="500101" cid="500103" pindex="0" seq="2" size="65A" len="1" eqLen="1" bandCnt="0" />
    /// <summary>
    /// A pipe of the chiller module grid: its ends (pid, cid) and the pipe size chosen for the
    /// number of modules it carries (seq, size), besides the outdoor pipe values.
    /// </summary>
    public class Dvm_P_ChillerPipe : Dvm_P_Outdoor_Pipe
    {
        [DvmProperty(Tag = "pid")]
        public int pid { get; set; }

        [DvmProperty(Tag = "cid")]
        public int cid { get; set; }

        [DvmProperty(Tag = "seq")]
        public int seq { get; set; }

        [DvmProperty(Tag = "size")]
        public string size { get; set; }

        public Dvm_P_ChillerPipe()
        {
        }

        public Dvm_P_ChillerPipe(P_ChillerPipe pipe) : base(pipe)
        {
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            var e = base.WriteXml(dvm);
            e.Name = dvm + "chillerPipe";
            e.Add(
                new XAttribute("pid", pid),
                new XAttribute("cid", cid),
                new XAttribute("seq", seq),
                new XAttribute("size", size ?? ""));
            return e;
        }
    }
}
