namespace Elravex.DVM.Services
{
    /// <summary>
    /// Values of DVMService.AppMode, read from the appmode attribute of the connections; 0 is
    /// the normal mode.
    /// </summary>
    public static class AppModeType
    {
        /// <summary>
        /// Mode in which indoor units under an MCU can be given two ports by hand.
        /// </summary>
        public const int EPP = 1;
    }
}
