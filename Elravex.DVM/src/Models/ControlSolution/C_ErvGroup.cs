using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System.Collections.Generic;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// An ERV group on the control diagram, placed in the outdoor column like an outdoor unit.
    /// </summary>
    [XElement]
    public class C_ErvGroup : C_OutDoor
    {
        public override string Label
        {
            get { return StringService.TR("ERV Group"); }
        }

        /// <summary>
        /// ERV groups have no modules.
        /// </summary>
        public override bool HasModules { get { return false; } }

        public DvmERVGroup ERVGroup { get { return DvmData as DvmERVGroup; } }

        public List<DvmERV> ErvList { get { return ERVGroup.ERVs; } }
    }
}
