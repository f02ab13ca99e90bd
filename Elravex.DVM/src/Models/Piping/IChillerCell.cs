/*
 * Read-only contract exposing an integer Column and Row.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Models.Piping;

namespace Elravex.DVM.Models.Piping
{
    public interface IChillerCell
    {
        int Column { get; }

        int Row { get; }
    }
}
