/*
 * Orders two grid cells by the culture-sensitive text of their values, reading a database null as
 * "zzzz" so those cells usually sort after ordinary text.
 */
namespace DVMPro.Data
{
    using System;
    using System.Collections;
    using Infragistics.Win.UltraWinGrid;

    internal class GridSortComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            UltraGridCell cell = (UltraGridCell)x;
            UltraGridCell cell2 = (UltraGridCell)y;
            string str = (cell.Value is DBNull) ? "zzzz" : cell.Value.ToString();
            string str2 = (cell2.Value is DBNull) ? "zzzz" : cell2.Value.ToString();
            return string.Compare(str, str2);
        }
    }
}
