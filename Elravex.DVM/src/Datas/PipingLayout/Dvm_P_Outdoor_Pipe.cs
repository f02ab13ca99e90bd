/*
 * Holds the values of one outdoor pipe and moves them between the P_OutPipe model and an
 * outdoorPipe XML element. Read copies the model's two lengths, banding, pipe index, RL, RG and
 * RHG values and oil-trap flag into the tagged properties, and the model constructor simply calls
 * it. ApplyTo copies the lengths, banding and R values back, and WriteXml emits one element
 * carrying every property as an attribute.
 */
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    //<outdoorPipe pindex="2" len="9" eqLen="" bandCnt="" RG="" />
    public class Dvm_P_Outdoor_Pipe : DvmData
    {

        int dvm_pindex;
        double dvm_len;
        double dvm_eqLength;
        double dvm_RL;
        double dvm_RG;
        double dvm_RHG;
        int dvm_banding;
        int dvm_has_oil_trap;

        [DvmProperty(Tag = "pindex")]
        public int pindex
        {
            get { return dvm_pindex; }
            set { dvm_pindex = value; }
        }

        [DvmProperty(Tag = "len")]
        public double Length
        {
            get { return dvm_len; }
            set { dvm_len = value; }
        }

        [DvmProperty(Tag = "eqLen")]
        public double EqLength
        {
            get { return dvm_eqLength; }
            set { dvm_eqLength = value; }
        }

        [DvmProperty(Tag = "RL")]
        public double RL
        {
            get { return dvm_RL;  }
            set { dvm_RL = value; }
        }

        [DvmProperty(Tag = "RG")]
        public double RG
        {
            get { return dvm_RG; }
            set { dvm_RG = value; }
        }

        [DvmProperty(Tag="RHG")]
        public double RHG
        {
            get { return dvm_RHG; }
            set { dvm_RHG = value; }
        }

        [DvmProperty(Tag = "bandCnt")]
        public int BandCnt
        {
            get { return dvm_banding; }
            set { dvm_banding = value;  }
        }

        [DvmProperty(Tag="hasOilTrap")]
        public int hasOilTrap
        {
            get { return dvm_has_oil_trap;  }
            set { dvm_has_oil_trap = value;  }
        }

        public Dvm_P_Outdoor_Pipe()
        {

        }

        public Dvm_P_Outdoor_Pipe(Elravex.DVM.Models.P_OutPipe pipe)
        {
            Read(pipe);
        }
        public void  Read(Elravex.DVM.Models.P_OutPipe pipe)
        {
            // Length0 maps to len and Length1 to the equivalent length eqLen; ApplyTo uses the
            // same pairing in the other direction.
            Length = pipe.Length0;
            EqLength = pipe.Length1;
            BandCnt = pipe.Banding;
            

            pindex = pipe.PipeIndex;
            RL = pipe.RL;
            RG = pipe.RG;
            RHG = pipe.RHG;

            // The model's bool is stored as an int, 1 for true and 0 for false, which is the
            // number written to the hasOilTrap attribute.
            hasOilTrap = pipe.HasOilTrap ? 1 : 0;
        }

        public void ApplyTo( Elravex.DVM.Models.P_OutPipe p_pipe)
        {
            p_pipe.Length0 = Length;
            p_pipe.Length1 = EqLength;
            p_pipe.Banding = BandCnt;

            p_pipe.RL = RL;
            p_pipe.RG = RG;
            p_pipe.RHG = RHG;
         }


        public override XElement WriteXml(XNamespace dvm)
        {
            // RHG is written only when positive, through XmlConvert so the number is formatted
            // culture-independently; a zero or negative RHG gives an empty attribute, e.g. 0
            // yields RHG="" and 1.5 yields RHG="1.5". The other numbers are converted by
            // XAttribute itself.
            XElement e = new XElement(dvm + "outdoorPipe",
                new XAttribute("pindex", this.pindex),
                new XAttribute("len", this.Length),
                new XAttribute("eqLen", this.EqLength),
                new XAttribute("bandCnt", this.BandCnt),
                new XAttribute("RL", this.RL),
                new XAttribute("RG", this.RG),
                new XAttribute("RHG", this.RHG> 0 ? System.Xml.XmlConvert.ToString(RHG):""),
                new XAttribute("hasOilTrap", this.hasOilTrap)
                );

            return e;
        }
    }
}
