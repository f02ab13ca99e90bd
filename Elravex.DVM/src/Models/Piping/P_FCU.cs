/*
 * Fan-coil-unit piping node whose data object and Addr/RMC settings are kept in Params.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System;
using System.Linq;

namespace Elravex.DVM.Models.Piping
{
    [XElement]
    public class P_FCU : P_Node
    {
        public DvmFCU DvmFCU
        {
            get { return DvmData as DvmFCU; }
            set { DvmData = value; }
        }

        public int Addr
        {
            get { return Params.GetInteger("Addr", 0); }
            set
            {
                // A negative address, or one already used by another P_FCU in the document, is
                // silently ignored; the address defaults to 0.
                if (value < 0) return;
                var other = Document.Elements.OfType<P_FCU>().Where(o_ => o_ != this && o_.Addr == value).FirstOrDefault();
                if (other != null) return;

                Params.SetInteger("Addr", value);
            }
        }

        public int RMC1
        {
            // The getters clamp stored negatives to 0.
            get { return Math.Max(0, Params.GetInteger("RMC1", 0)); }
            set { if (RMC1 < 0) return; Params.SetInteger("RMC1", value); }
        }

        public int RMC2
        {
            get { return Math.Max(0, Params.GetInteger("RMC2", 0)); }
            set { if (RMC2 < 0) return; Params.SetInteger("RMC2", value); }
        }
    }
}
