/*
 * Carries one ventilation unit between the wiring diagram and the saved piping layout. The
 * constructor copies a W_ERV node's unit data, description, address, codes and breaker strings.
 * ApplyTo writes them back onto a node, and WriteXml turns them into an erv element.
 */
using Elravex.DVM.Models.Wiring;
using System.Xml.Linq;

namespace Elravex.DVM.Datas.PipingLayout
{
    /// <summary>
    /// A ventilation unit of a saved ERV group: its address, remote controller numbers and
    /// breaker values from the wiring diagram.
    /// </summary>
    public class Dvm_P_Erv : DvmERV
    {
        [DvmProperty(Tag = "addr")]
        public int Addr { get; set; }

        public Dvm_P_Erv()
        {
        }

        public Dvm_P_Erv(W_ERV w_erv)
        {
            // A null node leaves every value at its default and skips CopyFrom, so the constructor
            // does not throw on it.
            if (w_erv == null) return;
            CopyFrom(w_erv.DvmData);
            desc = w_erv.desc;
            Addr = w_erv.Addr;
            RMC1 = w_erv.RMC1;
            RMC2 = w_erv.RMC2;
            cbrkName = w_erv.cbrkName;
            cbrk = w_erv.cbrk;
            mci = w_erv.mci;
        }

        /// <summary>
        /// Empty strings leave the node's values as they are.
        /// </summary>
        public void ApplyTo(W_ERV w_erv)
        {
            // Address and both codes are always overwritten, even when they are zero; only the
            // string values below are guarded.
            w_erv.Addr = Addr;
            w_erv.RMC1 = RMC1;
            w_erv.RMC2 = RMC2;
            if (!string.IsNullOrEmpty(desc)) w_erv.desc = desc;
            if (!string.IsNullOrEmpty(cbrkName)) w_erv.cbrkName = cbrkName;
            if (!string.IsNullOrEmpty(cbrk)) w_erv.cbrk = cbrk;
            if (!string.IsNullOrEmpty(mci)) w_erv.mci = mci;
        }

        public override XElement WriteXml(XNamespace dvm)
        {
            // id, addr, rmc1 and rmc2 are always written. The strings below are added only when
            // non-empty, so an unset breaker name produces no cbrkName attribute at all.
            var e = new XElement(dvm + "erv",
                new XAttribute("id", ID),
                new XAttribute("addr", Addr),
                new XAttribute("rmc1", RMC1),
                new XAttribute("rmc2", RMC2));
            if (!string.IsNullOrEmpty(cbrkName)) e.Add(new XAttribute("cbrkName", cbrkName));
            if (!string.IsNullOrEmpty(cbrk)) e.Add(new XAttribute("cbrk", cbrk));
            if (!string.IsNullOrEmpty(mci)) e.Add(new XAttribute("mci", mci));
            if (!string.IsNullOrEmpty(desc)) e.Add(new XAttribute("desc", desc));
            return e;
        }
    }
}
