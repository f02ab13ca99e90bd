// Stand-in for LateBindingApi.Core, the late-binding layer over the automation of Microsoft Office
// host programs (which can't run here). The Excel stand-in beside it needs no type registry.
namespace LateBindingApi.Core
{
    public static class Factory
    {
        /// <summary>Prepares the automation types; the stand-in has nothing to prepare.</summary>
        public static void Initialize()
        {
        }
    }
}
