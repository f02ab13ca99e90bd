/*
 * Document element marked for XML handling that holds one CadText reference.
 */
using Core.Documents;
using Elravex.DVM.Models;

namespace Elravex.DVM.CAD.Test.Models
{
    [XElementAttribute]
    public class T_CadText : Element
    {
        internal CadText CadText;
    }
}
