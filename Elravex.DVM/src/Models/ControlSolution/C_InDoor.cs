using System.Linq;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// 실내기는 runtime에 상황이 바뀔 수 있으므로 논리적으로는 DVM데이터없이 P_InDoor가 매핑되도록 해야 한다.
    /// 하지만 WiringTool에서 사용할 이유로 현재 실내기로 지정된 P_InDoor를 DVMData로 가지게 한다.
    /// </summary>
    [XElement]
    public class C_InDoor : C_Node
    {
        public override string Label
        {
            get
            {
                return StringService.TR("indoor dummy");
            }
        }

        /// <summary>
        /// Indoor dummies are pinned to the outdoor column and to their parent's row. Assignments
        /// are ignored, and reading Row needs a Parent.
        /// </summary>
        public override int Column
        {
            get
            {
                return C_Node.OutdoorColumn;
            }
            set
            {
                //do nothing
            }
        }

        public override int Row
        {
            get
            {
                return Parent.Row;
            }
            set
            {
                //do nothing
            }
        }

        public DvmInDoor DvmInDoor
        {
            get
            {
                return DvmData as DvmInDoor;
            }
        }

        public C_OutDoor ConnectedOutDoor
        {
            get
            {
                // Returns the first outdoor unit wired into this node, or null if there is none.
                return Document.Wires().Where(o_ => o_.To == this).Select(o_ => o_.From).OfType<C_OutDoor>().FirstOrDefault();
            }
        }
    }
}
