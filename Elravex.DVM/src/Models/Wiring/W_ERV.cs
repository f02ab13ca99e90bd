using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.Wiring
{
    /// <summary>
    /// Ventilation unit of an ERV group, wired like an indoor unit.
    /// </summary>
    [XElement]
    public class W_ERV : W_InDoor
    {
        public override string Label
        {
            get { return StringService.TR("ERV"); }
        }

        public DvmERV DvmERV
        {
            get { return DvmData as DvmERV; }
        }
    }
}
