/*
 * An outdoor pipe between T-joints and outdoor modules, which keeps every path from a module back
 * through T-joints within 10 length units. It also manages the four extra bends of an oil trap.
 * OnRealLengthChanging records the old Length0 before it checks the new length.
 * OnRealLengthChanged then compares that stored value with the new state to decide whether an oil
 * trap appeared or disappeared, so the two must run in that order. The path searches rescan all
 * outdoor pipes in the document on each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Datas.PipingLayout;
using Elravex.DVM.Services;
using Elravex.DVM.Presenters;

namespace Elravex.DVM.Models
{
    [XElement()]
    public class P_OutPipe : P_Pipe
    {
        /// <summary>
        /// Stored in Params as "OutPipeIndex"; -1 when unset.
        /// </summary>
        public int PipeIndex { get { return Params.GetInteger("OutPipeIndex", -1); } set { Params.SetInteger("OutPipeIndex", value); } }

        private double _oldLen0;
        
        public override double Length0
        {
            get
            {
                return base.Length0;
            }
            set
            {
                base.Length0 = value;
            }
        }

        public override double Length1
        {
            get
            {
                return base.Length1;
            }
            set
            {
                base.Length1 = value;
            }
        }

        /// <summary>
        /// True only for a pipe from a T-joint to a module or T-joint with Length0 of at least 2,
        /// so 2.0 qualifies and 1.9 does not.
        /// </summary>
        public bool HasOilTrap
        {
            get
            {
                if (!(From is P_TJoint)) return false;
                if (!(To is P_OutDoorModule || To is P_TJoint)) return false;
                if (Length0 >= 2) return true;
                return false;
            }
        }

        /// <summary>
        /// Walks upstream from the pipe ending at the module, at each step taking the first pipe
        /// whose To is the current pipe's From, and stops when a From is not a T-joint. The list
        /// starts at the module side.
        /// </summary>
        protected List<P_OutPipe> FindPipePath(P_OutDoorModule module)
        {
            var list = new List<P_OutPipe>();
            var pipes = Document.Elements.OfType<P_OutPipe>().ToArray();
            P_OutPipe cur_pipe = pipes.Where(o_ => o_.To == module).FirstOrDefault();
            if (cur_pipe != null)
            {
                list.Add(cur_pipe);
                while (cur_pipe != null && cur_pipe.From is P_TJoint)
                {
                    cur_pipe = pipes.Where(o_ => o_.To == cur_pipe.From).FirstOrDefault();
                    if (cur_pipe != null) list.Add(cur_pipe);
                }
            }
            return list;
        }

        /// <summary>
        /// Searches downstream from the pipe through T-joints, breadth first; the set keeps each
        /// module once even when it is reached twice.
        /// </summary>
        protected List<P_OutDoorModule> FindConnectedModules(P_OutPipe pipe)
        {
            var pipes = Document.Elements.OfType<P_OutPipe>().ToArray();
            var modules = new HashSet<P_OutDoorModule>();
            var all_parent = new List<P_OutPipe>() { pipe };
            while (all_parent.Count > 0)
            {
                var cur = all_parent.First(); all_parent.RemoveAt(0);
                if (cur.To is P_OutDoorModule) modules.Add(cur.To as P_OutDoorModule);
                if (cur.To is P_TJoint)
                {
                    all_parent.AddRange(pipes.Where(o_ => o_.From == cur.To));
                }
            }
            return modules.ToList();
        }

        protected override bool OnRealLengthChanging(double len)
        {
            var max_len = 10d;
            var msg = StringService.TR("outdoor pipe max length message");
            // Saved even when the change is then rejected.
            _oldLen0 = Length0;
            if (len > max_len)
            {
                MessageBox.Show(msg);
                return false;
            }
            var modules = FindConnectedModules(this);
            foreach (var module in modules)
            {
                var pipes = FindPipePath(module);
                if (pipes.Contains(this))
                {
                    // The proposed length replaces this pipe's current one: with 6 on the rest of
                    // the path, a new length of 5 gives 11 and is refused.
                    var total = len + pipes.Where(o_ => o_ != this).Sum(o_ => o_.Length0);
                    if (total > max_len)
                    {
                        MessageBox.Show(msg);
                        return false;
                    }
                }
            }
            return true;
        }
        
        protected override void OnRealLengthChanged()
        {
            // The guide appears only when the trap is new, meaning Length0 went from below 2 to 2
            // or more.
            if (HasOilTrap && _oldLen0 < 2 )
            {
                DvmLayoutCaller.ShowOilTrapGuide(OutDoorData.DbID);
            }
            if (HasOilTrap)
            {
                // For example, 1 bend becomes 5.
                if (_oldLen0 < 2) Banding += 4;
            }
            else
            {
                // The trap existed before and the endpoints still qualify, so the length fell
                // below 2; the 4 bends are removed, down to no less than 0.
                if (_oldLen0 >= 2 && From is P_TJoint && (To is P_OutDoorModule || To is P_TJoint))
                {
                    if (Banding < 4) Banding = 0;
                    else Banding -= 4;
                }
            }
        }

        protected override bool OnBandingChanging(double cnt)
        {
            // While a trap exists, the bend count cannot go below its 4 bends.
            if (HasOilTrap && cnt < 4) return false;
            return true;
        }

        /// <summary>
        /// Does nothing for outdoor pipes, in place of the base behavior.
        /// </summary>
        public override void UpdateAfterSystemCheck()
        {
        }
    }
}
