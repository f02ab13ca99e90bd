/*
 * Base node of the control-solution layout, placed on a grid by Column and Row, which are stored
 * in Params and read as -1 when unset. Channels are built lazily from the DVM control unit's
 * parent and child port counts and cached by name until the node is disposed. Neighbour and wire
 * queries rescan the document's elements on every call. AddLeftNode makes room in the rows, places
 * a new control unit one column further out, and wires it through the layout that the service has
 * registered for this document.
 */
using System.Collections.Generic;
using System.Linq;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;
using Core.Documents;
using Core.Views;

namespace Elravex.DVM.Models.ControlSolution
{
    [XElement]
    public class C_Node : Node
    {
        /// <summary>
        /// Fixed grid columns for each device kind. Outdoor and ERV units share column 2, and a
        /// larger column number lies further left.
        /// </summary>
        public const int OutdoorColumn = 2;
        public const int ErvColumn = 2;
        public const int RepeaterColumn = 3;
        public const int PowerColumn = 1;
        public const int WattMeterColumn = 0;

        /// <summary>
        /// Keyed "InCh_n" and "OutCh_n". It stays null until InitChannels first runs and is set
        /// back to null on disposal.
        /// </summary>
        protected Dictionary<string, C_Channel> m_channels;
        public List<C_Channel> Channels { get { if (m_channels == null) InitChannels(); return m_channels.Values.ToList(); } }
        public List<C_Channel> InChannels { get { return Channels.Where(o_ => o_.IsInput == true).ToList(); } }
        public List<C_Channel> OutChannels { get { return Channels.Where(o_ => o_.IsOutput == true).ToList(); } }


        public ControlSolutionLayout ControlSolutionLayout
        {
            get
            {
                // Null when the service has no layout registered for this node's document.
                if (ControlSolutionService.Instance.m_documentTable.ContainsKey(Document) == false) return null;
                else return ControlSolutionService.Instance.m_documentTable[this.Document];
                
            }
        }

        public C_Node Parent
        {
            get
            {
                return base.Parent as C_Node;
            }
            set
            {
                base.Parent = value;
            }
        }


        public virtual int ParentPortCount
        {
            get
            {
                // The port count comes from the DVM unit. With no unit it is 0, so InitChannels
                // creates no input channels.
                if (DvmControlUnit != null) return DvmControlUnit.ParentPort;
                else return 0;
            }
            set
            {
                this.Params.SetInteger("InChannelCount", value);
            }
        }

        public virtual int ChildPortCount
        {
            get
            {
                // Likewise, 0 child ports means no output channels are created.
                if (DvmControlUnit != null) return DvmControlUnit.ChildPort;
                else return 0;
            }
            set
            {
                this.Params.SetInteger("OutChannelCount", value);
            }
        }

        public virtual int Column
        {
            get
            {
                return this.Params.GetInteger("Column", -1);
            }
            set
            {
                this.Params.SetInteger("Column", value);
            }
        }

        public virtual int Row
        {
            get
            {
                return this.Params.GetInteger("Row", -1);
            }
            set
            {
                this.Params.SetInteger("Row", value);
            }
        }

        public DvmControlUnit DvmControlUnit
        {
            get
            {
                return DvmData as DvmControlUnit;
            }
            set
            {
                DvmData = value;
            }
        }

        public override string Label
        {
            get
            {
                // Falls back to the model string when there is no DVM unit; otherwise shows the
                // unit's group followed by its model in parentheses.
                if (DvmControlUnit == null) return this.Model;
                else return string.Format("{0}({1})", DvmControlUnit.Group, DvmControlUnit.Model);
            }
        }

        public C_Node UpNode
        {
            get
            {
                // Finds the nearest node above in the same column, the one with the largest row
                // below this row. With nodes at rows 1 and 3 and this node at row 5, it returns
                // row 3.
                return Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column == Column && o_.Row < Row).OrderBy(o_ => o_.Row).LastOrDefault();
            }
        }

