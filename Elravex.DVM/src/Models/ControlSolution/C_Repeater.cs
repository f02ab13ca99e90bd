/*
 * A repeater control unit fixed to the repeater column. When its parent is an outdoor unit, it
 * takes that unit's row, and moving it moves the outdoor unit instead. ReplaceToDummy puts a dummy
 * child under the same parent and hands this repeater's outgoing wire to it.
 */
using System.Linq;
using Elravex.DVM.Services;
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// DVMS의 지원하는 중계기
    /// </summary>
    [XElement]
    public class C_Repeater : C_ControlUnit
    {
        public override int Column
        {
            get
            {
                // Always reports the repeater column; the setter still stores the value in Params.
                return C_Node.RepeaterColumn;
            }
            set
            {
                base.Column = value;
            }
        }

        /// <summary>
        /// 실외기의 서비스배관을 연결한 노드는 실외기 높이로 고정시킨다.
        /// </summary>
        public override int Row
        {
            get
            {
                if (Parent is C_OutDoor) return Parent.Row;
                else return base.Row;
            }
            set
            {
                base.Row = value;
            }
        }

        public C_Wire OutWire
        {
            get
            {
                // Returns the first wire among the elements that refer to this repeater that
                // starts here.
                return GetElementsReferThis<C_Wire>().Where(o_ => o_.From == this).FirstOrDefault();
            }
        }

        public int InputChannelCount { get { return DvmControlUnit.ParentPort; } }

        public int OuputChannelCount { get { return DvmControlUnit.ChildPort; } }

        /// <summary>
        /// Expects an outgoing wire to exist. The wire is moved to the dummy, and its TP is cleared
        /// and its Core set to 0 before this repeater is deleted.
        /// </summary>
        public C_RepeaterDummy ReplaceToDummy()
        {
            C_RepeaterDummy repeaterDummy = this.Parent.AddChild<C_RepeaterDummy>();
            C_Wire wire_ = this.OutWire;
            wire_.From = repeaterDummy;
            wire_.TP = null;
            wire_.Core = 0;
            Delete();
            return repeaterDummy;
        }

        internal override bool CanMoveDown()
        {
            // A repeater without an outdoor parent never moves.
            C_OutDoor outdoor_ = Parent as C_OutDoor;
            if (outdoor_ != null) return outdoor_.CanMoveDown();
            return false;
        }

        internal override bool CanMoveUp()
        {
            C_OutDoor outdoor_ = Parent as C_OutDoor;
            if (outdoor_ != null) return outdoor_.CanMoveUp();
            return false;
        }

        //중계기를 올리는 것은 실외기를 위로 올리는 것
        internal override void MoveUp()
        {
            // Does nothing when the parent is not an outdoor unit.
            C_OutDoor outdoor_ = Parent as C_OutDoor;
            if (outdoor_ != null) outdoor_.MoveUp();
        }

        //중계기를 내리는 것은 실외기를 아래로 내리는 것
        internal override void MoveDn()
        {
            C_OutDoor outdoor_ = Parent as C_OutDoor;
            if (outdoor_ != null) outdoor_.MoveDown();
        }
    }
}
