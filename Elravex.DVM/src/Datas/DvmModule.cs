/*
 * Module type with no members of its own beyond the outdoor unit data it extends.
 */
namespace Elravex.DVM.Datas
{
    public class DvmModule : DvmOutDoor
    {
    }
}
