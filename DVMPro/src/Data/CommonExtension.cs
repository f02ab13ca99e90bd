/*
 * Supplies fixed product settings through static methods: registry root, titles, file extensions,
 * executable names and the XML namespace, plus the data and startup paths and the web service
 * address from application settings. The only state is one price layout wrapper, shared by the
 * whole process.
 */
using System.Windows.Forms;
using DvmCoreWrapper;
using EldeDex.IO;
using DVMPro.Data;
using DVMPro.Resources;

namespace DVMPro.Data
{
    public class USAExtension
    {
        public static string GetRootRegistry() { return "DVM-Pro"; }
        public static string GetInitialName() { return "New DVM-Pro"; }
        public static string GetCompanyName() { return "QUAVILOR"; }
        public static string[] GetExtList() { return new string[] { ".dvmx", ".dvms", ".dvmc" }; }
        public static string GetExtSales() { return ".dvms"; }
        public static string GetExtCAD() { return ".dvmc"; }
        public static string GetMainTitle() { return "New DVM-Pro"; }
        /// <summary>
        /// A true argument gives the sales executable name, and false gives the CAD one.
        /// </summary>
        public static string GetExeFileName(bool bIsSales) { return bIsSales == true ? "NewDVM-Pro" : "NewDVM-CAD"; }


        #region Web service address
    	public static string GetWebSvcAddr() { return Properties.Settings.Default.wsAddrDvm; }
    	#endregion Web service address

        public static string GetDataLocationPath()
        {
            // Reads the DataLocation value under the local-machine software hive at a fixed key
            // path, and returns it as a string through ToString.
            return Registry.GetValueInSoftwareOfLocalMachine(@"QUAVILOR\New DVM-Pro\R1.0", "DataLocation").ToString();
        }

        public static string GetLocationPath()
        {
            return Application.StartupPath;
        }

        public static string GetXMLNameSpace() { return "dvm"; } 
        public static string GetXMLNameSpaceURL() { return "http://www.quavilor.com"; }
    }

    public class PriceWrapper
    {
        /// <summary>
        /// Built once by the static initializer and handed to every caller through PriceMan;
        /// nothing replaces it afterwards.
        /// </summary>
        static private DvmPriceLayoutWrapper _priceWrapper = new DvmPriceLayoutWrapper();
        static public DvmPriceLayoutWrapper PriceMan { get { return _priceWrapper; } }
    }
}
