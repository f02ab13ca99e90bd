/*
 * Models a control device placed on the control-solution grid. Its DVM record is kept in Params as
 * a database ID and resolved lazily through ControlSolutionService, and the control number is also
 * kept in Params. The move methods shift the node within its column and swap rows with a neighbour
 * that sits directly next to it. Replace creates a node of the same concrete kind, re-points this
 * node's wires to it, and then deletes this node.
 */
using System.Collections.Generic;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Core.Documents;

namespace Elravex.DVM.Models.ControlSolution
{
    /// <summary>
    /// WiringTool에서 각종 control기기들을 표현하기 위한 클래스
    /// </summary>
    [XElement]
    public class C_ControlUnit : C_Node
    {
        public bool EditNumber
        {
            get
            {
                return DvmControlUnit.EditNum;
            }
        }

        /// <summary>
        /// Persisted under the "ControlNumber" key, and reads as 0 until it is set.
        /// </summary>
        public int ControlNumber
        {
            get
            {
                return Params.GetInteger("ControlNumber", 0);
            }
            set
            {
                Params.SetInteger("ControlNumber", value);
            }
        }
                
        public bool ShowChannelNumber
        {
            get
            {
                return DvmControlUnit.ChNum;
            }
        }

        public override DvmData DvmData
        {
            get
            {
                // The lookup only runs while nothing is cached. A stored ID of -1 means there is
                // no record. If the lookup returns null, it is tried again on the next get.
                if (m_dvmData == null)
                {
                    int dbID = base.Params.GetInteger("DvmData", -1);
                    if (dbID > -1)
                    {
                        m_dvmData = ControlSolutionService.Instance.GetControlUnit(dbID);
                    }
                }
                return m_dvmData;
            }
            internal set
            {
                // Writes the record's DbID, or -1 for null, so that a later lazy get resolves the
                // same record.
                base.Params.SetInteger("DvmData", value == null ? -1 : value.DbID);
                m_dvmData = value;
            }
        }

        internal virtual bool CanMoveUp()
        {
            // Only nodes to the left of the outdoor column (column above 2) can move. Moving up
            // also needs a row above 0.
            if (this.Column > C_Node.OutdoorColumn && Row > 0) return true;
            else return false;
        }

        internal virtual bool CanMoveDown()
        {
            if (this.Column > C_Node.OutdoorColumn) return true;
            else return false;
        }

        internal virtual void MoveDn()
        {
            C_Node downNode_ = DownNode;
            // With no node below in this column, or with a gap before it, the node just steps down
            // one row. Otherwise the two rows are swapped. For example, at row 3 with the next
            // node at row 4, they swap to 4 and 3; with the next node at row 6, this node moves to
            // 4.
            if(downNode_ == null || downNode_.Row > this.Row + 1)
            {
                this.Row = this.Row + 1;
            }
            else
            {
                int row_ = downNode_.Row;
                downNode_.Row = this.Row;
                this.Row = row_;
            }
        }

        internal virtual void MoveUp()
        {
            C_Node upNode_ = UpNode;
            // Mirrors MoveDn. If the nearest node above is more than one row away, or there is
            // none, the node steps up one row; otherwise it swaps rows with that node.
            if (upNode_ == null || upNode_.Row < this.Row -1)
            {
                this.Row = this.Row - 1;
            }
            else
            {
                int row_ = upNode_.Row;
                upNode_.Row = this.Row;
                this.Row = row_;
            }
        }

        public override List<XProperty> GetXProperties()
        {
            List<XProperty> ls_ = base.GetXProperties() ?? new List<XProperty>();
            if (EditNumber)
            {
                XIntProperty property_ = new XIntProperty() {  Source = this, SourceProperty="ControlNumber",
                Category = "InDoor", Label = StringService.TR("number"), GetValue = src => ControlNumber, SetValue = (src, val_) => ControlNumber = val_ };
                // Placed at index 0 so that the editable number is listed ahead of the base grid
                // properties.
                if(ls_.Count > 0) ls_.Insert(0, property_);
                else ls_.Add(property_);
            }
            return ls_;
        }

        internal C_Node Replace(DvmControlUnit DvmControlUnit)
        {
            C_ControlUnit node = null;
            // Repeaters, power supplies and watt meters are recreated as children of the same
            // parent. Any other unit is added as a top-level document element.
            if (this is C_Repeater) node = Parent.AddChild<C_Repeater>();
            else if (this is C_PowerSupply) node = Parent.AddChild<C_PowerSupply>();
            else if (this is C_WattMeter) node = Parent.AddChild<C_WattMeter>();
            else node = Document.AddElement<C_ControlUnit>();
            
            if(node != null)
            {
                node.DvmControlUnit = DvmControlUnit;
                node.Row = Row;
                node.Column = Column;

                //선들을 새로운 노드로 연결시킨다.
                foreach (C_Wire wire_ in LowerWires)
                {
                    wire_.From = node;
                }

                foreach (C_Wire wire_ in UpperWires)
                {
                    wire_.To = node;
                }
                Delete();
            }
            return node;
        }
    }
}
