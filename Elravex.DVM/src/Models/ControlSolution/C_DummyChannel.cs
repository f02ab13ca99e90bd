/*
 * Declares an empty subclass of C_Channel with no members of its own.
 */
using Elravex.DVM.Services;

namespace Elravex.DVM.Models.ControlSolution
{
    public class C_DummyChannel : C_Channel
    {
    }
}
