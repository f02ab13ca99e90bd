/*
 * Outdoor wiring element whose breaker and current strings are read from Params, falling back to
 * the matching values on the attached DvmERVGroup data when Params holds none. It hides its
 * address and offers no editable properties.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Models.Piping;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Text;

namespace Elravex.DVM.Models.Wiring
{
    [XElement]
    public class W_ERVGroup : W_OutDoor
    {
        /// <summary>
        /// The getter defers to the base, but the setter writes the backing field directly, so
        /// whatever the base setter does is not run.
        /// </summary>
        public override P_Node P_Node { get => base.P_Node; set => m_p_node = value; }

        /// <summary>
        /// Yields null whenever DvmData is not a DvmERVGroup.
        /// </summary>
        public DvmERVGroup DvmERVGroup => DvmData as DvmERVGroup;

        /// <summary>
        /// Each of these getters returns the Params value if one is stored, otherwise the
        /// DvmERVGroup default; a set stores an override in Params.
        /// </summary>
        public override string cbrkName { get => Params.GetString("cbrkName", DvmERVGroup.cbrkName); set => Params.SetString("cbrkName", value); }
        public override string mci { get => Params.GetString("mci", DvmERVGroup.mci); set => Params.SetString("mci", value); }
        public override string cbrk { get => Params.GetString("cbrk", DvmERVGroup.cbrk); set => Params.SetString("cbrk", value); }
        public override string idcbrkName { get => Params.GetString("idcbrkName", DvmERVGroup.idcbrkName); set => Params.SetString("idcbrkName", value); }
        public override string idmci { get => Params.GetString("idmci", DvmERVGroup.idmci); set => Params.SetString("idmci", value); }
        public override string idcbrk { get => Params.GetString("idcbrk", DvmERVGroup.idcbrk); set => Params.SetString("idcbrk", value); }

        /// <summary>
        /// Same rule as the chiller: -1 when unset, negative writes ignored.
        /// </summary>
        public override int Address { get => Params.GetInteger("Address", -1); set { if (value < 0) return; Params.SetInteger("Address", value); } }

        public override bool ShowAddress => false;

        public override string Label { get => StringService.TR("ERV Group"); }

        /// <summary>
        /// Starts from an empty list instead of the base list, so no properties are offered for
        /// editing.
        /// </summary>
        public override List<XProperty> GetXProperties()
        {
            var props = new List<XProperty>();

            return props;
        }
    }
}
