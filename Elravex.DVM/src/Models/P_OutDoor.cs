/*
 * Exposes the outdoor unit at the root of the piping diagram. Capacities come from the bound unit
 * data, and the module check comes from the pipe layout. Each breaker and cable string is kept as
 * a named parameter on the node, and the unit data supplies the value only while no parameter is
 * stored. Setters always write the parameter, so an edited value stops following the unit data.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// The outdoor unit at the root of the piping diagram. Its breaker and cable values fall back
    /// to the unit data until edited (the wiring diagram edits them).
    /// </summary>
    [XElement]
    public class P_OutDoor : P_Node
    {
        public override string Label { get { return StringService.TR("OutDoor"); } }

        public DvmOutDoor DvmOutDoor
        {
            // Null when the bound data is not an outdoor unit; every getter below checks for that
            // before reading it.
            get { return DvmData as DvmOutDoor; }
        }

        public double CCap
        {
            // Zero when no outdoor data is bound, so capacity sums over the diagram stay defined.
            get { return DvmOutDoor != null ? DvmOutDoor.CCAP : 0; }
        }

        public double HCap
        {
            get { return DvmOutDoor != null ? DvmOutDoor.HCAP : 0; }
        }

        public bool HasModules
        {
            get
            {
                var layout = PipeLayout;
                // False when the node belongs to no pipe layout.
                return layout != null && layout.HasModules;
            }
        }

        public string cbrkName
        {
            // With no stored value and no outdoor data bound, the result is null.
            get { return Params.GetString("cbrkName", DvmOutDoor != null ? DvmOutDoor.cbrkName : null); }
            set { Params.SetString("cbrkName", value); }
        }

        public string mci
        {
            get { return Params.GetString("mci", DvmOutDoor != null ? DvmOutDoor.mci : null); }
            set { Params.SetString("mci", value); }
        }

        public string cbrk
        {
            get { return Params.GetString("cbrk", DvmOutDoor != null ? DvmOutDoor.cbrk : null); }
            set { Params.SetString("cbrk", value); }
        }

        public string idcbrkName
        {
            get { return Params.GetString("idcbrkName", DvmOutDoor != null ? DvmOutDoor.idcbrkName : null); }
            set { Params.SetString("idcbrkName", value); }
        }

        public string idmci
        {
            get { return Params.GetString("idmci", DvmOutDoor != null ? DvmOutDoor.idmci : null); }
            set { Params.SetString("idmci", value); }
        }

        public string idcbrk
        {
            get { return Params.GetString("idcbrk", DvmOutDoor != null ? DvmOutDoor.idcbrk : null); }
            set { Params.SetString("idcbrk", value); }
        }

        /// <summary>
        /// Address on the signal line; -1 when not set.
        /// </summary>
        public int Address
        {
            // Stored as an integer parameter, so reading it never touches the unit data.
            get { return Params.GetInteger("Address", -1); }
            set { Params.SetInteger("Address", value); }
        }
    }
}
