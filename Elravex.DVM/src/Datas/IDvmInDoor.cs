/*
 * Read-only contract exposing an integer handle and two boolean usage flags.
 */
namespace Elravex.DVM.Datas
{
    public interface IDvmInDoor
    {
        int Handle { get; }

        bool IsUsed { get; }

        bool CanUse { get; }
    }
}
