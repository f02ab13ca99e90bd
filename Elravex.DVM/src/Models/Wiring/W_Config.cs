/*
 * Declares an XElement-marked Element subclass that adds no members of its own.
 */
using Core.Documents;

namespace Elravex.DVM.Models.Wiring
{

    [XElement]
    public class W_Config : Element
    {
    }

}
