using Core.Documents;
using Elravex.DVM.Datas;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// One module of a multi-module outdoor unit, drawn under the outdoor node.
    /// </summary>
    [XElement]
    public class P_OutDoorModule : P_OutDoor
    {
        public DvmModule DvmModule
        {
            get { return DvmData as DvmModule; }
        }
    }
}
