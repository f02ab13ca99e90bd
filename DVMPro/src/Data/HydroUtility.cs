using System.Collections.Generic;

namespace DVMPro.Data
{
    /// <summary>
    /// Tells how hydro units (indoor class 0401, 0403) and general indoor units are mixed among
    /// indoor models, numbered as NewOutdoor.HydroMixMode: -1 error, 0 all general, 1 mixed,
    /// 2 all hydro.
    /// </summary>
    static class HydroUtility
    {
        /// <param name="indoorDBIDs">indoorID values of IndoorDVM</param>
        public static int CheckHydroStatus(List<string> indoorDBIDs)
        {
            return (int)new DVMPro.Layout.PipingLayout().CheckIndoorMixMode(indoorDBIDs);
        }
    }
}
