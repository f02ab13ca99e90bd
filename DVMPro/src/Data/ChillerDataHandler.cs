/*
 * Builds option tables for chiller settings. The mode list is a fixed three-row table. The other
 * two lists come from Globals.GetBaseCodes, and the pump list is rebuilt in reverse row order.
 */
using System.Data;
using System.Windows.Forms;

namespace DVMPro.Data
{
    public class ChillerDataHandler
    {
        #region Mode
        public DataTable CreateModeList()
        {
            // Codes are two-digit strings, not integers, so anything that matches against the
            // "code" column must compare strings.
            return new DataTable
                    {
                        Columns = { "code", "name" },
                        Rows = {
                            new object[] { "01", "Heat Pump" },
                            new object[] { "02", "Cooling Only" },
                            new object[] { "03", "Heating Only" }
                            } 
                    };
        }
        #endregion
        #region Pump Incl
        public DataTable CreatePumpInclList()
        {

            DataTable tbGlycol = Globals.GetBaseCodes("38");
            DataTable tbNewGlycol = tbGlycol.Clone();
            // GetBaseCodes sorts by seq, so walking backwards gives descending seq order; Clone
            // copies only columns, so the new table starts empty.
            for (int i = tbGlycol.Rows.Count - 1; i >= 0; i--)
            {
                // ImportRow copies values and row state into the empty clone, so an empty source
                // gives an empty table.
                tbNewGlycol.ImportRow(tbGlycol.Rows[i]);
            }
            return tbNewGlycol;
        }
        #endregion
        #region Glycol
        public DataTable CreateGlycolList()
        {
            // Returned as-is in GetBaseCodes order, unlike the reversed pump list.
            return Globals.GetBaseCodes("36");
        }
        #endregion
    }
}
