/*
 * Stores the cbrk, mci and cbrkName values of an outdoor module for the piping layout. The values
 * come either from another DvmModule or from a P_OutDoorModule. ApplyTo pushes the three values
 * back to a P_OutDoorModule. WriteXml emits them as an "outdoor" element.
 */
using System.Windows;

using Elravex.DVM;
using Elravex.DVM.CAD;
using Elravex.DVM.Models;
using Elravex.DVM.Services;


using Elravex.DVM.Models.Wiring;

using System.Xml.Linq;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Datas.PipingLayout
{
    public class Dvm_P_Module : DvmModule
    {
        public Dvm_P_Module() { }
        /// <summary>
        /// Copies DbID and both the plain and the id-prefixed cbrk, mci and cbrkName values.
        /// </summary>
        public Dvm_P_Module(DvmModule module)
        {
            DbID = module.DbID;
            cbrk = module.cbrk;
            mci = module.mci;
            cbrkName = module.cbrkName;
            idcbrk = module.idcbrk;
            idmci = module.idmci;
            idcbrkName = module.idcbrkName;
        }

        public Dvm_P_Module(P_OutDoorModule p_outdoor_module)
        {
            if (p_outdoor_module == null) return;
            // CopyFrom runs first, so the three assignments after it take the module's own values
            // over whatever CopyFrom set.
            CopyFrom(p_outdoor_module.DvmData);
            cbrk = p_outdoor_module.cbrk;
            mci = p_outdoor_module.mci;
            cbrkName = p_outdoor_module.cbrkName;
        }

        public void ApplyTo(P_OutDoorModule p_outDoorModule)
        {
            p_outDoorModule.cbrk = cbrk;
            p_outDoorModule.mci = mci;
            p_outDoorModule.cbrkName = cbrkName;
        }


        /// <summary>
        /// The id-prefixed values are not written. Null strings become empty attributes.
        /// </summary>
        public override XElement WriteXml(XNamespace dvm)
        {
            return new XElement(
                dvm + "outdoor",
                new XAttribute("id", ID),
                new XAttribute("dbid", DbID),
                new XAttribute("cbrk", cbrk ?? ""),
                new XAttribute("mci", mci ?? ""),
                new XAttribute("cbrkName", cbrkName ?? "")
                );
        }

    }
}
