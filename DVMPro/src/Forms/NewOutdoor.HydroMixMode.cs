/*
 * Numbers NewOutdoor's mix modes from 0 (all general IDU) through 1 (mixed) to 2 (all hydro unit),
 * with ERROR as -1 below them.
 */
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Resources;
using System.Windows.Forms;

using DVMPro.Data;
using DVMPro.Resources;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

namespace DVMPro.Forms
{
    public partial class NewOutdoor : Form
    {
        public enum HydroMixMode : int
        {
            ERROR = -1,
            ALL_GENERAL_IDU = 0,
            MIXED = 1,
            ALL_HYDRO_UNIT = 2
        }
    }
}
