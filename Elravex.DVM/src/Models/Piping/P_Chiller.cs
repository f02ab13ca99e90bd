/*
 * Piping outdoor node for a chiller that tracks its module grid and places blank placeholder cells
 * beside it. The row and column sizes are the largest Row and Column among the P_ChillerModule
 * children, or 0 when there are none. UpdateModuleBlanks compares the placed module count with the
 * chiller layout's list. It reuses existing blanks before adding new ones and deletes any blanks
 * left unused, so repeated calls keep the blanks in step with the modules.
 */
using Core.Documents;
using Elravex.DVM.Datas;
using Elravex.DVM.Layouts;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Models.Piping
{
    [XElementAttribute]
    public class P_Chiller : P_OutDoor
    {
        public int ModuleRowSize
        {
            get
            {
                var modules = ChillerModules;
                if (modules != null && modules.Count > 0)
                    return ChillerModules.Max(o_ => o_.Row);
                else
                    return 0;
            }
        }

        public int ModuleColumnSize
        {
            get
            {
                var modules = ChillerModules;
                if (modules != null && modules.Count > 0)
                    return ChillerModules.Max(o_ => o_.Column);
                else
                    return 0;
            }
        }

        public List<P_ChillerModule> ChillerModules
        {
            // Builds a new list on every read, filtered from the current children.
            get { return Children.OfType<P_ChillerModule>().ToList(); }
        }

        /// <summary>
        /// 모듈 행렬 사이즈에 맞추어 P_ChillerModuleBlank를 삽입한다.
        /// </summary>
        public void UpdateModuleBlanks()
        {
            var modules = ChillerModules;
            var pipeLayout = PipeLayout as ChillerPipeLayout;
            // When the placed count equals the layout's count, no blanks are placed, and every old
            // blank is deleted at the end.
            var matched = modules.Count == pipeLayout.ChillerModules.Count;
            var old_blanks = Children.OfType<P_ChillerModuleBlank>().ToList();
            // Hands out old blanks in order before creating new children, removing each one from
            // old_blanks. Whatever remains there afterwards is the unused set.
            Func<P_ChillerModuleBlank> GetNewBlank = () =>
            {
                var newBlank = old_blanks.FirstOrDefault();
                if (newBlank != null)
                    old_blanks.RemoveAt(0);
                else
                    newBlank = AddChild<P_ChillerModuleBlank>();
                return newBlank;
            };

            if (matched)
            {
            }
            else if (modules.Count == 0)
            {
                // With no modules placed but some in the layout, a single Dir 0 blank at row 0,
                // column 0 marks the start.
                if (pipeLayout.Modules.Count > 0)
                {
                    var blank = GetNewBlank();
                    blank.Dir = 0;
                    blank.Column = 0;
                    blank.Row = 0;
                }
            }
            else
            {
                // Places one Dir 1 blank per row, just right of that row's rightmost module, plus
                // one Dir 2 blank at column 0 below the last row. Example: modules at row 0
                // (columns 0 and 1) and row 1 (column 0) give blanks at (0,2), (1,1) and (2,0).
                var modulesGroup = ChillerModules.GroupBy(o_ => o_.Row).OrderBy(o_ => o_.Key).ToList();
                var lastRow = -1;
                foreach (var modules1 in modulesGroup)
                {
                    var modules2 = modules1.OrderBy(o_ => o_.Column).ToList();
                    var blank = GetNewBlank();
                    blank.Dir = 1;
                    blank.Column = modules2[modules2.Count - 1].Column + 1;
                    blank.Row = modules1.Key;
                    lastRow = modules1.Key;
                }
                {
                    var blank = GetNewBlank();
                    blank.Dir = 2;
                    blank.Column = 0;
                    blank.Row = lastRow + 1;
                }
            }

            // Removes the blanks that were not reused in this pass.
            foreach (var blank in old_blanks)
                blank.Delete();
        }

        public DvmChiller DvmChiller => DvmData as DvmChiller;
    }
}
