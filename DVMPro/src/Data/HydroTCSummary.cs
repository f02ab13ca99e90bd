/*
 * Totals a grid summary's source column, counting only rows whose isOk cell converts to true,
 * whose isHydro cell prints as "1", and whose source cell is not DBNull.
 */
using System;

using Infragistics.Win.UltraWinGrid;

namespace DVMPro.Data
{
    class HydroTCSummary : ICustomSummaryCalculator
    {
        double totals = 0;

        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
            if (Convert.ToBoolean(row.GetCellValue("isOk")) &&
                (row.GetCellValue(summarySettings.SourceColumn) is DBNull == false) &&
                (((row.GetCellValue("isHydro")).ToString() == "1")))
            {
                totals += Convert.ToDouble(row.GetCellValue(summarySettings.SourceColumn));
            }
        }

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            // Reset here so a total never carries over into the next pass.
            this.totals = 0;
        }

        public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            return this.totals;
        }
    }
}
