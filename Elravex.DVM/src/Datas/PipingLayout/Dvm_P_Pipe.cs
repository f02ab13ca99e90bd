/*
 * Holds one pipe between two piping parts, identified by pid and cid, and moves it between the
 * P_Pipe model and a pipe XML element. The model constructor and ApplyTo copy the lengths,
 * banding, R values and mcuConnection flag in each direction. An MCU connection has no attribute
 * of its own in the written XML: WriteXml folds it into portIndex as 1000, and ReadXml turns that
 * value back into the flag.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Pipe : DvmData
    {
        int dvm_pid;
        int dvm_cid;
        int dvm_port_index;
        bool dvm_mcu_connection;
        double dvm_len;
        double dvm_eq_len;
        double dvm_RL;
        double dvm_RG;
        double dvm_RHG;
        int dvm_banding_cnt;

        public Dvm_P_Pipe()
        {
            // RHG starts at 0, which WriteXml turns into an empty attribute.
            this.RHG = 0;
        }

        public Dvm_P_Pipe(Elravex.DVM.Models.P_Pipe p_pipe)
        {
            // A null model leaves all properties at their defaults.
            if (p_pipe == null) return;

            // The port index is taken only when the pipe starts at a P_Material, as that
            // material's output index for this pipe; otherwise it stays 0.
            if (p_pipe.From is Elravex.DVM.Models.P_Material) portIndex = (p_pipe.From as Elravex.DVM.Models.P_Material).OuputIndex(p_pipe);

            this.len = p_pipe.Length0;
            this.eqLen = p_pipe.Length1;
            this.RL = p_pipe.RL;
            this.RG = p_pipe.RG;
            this.RHG = p_pipe.RHG;
            this.mcuConnection = p_pipe.mcuConnection;
            this.bandCnt = p_pipe.Banding;
        }

        //<pipe pid="65" cid="66" portIndex="0" len="0.5" eqLen="0.09" bandCnt="0" RL="1" RG="0.5" RHG="" />
        [DvmProperty(Tag="pid")]
        public int pid
        {
            get { return dvm_pid;  }
            set { dvm_pid = value;  }
        }

        [DvmProperty(Tag = "cid")]
        public int cid
        {
            get { return dvm_cid; }
            set { dvm_cid = value;  }
        }

        [DvmProperty(Tag = "portIndex")]
        public int portIndex
        {
            get { return dvm_port_index;  }
            set { dvm_port_index = value;  }
        }

        [DvmProperty(Tag="mcuConnection")]
        public bool mcuConnection
        {
            get { return dvm_mcu_connection; }
            set { dvm_mcu_connection = value; }
        }

        [DvmProperty(Tag="len")]
        public double len
        {
            get { return dvm_len; }
            set { dvm_len = value; }
        }
        [DvmProperty(Tag="eqLen")]
        public double eqLen
        {
            get { return dvm_eq_len; }
            set { dvm_eq_len = value; }
        }

        [DvmProperty(Tag="RL")]
        public double RL
        {
            get { return dvm_RL; }
            set { dvm_RL = value; }
        }

        [DvmProperty(Tag = "RG")]
        public double RG
        {
            get { return dvm_RG; }
            set { dvm_RG = value;  }
        }

        [DvmProperty(Tag="RHG")]
        public double RHG
        {
            get { return dvm_RHG; }
            set { dvm_RHG = value; }
        }

        [DvmProperty(Tag="bandCnt")]
        public int bandCnt
        {
            get { return dvm_banding_cnt; }
            set { dvm_banding_cnt = value; }
        }

        public void ApplyTo(Elravex.DVM.Models.P_Pipe p_pipe)
        {
            p_pipe.Length0 = this.len;
            p_pipe.Length1 = this.eqLen;
            p_pipe.Banding = this.bandCnt;

            p_pipe.RL = this.RL;
            p_pipe.RG = this.RG;
            p_pipe.RHG = this.RHG;

            p_pipe.mcuConnection = this.mcuConnection;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            // For an MCU connection the port index is replaced by the marker 1000, whatever
            // portIndex holds. RHG is written only when positive, else as an empty string.
            return new XElement(dvm + "pipe",
                new XAttribute("pid", this.pid),
                new XAttribute("cid", this.cid),

                new XAttribute("portIndex", mcuConnection ? 1000 : this.portIndex),
                new XAttribute("len", this.len),
                new XAttribute("eqLen", this.eqLen),
                new XAttribute("bandCnt", this.bandCnt),
                new XAttribute("RL", this.RL),
                new XAttribute("RG", this.RG),
                new XAttribute("RHG", this.RHG > 0 ? System.Xml.XmlConvert.ToString(this.RHG) : "")
                );
        }

        public override void ReadXml(XElement xElement)
        {
            base.ReadXml(xElement);

            // The marker 1000 written by WriteXml means the pipe is an MCU connection; this check
            // has to run before portIndex is overwritten below, or the marker would be lost.
            if(portIndex==1000)
            {
                mcuConnection = true;
            }

            // Any MCU connection gets portIndex -1, so reading portIndex="1000" ends with
            // mcuConnection true and portIndex -1, and writing it again gives 1000.
            if(mcuConnection)
            {
                portIndex = -1;
            }
        }

    }
}
