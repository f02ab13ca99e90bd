/*
 * Query helpers that find wires and grid nodes among a document's elements by row and column.
 */
using Elravex.DVM.Layouts;
using Elravex.DVM.Models.ControlSolution;
using Core.Documents;
using System.Collections.Generic;
using System.Linq;

namespace Elravex.DVM.Models.ControlSolution
{
    static class DocumentExtension
    {
        public static List<C_Wire> Wires(this Document doc)
        {
            return doc.Elements.Where(o_ => o_ is C_Wire).Cast<C_Wire>().ToList();
        }

        public static List<C_Node> NodesAtColumn(this Document doc, int col)
        {
            // Nodes in one column, sorted top to bottom by row.
            return doc.Elements.Where(o_ => o_ is C_Node && (o_ as C_Node).Column == col).Cast<C_Node>().OrderBy(o_ => o_.Row).ToList();
        }

        public static bool IsEmptyCell(this Document doc, int row, int col)
        {
            // A cell counts as empty when no node sits at that row and column; other element types
            // do not count.
            var found = doc.Elements.Where(o_ => o_ is C_Node).Cast<C_Node>().Where(o_ => o_.Column == col && o_.Row == row).FirstOrDefault();
            return found == null;
        }
    }
}
