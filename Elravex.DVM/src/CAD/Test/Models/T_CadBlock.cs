/*
 * Document element marked XElement that holds an internal CadBlock reference and has no behaviour
 * of its own.
 */
using Core.Documents;

using Elravex.DVM.Services;

namespace Elravex.DVM.CAD.Test.Models
{
    [Core.Documents.XElement]
    public class T_CadBlock : Element
    {
        internal CadBlock CadBlock;
    }
}