        public C_Node DownNode
        {
            get
            {
                // Finds the nearest node below in the same column, the one with the smallest row
                // above this row.
                return Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column == Column && o_.Row > Row).OrderBy(o_ => o_.Row).FirstOrDefault();
            }
        }

        public C_Node LeftNode
        {
            get
            {
                // Finds the nearest node in the same row with a larger column number, which lies
                // to the left.
                return Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column > Column && o_.Row == Row).OrderBy(o_ => o_.Column).FirstOrDefault();
            }
        }

        public C_Node RightNode
        {
            get
            {
                // Finds the nearest node in the same row with a smaller column number, which lies
                // to the right.
                return Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column < Column && o_.Row == Row).OrderBy(o_ => o_.Column).LastOrDefault();
            }
        }

        public List<C_Wire> UpperWires
        {
            get
            {
                // Wires that end at this node.
                return Document.Elements.Where(o_ => o_ is C_Wire).Cast<C_Wire>().Where(o_ => o_.To == this).ToList();
            }
        }

        public List<C_Wire> LowerWires
        {
            get
            {
                // Wires that start at this node.
                return Document.Elements.Where(o_ => o_ is C_Wire).Cast<C_Wire>().Where(o_ => o_.From == this).ToList();
            }
        }


        public override List<XProperty> GetXProperties()
        {
            List<XProperty> ls_ = new List<XProperty>();
            // Grid diagnostics are shown only when the layout grid flag is on, and all of them are
            // read-only.
            if (ControlSolutionService.SHOW_LAYOUT_GRID)
            {
                ls_.Add(new XIntProperty()
                {
                     Category = "Node", Source = this, SourceProperty = "Column",
                     Label = StringService.TR("행"), IsReadOnly = true,
                     GetValue = src => Column
                });
                ls_.Add(new XIntProperty()
                {
                    Category = "Node", Source = this, SourceProperty = "Row",
                    Label = StringService.TR("열"), IsReadOnly = true,
                    GetValue = src => Row
                });

                // The port counts are listed only when a DVM control unit is present.
                if (DvmControlUnit != null)
                {
                    ls_.Add(new XIntProperty()
                    {
                        Category = "Node", Source = this,
                        Label = StringService.TR("PP"), IsReadOnly = true, GetValue = src => DvmControlUnit.ParentPort
                    });
                    
                    ls_.Add(new XIntProperty()
                    {
                        Category = "Node", Source = this,
                        Label = StringService.TR("CP"), IsReadOnly = true, GetValue = src => DvmControlUnit.ChildPort
                    });
                }
            }
            return ls_;
        }

        protected override void OnDisposing()
        {
            // Disposes each cached channel and drops the cache before base disposal runs, so a
            // later access would rebuild it.
            if (m_channels != null)
            {
                foreach (var ch in m_channels.Values)
                {
                    ch.Dispose();
                }
                m_channels = null;
            }
            base.OnDisposing();
        }

        public C_Channel GetInChannel(int number)
        {
            // Uses the same name format as InitChannels. An unknown number gives null.
            string name_ = "InCh_" + number;
            return GetChannel(name_);
        }

        public C_Channel GetOutChannel(int number)
        {
            string name_ = "OutCh_" + number;
            return GetChannel(name_);
        }

        public C_Channel GetFirstEmptyInChannel()
        {
            // Returns the first input channel with no wires, or null if every input is in use or
            // there are none.
            return Channels.Where(o_ => o_.IsInput == true && o_.HasWires == false).FirstOrDefault();
        }

        public C_Channel GetFirstEmptyOutChannel()
        {
            return Channels.Where(o_ => o_.IsOutput == true && o_.HasWires == false).FirstOrDefault();
        }

        public C_Channel GetChannel(string name)
        {
            // A null or empty name returns null without building the channel cache.
            if (string.IsNullOrEmpty(name)) return null;
            if (m_channels == null) InitChannels();
            if (m_channels.ContainsKey(name)) return m_channels[name];
            return null;
        }

        public bool HasEmptyInputChannel()
        {
            return Channels.Where(o_ => o_.IsInput == true && o_.HasWires == false).FirstOrDefault() != null;
        }

        public bool HasEmptyOuputChannel()
        {
            return Channels.Where(o_ => o_.IsOutput == true && o_.HasWires == false).FirstOrDefault() != null;
        }

        /// <summary>
        /// 현재 노드 앞에 붙는 제어기기를 추가해서 계통도를 그린다.
        /// </summary>
        public C_Node AddLeftNode(int channel, DvmControlUnit dvmControlUnit)
        {
            //채널이 0보다 크면 삽입할 행 이하에 있는 노드들을 한행 아래쪽으로 옮긴다.
            int insertRow = Row + channel;
            // With channel above 0, every node in the document at or below the insert row moves
            // down one, in all columns, so rows stay aligned. For example, Row 2 with channel 1
            // gives insertRow 3: nodes at row 3 and below shift, and the new node takes row 3.
            // Channel 0 puts the new node on this row, so nothing shifts.
            if(channel > 0)
            {
                foreach (C_Node node_ in Document.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Row >= insertRow))
                {
                    node_.Row += 1; //삽입할 행 이하에 있는 것들을 1씩 내림
                }
            }

            //현재 열보다 왼쪽으로 1칸 이동하여 노드를 추가한다.
            C_ControlUnit node = Document.AddElement<C_ControlUnit>();
            node.DvmControlUnit = dvmControlUnit;
            node.Column = Column + 1; //기준보다 왼쪽은 1만큼 이동
            node.Row = Row + channel; //기준보다 아래쪽은 channel만큼 이동

            //추가된 노드를 기준으로 하여 배선을 그린다.
            C_Channel from = node.GetFirstEmptyOutChannel();
            C_Channel to = GetInChannel(channel);
            ControlSolutionLayout?.AddWire(from, to);
            return node;
        }

        protected virtual void InitChannels()
        {
            m_channels = new Dictionary<string, C_Channel>();
            //입력채널
            if (ParentPortCount > 0)
            {
                // Inputs are spaced evenly down the left edge (x 0, pointing left). With 3 ports
                // the step is 0.25, so they sit at 0.25, 0.5 and 0.75.
                double loc_ = 1.0 /(ParentPortCount + 1);
                for (int i_ = 0; i_ < ParentPortCount; i_++)
                {
                    C_Channel ch = new C_Channel()

                    {
                        Node = this, Number = i_, IsInput = true,
                        Name = "InCh_" + i_, Dir = new System.Windows.Point(-1, 0), Loc = new System.Windows.Point(0, loc_ * (i_ + 1))
                    };
                    m_channels[ch.Name] = ch;
                }
            }

            //출력채널
            if (ChildPortCount > 0)
            {
                // Outputs are spaced the same way down the right edge (x 1, pointing right).
                double loc_ = 1.0 / (ChildPortCount + 1);
                for (int i_ = 0; i_ < ChildPortCount; i_++)
                {
                    C_Channel ch = new C_Channel() 
                    {
                        Node = this, Number = i_, IsInput = false,
                        Name = "OutCh_" + i_, Dir = new System.Windows.Point(1, 0), Loc = new System.Windows.Point(1, loc_ * (i_ + 1))
                    };
                    m_channels[ch.Name] = ch;
                }
            }
        }
    }
}
