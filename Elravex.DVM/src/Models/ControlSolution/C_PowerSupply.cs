/*
 * Power-supply node in the control-solution view whose grid position comes from its parent instead
 * of being stored. Its column is fixed to PowerColumn. Its row is one above a C_OutDoor or
 * C_OutDoorModule parent, and otherwise the same as the parent's row. InitChannels lays out input
 * channels on the right edge and output channels on the left edge, spaced evenly down the height.
 * ReplaceToDummy puts a dummy under the same parent, moves the incoming wire onto it and deletes
 * this node.
 */
using Core.Documents;
using Elravex.DVM.Services;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElementAttribute]
    public class C_PowerSupply : C_ControlUnit
    {
        /// <summary>
        /// Created lazily on the first DummyChannel read and reused after that.
        /// </summary>
        C_DummyChannel m_dummyChannel;

        public override string Label => StringService.TR("Power Supply");

        /// <summary>
        /// DCU1에 붙으므로 column은 항상 1이다.
        /// </summary>
        public override int Column
        {
            get { return PowerColumn; }
            set { /*don't care*/ }
        }

        public override int Row
        {
            get
            {
                // Example: a C_OutDoor parent on row 3 gives row 2, while any other parent on row
                // 3 gives row 3.
                if (Parent is C_OutDoorModule || Parent is C_OutDoor)
                    return Parent.Row - 1;
                else
                    return Parent.Row;
            }
            set { /*don't care*/ }
        }

        /// <summary>
        /// Null when no wire points to this node.
        /// </summary>
        public C_Wire InWire => GetElementsReferThis<C_Wire>().Where(o_ => o_.To == this).FirstOrDefault();

        public C_DummyChannel DummyChannel
        {
            get
            {
                if (m_dummyChannel == null)
                    m_dummyChannel = new C_DummyChannel { Node = this };
                return m_dummyChannel;
            }
        }

        protected override void InitChannels()
        {
            m_channels = new Dictionary<string, C_Channel>();
            // The dictionary is rebuilt from scratch and keyed by name, so the InCh_i and OutCh_i
            // names keep inputs and outputs apart.
            if (ParentPortCount > 0)
            {
                // Channels sit at fractions of the node height. With 3 ports, deltaY is 0.25,
                // which gives y = 0.25, 0.5 and 0.75.
                var deltaY = 1 / (ParentPortCount + 1d);
                for (int i = 0; i < ParentPortCount; i++)
                {
                    var ch = new C_Channel
                    {
                        Node = this,
                        Number = i,
                        IsInput = true,
                        Name = "InCh_" + i,
                        Dir = new Point(1, 0),
                        Loc = new Point(1, deltaY * (i + 1)),
                    };
                    m_channels[ch.Name] = ch;
                }
            }

            if (ChildPortCount > 0)
            {
                // Outputs use the same spacing but sit at x = 0 and point in the -X direction.
                var deltaY = 1 / (ChildPortCount + 1d);
                for (int i = 0; i < ChildPortCount; i++)
                {
                    var ch = new C_Channel
                    {
                        Node = this,
                        Number = i,
                        IsInput = false,
                        Name = "OutCh_" + i,
                        Dir = new Point(-1, 0),
                        Loc = new Point(0, deltaY * (i + 1)),
                    };
                    m_channels[ch.Name] = ch;
                }
            }
        }

        /// <summary>
        /// 이 노드를 C_PowerSupplyDummy로 교체하고 입력 wire를 dummy에 연결한다.
        /// </summary>
        internal C_PowerSupplyDummy ReplaceToDummy()
        {
            // The dummy is added and the wire re-targeted before Delete, while InWire can still
            // find this node.
            var dummy = Parent.AddChild<C_PowerSupplyDummy>();
            InWire.To = dummy;
            Delete();
            return dummy;
        }
    }
}
