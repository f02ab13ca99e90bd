using System;

using Infragistics.Win.UltraWinGrid;

namespace DVMPro.Data
{
    /// <summary>
    /// Grid summary that totals the source column over the rows whose isOk is true, hydro units
    /// and general indoor units alike (HydroTCSummary counts the hydro units alone).
    /// </summary>
    class OutdoorTCSummary : ICustomSummaryCalculator
    {
        double totals = 0;

        public void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row)
        {
            if (Convert.ToBoolean(row.GetCellValue("isOk")) &&
                (row.GetCellValue(summarySettings.SourceColumn) is DBNull == false))
            {
                totals += Convert.ToDouble(row.GetCellValue(summarySettings.SourceColumn));
            }
        }

        public void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            this.totals = 0;
        }

        public object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows)
        {
            return this.totals;
        }
    }
}
