/*
 * Extends the indoor unit data with seven integer properties, each marked with a DvmProperty
 * attribute whose Tag names the key it is bound to; any that nothing sets keep the int default of
 * 0.
 */
using Elravex.DVM.Models;

namespace Elravex.DVM.Datas
{
    public class DvmDoasInDoor : DvmInDoor
    {
        [DvmProperty(Tag = "num1")]
        public int Num1 { get; set; }

        [DvmProperty(Tag = "num2")]
        public int Num2 { get; set; }
        
        [DvmProperty(Tag = "num3")]
        public int Num3 { get; set; }

        [DvmProperty(Tag = "rmc3")]
        public int RMC3 { get; set; }

        [DvmProperty(Tag = "rmc4")]
        public int RMC4 { get; set; }

        [DvmProperty(Tag = "rmc5")]
        public int RMC5 { get; set; }

        /// <summary>
        /// Bound to the "rmc6" tag.
        /// </summary>
        [DvmProperty(Tag = "rmc6")]
        public int RMC6 { get; set; }
    }
}
