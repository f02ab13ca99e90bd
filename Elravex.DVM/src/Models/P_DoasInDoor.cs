/*
 * Extends the indoor piping node with an address and two RMC fields for each of two more devices,
 * all set to -1 by default, plus a device count that defaults to one.
 */
using Elravex.DVM.Datas;
using Elravex.DVM.Services;
using Core.Documents;
using System.Xml.Linq;
using System.Windows;


namespace Elravex.DVM.Models
{
    [XElement]
    public class P_DoasInDoor : P_InDoor
    {
        public int AddrCount = 1; // device count

        #region being device

        public int Addr2 = -1;

        public int RMC3 = -1;

        public int RMC4 = -1;
        #endregion

        #region middle device

        public int Addr3 = -1;

        public int RMC5 = -1;

        public int RMC6 = -1;
        #endregion
    }
}
