/*
 * Carries an FCU's Addr, RMC1 and RMC2 values between a P_FCU model and XML. The constructor
 * copies the three values from a P_FCU, ApplyTo writes them back to one, and WriteXml emits them
 * as attributes of an fcu element along with the ID. The DvmProperty tags match those attribute
 * names.
 */
using Elravex.DVM.Models.Piping;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_FCU : DvmFCU
    {
        [DvmProperty(Tag = "addr")]
        public int Addr { get; set; }
        [DvmProperty(Tag = "rmc1")]
        public int RMC1 { get; set; }
        [DvmProperty(Tag = "rmc2")]
        public int RMC2 { get; set; }
        
        /// <summary>
        /// Leaves all three values at zero.
        /// </summary>
        public Dvm_P_FCU() { }

        public Dvm_P_FCU(P_FCU p_fcu)
        {
            Addr = p_fcu.Addr;
            RMC1 = p_fcu.RMC1;
            RMC2 = p_fcu.RMC2;
        }

        public void ApplyTo(P_FCU p_fcu)
        {
            p_fcu.Addr = Addr;
            p_fcu.RMC1 = RMC1;
            p_fcu.RMC2 = RMC2;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            var ele = new XElement(dvm + "fcu", 
                new XAttribute("id", ID), 
                new XAttribute("addr", Addr), 
                new XAttribute("rmc1", RMC1), 
                new XAttribute("rmc2", RMC2));
            return ele;
        }
    }
}
