/*
 * Placeholder node inside a P_Chiller that marks where the next module can be dropped, with its
 * grid Row, Column and insertion mode Dir stored in Params (each defaults to 0). Insert creates a
 * P_ChillerModule holding the given data and wires P_ChillerPipe links to the chiller or to
 * P_ChillerJoint nodes, depending on Dir. It then asks the chiller to refresh its blanks. Dir 0
 * creates the first module and turns this blank into Dir 1 at column 1. Dir 1 splices a module
 * into the current row, and Dir 2 begins a row whose joint takes over the end of the previous row.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using System.Linq;
using System.Collections.Generic;

namespace Elravex.DVM.Models.Piping
{
    [Core.Documents.XElementAttribute]
    public class P_ChillerModuleBlank : P_Node
    {
        //==================================================================================================
        // INSTANCE PROPERTIES
        //==================================================================================================

        public int Row
        {
            set { Params.SetInteger("Row", value); }
            get { return Params.GetInteger("Row", 0); }
        }

        public int Column
        {
            set { Params.SetInteger("Column", value); }
            get { return Params.GetInteger("Column", 0); }
        }

        public int Dir
        {
            set { Params.SetInteger("Dir", value); }
            get { return Params.GetInteger("Dir", 0); }
        }

        public P_Chiller Chiller
        {
            get { return Parent as P_Chiller; }
        }

        public override string Label
        {
            get { return StringService.TR("Blank Node"); }
        }

        //==================================================================================================
        // INSTANCE METHODS
        //==================================================================================================

        public void Insert(DvmChillerModule chillerModule)
        {
            var chiller = Chiller;

            // The start position is copied into locals so the queries below compare against it
            // even though Column changes later.
            int col = Column, row = Row;

            // First module: its Row and Column are not assigned here, and its pipe runs straight
            // to the chiller.
            if (Dir == 0)
            {
                var newModule = chiller.AddChild<P_ChillerModule>();

                newModule.DvmData = chillerModule;

                var newPipe = newModule.AddChild<P_ChillerPipe>();
                newPipe.From = newModule;
                newPipe.To = Chiller;

                Column = 1;
                Dir = 1;
            }
            else if (Dir == 1)
            {
                // lj is the nearest joint left of this column in the row, ej a joint already at
                // this column, and lm the rightmost module of the row.
                var lj = chiller.Children.OfType<P_ChillerJoint>()
                                .Where(o_ => o_.Row == row && o_.Column < col).OrderByDescending(o_ => o_.Column).FirstOrDefault();
                var ej = chiller.Children.OfType<P_ChillerJoint>()
                                .Where(o_ => o_.Row == row && o_.Column == col).FirstOrDefault();
                var lm = chiller.ChillerModules
                                .Where(o_ => o_.Row == row).OrderByDescending(o_ => o_.Column).FirstOrDefault();

                // The joint is spliced into this pipe: if lp ran A to chiller, afterwards A runs
                // to the new joint, the joint runs to chiller, and the new module also feeds the
                // joint.
                var lp = lj != null ? lj.GetChild<P_ChillerPipe>() : lm.GetChild<P_ChillerPipe>();

                var newModule = chiller.AddChild<P_ChillerModule>();

                newModule.DvmData = chillerModule;
                newModule.Column = Column;
                newModule.Row = Row;

                var newJoint = chiller.AddChild<P_ChillerJoint>();
                newJoint.Column = Column;
                newJoint.Row = Row;

                var npipe1 = newModule.AddChild<P_ChillerPipe>();
                npipe1.From = newModule;
                npipe1.To = newJoint;

                var npipe2 = newJoint.AddChild<P_ChillerPipe>();
                npipe2.From = newJoint;
                npipe2.To = lp.To;

                lp.To = newJoint;

                // The blank moves one column right; a joint already at the old column is moved
                // with it, so it does not share a column with the new joint.
                Column++;

                if (ej != null) ej.Column = Column;
            }
            else if (Dir == 2)
            {
                var fm = chiller.ChillerModules
                                .Where(o_ => o_.Column == col && o_.Row == row - 1).FirstOrDefault();
                // fj is the rightmost joint of the previous row and lm that row's rightmost
                // module; whichever exists first supplies the pipe that is redirected below.
                var fj = chiller.Children.OfType<P_ChillerJoint>()
                                .Where(o_ => o_.Row == row - 1).OrderByDescending(o_ => o_.Column).FirstOrDefault();
                var lm = chiller.ChillerModules
                                .Where(o_ => o_.Row == row - 1).OrderBy(o_ => o_.Column).LastOrDefault();

                var lp = fj != null ? fj.GetChild<P_ChillerPipe>() : lm.GetChild<P_ChillerPipe>();

                var newModule = chiller.AddChild<P_ChillerModule>();

                newModule.DvmData = chillerModule;
                newModule.Column = Column;
                newModule.Row = Row;

                var newJoint = chiller.AddChild<P_ChillerJoint>();
                // The joint sits one column right of the new module and pipes to the chiller,
                // while the previous row's outgoing pipe is retargeted to it, so that row now
                // drains through the new row.
                newJoint.Column = Column + 1;
                newJoint.Row = Row;

                var npipe1 = newModule.AddChild<P_ChillerPipe>();
                npipe1.From = newModule;
                npipe1.To = newJoint;

                var npipe2 = newJoint.AddChild<P_ChillerPipe>();
                npipe2.From = newJoint;
                npipe2.To = chiller;

                lp.To = newJoint;
            }

            // Runs for every Dir value, including ones that matched no branch and added nothing.
            chiller.UpdateModuleBlanks();
        }

        internal void DropModules(List<DvmChillerModule> chillerModules)
        {
            // Only the first dropped module is inserted; an empty list does nothing.
            if (chillerModules.Count == 0) return;
            Insert(chillerModules.FirstOrDefault());
        }
    }
}
