/*
 * Models a pipe segment in the piping tree, with its end nodes, lengths, band count and
 * system-check sizes all stored in Params. From and To use explicit element references when set
 * and otherwise fall back to the parent and the first child node. The Drop methods splice a new
 * joint under the pipe, re-hang the former target below it and attach the dropped material or
 * indoor units. After a system check, DvmLayoutCaller results are parsed into line sizes, database
 * IDs and the equivalent length. P_DoasPipe changes only how the second pipe of an MCU port pair
 * is found.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Models
{
    [XElement(typeof(P_Pipe))]
    public class P_Pipe : P_Node
    {
        #region Param Key

        /// <summary>
        /// Params keys for the From/To element references; a stored ID of 0 means no explicit
        /// reference, so the getters use their fallbacks.
        /// </summary>
        public const string KEY_FROM = "FROM_";
        public const string KEY_TO = "TO_";

        #endregion Param Key

        #region Model

        public override string Label { get { return StringService.TR("Pipe"); } }

        /// <summary>
        /// The getter resolves the stored ID; when it finds no element, it returns Parent as
        /// P_Node, which is null if the parent is some other type. Setting null stores 0 and so
        /// restores that fallback.
        /// </summary>
        public P_Node From
        {
            get
            {
                var refid = Params.GetElementRef(KEY_FROM, 0);
                return ElementTable.GetElement<P_Node>(refid) ?? Parent as P_Node;
            }
            set
            {
                if (value == null)
                    Params.SetElementRef(KEY_FROM, 0);
                else Params.SetElementRef(KEY_FROM, value.ID);
            }
        }
        /// <summary>
        /// Falls back to GetChild&lt;P_Node&gt;(), so a pipe with no stored reference ends at its
        /// child node; the Drop methods depend on this when they move the old target under a new
        /// pipe.
        /// </summary>
        public P_Node To
        {
            get
            {
                var refid = Params.GetElementRef(KEY_TO, 0);
                return ElementTable.GetElement<P_Node>(refid) ?? GetChild<P_Node>();
            }
            set
            {
                if (value == null)
                    Params.SetElementRef(KEY_TO, 0);
                else Params.SetElementRef(KEY_TO, value.ID);
            }
        }
        /// <summary>
        /// Reads 0 for the second pipe of a two-port MCU pair without touching the stored value;
        /// otherwise the stored real length, default 1.
        /// </summary>
        public virtual double Length0
        {
            get { if (Is2PortSecond) return 0; return Params.GetLength("Length0", 1); }
            set { Params.SetLength("Length0", value); }
        }
        /// <summary>
        /// Equivalent length, default 1, overwritten only by UpdateEquipPipeLength after a system
        /// check.
        /// </summary>
        public virtual double Length1
        {
            get { return Params.GetLength("Length1", 1); }
            set { Params.SetLength("Length1", value); }
        }
        public int Banding
        {
            get { return Params.GetInteger("Banding", 0); }
            set { Params.SetInteger("Banding", value); }
        }
        /// <summary>
        /// DbID1 pairs with RG and DbID2 with RHG, as DbID pairs with RL; -1 means unassigned, and
        /// ClearAfterSystemCheck resets them to it.
        /// </summary>
        public int DbID1
        {
            get { return Params.GetInteger("DbID1", -1); }
            set { Params.SetInteger("DbID1", value); }
        }
        public int DbID2
        {
            get { return Params.GetInteger("DbID2", -1); }
            set { Params.SetInteger("DbID2", value); }
        }
        /// <summary>
        /// RL, RG and RHG hold the liquid, gas and high-pressure gas line sizes from the system
        /// check; they read 0 until set or after a clear.
        /// </summary>
        public double RL
        {
            get { return Params.GetLength("RL", 0); }
            set { Params.SetLength("RL", value); }
        }
        public double RG
        {
            get { return Params.GetLength("RG", 0); }
            set { Params.SetLength("RG", value); }
        }
        public double RHG
        {
            get { return Params.GetLength("RHG", 0); }
            set { Params.SetLength("RHG", value); }
        }

        public int OutPipeIndex
        {
            get { return Params.GetInteger("OutPipeIndex", -1); }
            set { Params.SetInteger("OutPipeIndex", value); }
        }
        public bool mcuConnection
        {
            get { return Params.GetBool("mcuConnection", false); }
            set { Params.SetBool("mcuConnection", value); }
        }

        #endregion Model

        #region Interface

        #region PropertyGrid

        /// <summary>
        /// Appends to the base list in a fixed order: real length, equivalent length, band count,
        /// liquid and gas sizes, the high-pressure gas size only when the outdoor HType is "HR",
        /// then the two Change All entries. Sizes and equivalent length are read-only because the
        /// system check fills them.
        /// </summary>
        public override List<XProperty> GetXProperties()
        {
            var list = base.GetXProperties();

            // A write goes through OnRealLengthChanging first; if that returns false the value is
            // dropped and OnRealLengthChanged is not raised.
            var realLenProp = new XPipeLengthProperty
            {
                Category = "Pipe",
                Source = this,
                SourceProperty = "Length0",
                Label = StringService.TR("Pipe real length", "배관 실제 길이"),
                GetValue = (src) => { return Length0; },
                SetValue = (src, val) => { if (OnRealLengthChanging(val)) { Length0 = val; OnRealLengthChanged(); } },
            };

            var eqLenProp = new XPipeLengthProperty
            {
                Category = "Pipe",
                Source = this,
                SourceProperty = "Length1",
                Label = StringService.TR("Pipe eq length", "배관 등가 길이"),
                IsReadOnly = true,
                GetValue = (src) => Length1,
                SetValue = (src, val) => Length1 = val,
            };

            var bandingProp = new XIntProperty
            {
                Category = "Pipe",
                Source = this,
                SourceProperty = "Banding",
                Label = StringService.TR("Band count", "밴딩"),
                GetValue = (src) => { return Banding; },
                SetValue = (src, val) => { if (OnBandingChanging(val)) { Banding = val; OnBandingChanged(); } },
            };

            list.AddRange(new XProperty[]
            {
                realLenProp,
                eqLenProp,
                bandingProp });

            var liquidLineProp = new XPipeSizeProperty
            {
                Category = "PipeSize",
                Source = this,
                SourceProperty = "RL",
                Label = StringService.TR("Liquid line", "액관"),
                IsReadOnly = true,
                GetValue = (src) => RL,
                SetValue = (src, val) => RL = val,
            };

            var gasLineProp = new XPipeSizeProperty
            {
                Category = "PipeSize",
                Source = this,
                SourceProperty = "RG",
                Label = StringService.TR("Gas line", "가스관"),
                IsReadOnly = true,
                GetValue = (src) => RG,
                SetValue = (src, val) => RG = val,
            };

            var hpGasLineProp = new XPipeSizeProperty
            {
                Category = "PipeSize",
                Source = this,
                SourceProperty = "RHG",
                Label = StringService.TR("High-pressure gas line", "고압가스관"),
                IsReadOnly = true,
                GetValue = (src) => RHG,
                SetValue = (src, val) => RHG = val,
            };

            // Applies one length to every pipe in the document inside a single transaction,
            // skipping pipes that touch an outdoor module or a T-joint and pipes leaving an EEV
            // kit with exactly one output pipe. Each pipe's own OnRealLengthChanging can still
            // refuse, and OnRealLengthChanged is not raised per pipe.
            var changeAllRealLenProp = new XPipeLengthProperty
            {
                Category = "일괄변경",
                Group = StringService.TR("Change All"),
                Source = this,
                SourceProperty = "Length0",
                Label = StringService.TR("Pipe real length", "배관 실제 길이"),
                GetValue = (src) => { return Length0; },
                SetValue = (src, val) =>
                {
                    Document.BeginTransaction();
                    foreach (var pipe in Document.Elements.OfType<P_Pipe>())
                    {
                        if(pipe.From is P_OutDoorModule || pipe.To is P_OutDoorModule)
                            continue;
                        if(pipe.From is P_TJoint || pipe.To is P_TJoint)
                            continue;
                        if (pipe.From is P_EEVKit)
                        {
                            var eevKit = pipe.From as P_EEVKit;
                            if (eevKit.OutputPipeCount == 1)
                                continue;
                        }

                        if (pipe.OnRealLengthChanging(val))
                        {
                            pipe.Length0 = val;
                        }
                    }
                    Document.EndTransaction();
                },
            };

            // Uses the same skip rules and single transaction as the length batch; each pipe's
            // acceptance check here is its real-length hook, given the band count, and
            // OnBandingChanged is not raised.
            var changeAllBandingProp = new XIntProperty
            {
                Category = "일괄변경",
                Group = StringService.TR("Change All"),
                Source = this,
                SourceProperty = "Banding",
                Label = StringService.TR("Band count", "밴딩"),
                GetValue = (src) => { return Banding; },
                SetValue = (src, val) =>
                {
                    Document.BeginTransaction();
                    foreach (var pipe in Document.Elements.OfType<P_Pipe>())
                    {
                        if (pipe.From is P_OutDoorModule || pipe.To is P_OutDoorModule)
                            continue;
                        if (pipe.From is P_TJoint || pipe.To is P_TJoint)
                            continue;
                        if (pipe.From is P_EEVKit)
                        {
                            var eevKit = pipe.From as P_EEVKit;
                            if (eevKit.OutputPipeCount == 1)
                                continue;
                        }

                        if (pipe.OnRealLengthChanging(val))
                            pipe.Banding = val;
                    }
                    Document.EndTransaction();
                },
            };

            list.AddRange(new XProperty[]
            {
                liquidLineProp,
                gasLineProp });
            if(PipeLayout.OutDoor.HType == "HR") //고압가스관(RHG)은 열회체인지 냉난방 체인지 구분에만 사용하기.
                list.Add(hpGasLineProp);
            list.AddRange(new XProperty[]
            {
                changeAllRealLenProp,
                changeAllBandingProp });

            return list;
        }

        /// <summary>
        /// Puts a new joint under this pipe and re-hangs the old target below it. A "joint"
        /// material becomes the joint itself with an extra blank branch and is returned. Other
        /// materials get a plain joint, and the result is whatever joint.AddMaterial returns. A
        /// blank target is deleted instead of moved, with a new blank node added after the
        /// material.
        /// </summary>
        public virtual P_Material DropMaterial(DvmMaterial dvmMat)
        {
            P_Material result = null;

            P_Pipe pipe = this;
            var to = To;

            if (dvmMat.Type == "joint") //분기관 추가
            {
                var joint = AddChild<P_Joint>(dvmMat);

                pipe = joint.AddChild<P_Pipe>();
                // The former target is handed to the new pipe, so that pipe's To fallback now
                // resolves to it.
                pipe.AddChild<P_Node>(to);

                joint.AddBlankNode();
                result = joint;

                // A moved indoor unit is told to set its EEV kit, since it now hangs below a new
                // joint.
                if (to is P_InDoor)
                    (to as P_InDoor).SetEEVKit();
            }
            else
            {
                var joint = AddChild<P_Joint>();

                if (to is P_BlankNode)
                {
                    to.Delete();

                    result = joint.AddMaterial(dvmMat);

                    joint.AddBlankNode();
                }
                else
                {
                    pipe = joint.AddChild<P_Pipe>();
                    pipe.AddChild<P_Node>(to);

                    result = joint.AddMaterial(dvmMat);

                    if (to is P_InDoor)
                        (to as P_InDoor).SetEEVKit();
                }
            }
            return result;
        }

        /// <summary>
        /// Returns without change when IsAncestor(mat) holds or mat is already this pipe's child.
        /// Otherwise it makes sure To is a blank node and drops mat onto that blank.
        /// </summary>
        public virtual void DropMaterial(P_Material mat)
        {
            if (IsAncestor(mat))
                return;
            if (mat.Parent == this)
                return;

            P_Node to = To;

            //To
            var blank = to as P_BlankNode;
            if (blank == null)
            {
                var dvmJoint = PipeLayout.Materials.Where(o_ => o_.Type == "joint").FirstOrDefault();

                // The old target is detached from this pipe before AddJoint receives it with the
                // new blank node, using the first "joint" material in the layout.
                to.Parent = null;

                blank = Document.AddElement<P_BlankNode>();

                var joint = AddJoint(dvmJoint, to, blank);

                if (to is P_InDoor)
                    (to as P_InDoor).SetEEVKit();
            }

            blank.DropMaterial(mat);
        }
    
        /// <summary>
        /// Consumes dvmIndoors, removing the first entry from the caller's list when To is blank,
        /// which needs at least one entry. Example with a blank target and units A, B, C: A goes on
        /// the new joint's pipe, leaving [B, C]; at i=0 a second joint is chained and B goes on it;
        /// at i=1, the last index, no joint is added and C goes on that same second joint.
        /// </summary>
        public virtual List<P_InDoor> DropInDoors(List<DvmInDoor> dvmIndoors)
        {
            var inDoors = new List<P_InDoor>();
            var path = this;
            var to = path.To;

            var dvmJoint = PipeLayout.Materials.Where(o_ => o_.Type == "joint").FirstOrDefault();

            var joint = path.AddChild<P_Joint>(dvmJoint);
            path = joint.AddChild<P_Pipe>();

            if (to is P_BlankNode)
            {
                to.Delete();
                inDoors.Add(path.AddInDoor(dvmIndoors[0]));
                dvmIndoors.RemoveAt(0);
                if (dvmIndoors.Count == 0)
                    joint.AddChildWithPipe<P_BlankNode>();
            }
            else
            {
                path.AddChild<P_Node>(to);
                if (to is P_InDoor)
                    (to as P_InDoor).SetEEVKit();
            }
            
            // Every unit except the last adds one more joint first, so the final joint carries the
            // last two units.
            for (int i = 0; i < dvmIndoors.Count; i++)
            {
                if (i < dvmIndoors.Count - 1)
                    joint = joint.AddChildWithPipe<P_Joint>(dvmJoint);
                inDoors.Add(joint.AddInDoor(dvmIndoors[i]));
            }

            return inDoors;
        }

        /// <summary>
        /// Works like DropMaterial(P_Material): same guards, same conversion of a non-blank target
        /// into a joint plus blank node, then the blank receives the indoor unit.
        /// </summary>
        public virtual void DropInDoor(P_InDoor inDoor)
        {
            if (IsAncestor(inDoor))
                return;
            if (inDoor.Parent == this)
                return;

            P_Node to = To;

            //To
            var blank = to as P_BlankNode;
            if (blank == null)
            {
                var dvmJoint = PipeLayout.Materials.Where(o_ => o_.Type == "joint").FirstOrDefault();

                to.Parent = null;

                blank = Document.AddElement<P_BlankNode>();

                var joint = AddJoint(dvmJoint, to, blank);

                if (to is P_InDoor)
                    (to as P_InDoor).SetEEVKit();
            }

            blank.DropInDoor(inDoor);
        }

        #endregion PropertyGrid

        #region SystemCheck

        /// <summary>
        /// Queries DvmLayoutCaller by this pipe's ID; pipe info and equivalent length are each
        /// applied only when their call returns true, so current values stay otherwise.
        /// </summary>
        public override void UpdateAfterSystemCheck()
        {
            string strInfo = "";
            if (DvmLayoutCaller.GetPipeInfo((int)ID, ref strInfo))
            {
                UpdateAfterSystemCheck(strInfo);
            }
            string strEqLen = "";
            if (DvmLayoutCaller.GetEquipPipeLength((int)ID, ref strEqLen))
                UpdateEquipPipeLength(strEqLen);
        }

        /// <summary>
        /// Resets all three ID/size pairs to -1 and 0, the same unassigned values the getters
        /// default to.
        /// </summary>
        public override void ClearAfterSystemCheck()
        {
            DbID = -1;
            RL = 0;
            DbID1 = -1;
            RG = 0;
            DbID2 = -1;
            RHG = 0;
        }

        /// <summary>
        /// Expects up to three '|'-separated "id/size" entries for liquid, gas and high-pressure
        /// gas, in that order. RHG is set to -1 first, so with only two entries it reads -1.
        /// Example: "12/9.52|13/15.88" gives DbID 12, RL 9.52, DbID1 13, RG 15.88, RHG -1, and
        /// DbID2 unchanged. int.Parse and double.Parse use the current culture and throw on
        /// malformed parts.
        /// </summary>
        internal void UpdateAfterSystemCheck(string strInfo)
        {
            RHG = -1;
            var infos = strInfo.Split(new char[] { '|' });
            for (int i = 0; i < infos.Length && i < 3; i++)
            {
                var info = infos[i].Trim();
                var id_size = info.Split(new char[] { '/' });
                var id = int.Parse(id_size[0]);
                var size = double.Parse(id_size[1]);

                if (i == 0)
                {
                    DbID = id;
                    RL = size;
                }
                else if (i == 1)
                {
                    DbID1 = id;
                    RG = size;
                }
                else if (i == 2)
                {
                    DbID2 = id;
                    RHG = size;
                }
            }
        }
        
        /// <summary>
        /// An unparseable string leaves Length1 as it was.
        /// </summary>
        internal void UpdateEquipPipeLength(string strEqLen)
        {
            var eqLen = 0.0;
            if(double.TryParse(strEqLen, out eqLen))
                Length1 = eqLen;
        }

        #endregion SystemCheck

        #endregion Interface

        /// <summary>
        /// When the deleted element is the current To or From, the reference is stored as 0, so the
        /// getter then falls back to the child or parent.
        /// </summary>
        protected override void OnRefDeleting(Element element)
        {
            if (element == To)
                To = null;
            else if (element == From)
                From = null;
            base.OnRefDeleting(element);
        }

        /// <summary>
        /// By default the hooks accept every value and do nothing after a change; subclasses
        /// override them to refuse or react.
        /// </summary>
        protected virtual bool OnRealLengthChanging(double len) { return true; }

        protected virtual void OnRealLengthChanged() { }

        protected virtual bool OnBandingChanging(double cnt) { return true; }

        protected virtual void OnBandingChanged() { }

        /// <summary>
        /// Position in the parent material's OutputPipes; -1 when the parent is not a P_Material or
        /// the pipe is not in that list.
        /// </summary>
        public int PortIndex
        {
            get
            {
                var parentMat = Parent as P_Material;
                if (parentMat == null)
                    return -1;

                var pipes = parentMat.OutputPipes;
                return pipes.IndexOf(this);
            }
        }

        /// <summary>
        /// Null for the first output pipe and when this pipe is not found, since idx is then -1.
        /// </summary>
        public P_Pipe PrevPipe
        {
            get
            {
                var parentMat = Parent as P_Material;
                if (parentMat != null)
                {
                    var pipes = parentMat.OutputPipes;
                    var idx = pipes.IndexOf(this);
                    if (idx < 1)
                        return null;
                    else
                        return pipes[idx - 1];
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Null for the last output pipe, when the pipe is not found, or when the parent is not a
        /// material.
        /// </summary>
        public P_Pipe NextPipe
        {
            get
            {
                var parentMat = Parent as P_Material;
                if (parentMat != null)
                {
                    var pipes = parentMat.OutputPipes;
                    var idx = pipes.IndexOf(this);
                    if (idx < 0 || idx >= pipes.Count - 1)
                        return null;
                    else
                        return pipes[idx + 1];
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// True only under a P_MCU when the previous sibling pipe ends at the same To node.
        /// Example: ports 0 and 1 both reaching one indoor unit make port 1 the second, and its
        /// Length0 reads 0.
        /// </summary>
        public virtual bool Is2PortSecond
        {
            get
            {
                var parentMCU = Parent as P_MCU;
                if (parentMCU == null)
                    return false;

                var prev = PrevPipe;
                if (prev == null)
                    return false;

                if (prev.To == To)
                    return true;

                return false;
            }
        }

        public void UpdateMCUPipe()
        {

        }
    }

    #region P_DoasPipe

    /// <summary>
    /// Decides the second pipe of a port pair by position alone, not by shared target.
    /// </summary>
    [XElement(typeof(P_DoasPipe))]
    public class P_DoasPipe : P_Pipe
    {
        /// <summary>
        /// Under an MCU, odd port indexes (1, 3, ...) count as second; a PortIndex of -1 gives -1 %
        /// 2 = -1, so it reads false.
        /// </summary>
        public override bool Is2PortSecond
        {
            get
            {
                var parentMCU = Parent as P_MCU;
                if (parentMCU == null)
                    return false;
                if (PortIndex % 2 == 1)
                    return true;
                return false;
            }
        }
    }
    #endregion
}
