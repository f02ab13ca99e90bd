using Infragistics.Win.UltraWinGrid;

namespace DVMPro.Data
{
    /// <summary>
    /// Merges the cells of neighbouring rows whose key column holds the same value, e.g. the room
    /// columns of all indoor units of one room (key "roomID").
    /// </summary>
    internal class MergedCellEvaluator : IMergedCellEvaluator
    {
        private string _keyColumn;

        public MergedCellEvaluator(string keyColumn)
        {
            _keyColumn = keyColumn;
        }

        public bool ShouldCellsBeMerged(UltraGridRow row1, UltraGridRow row2, UltraGridColumn column)
        {
            return object.Equals(row1.GetCellValue(_keyColumn), row2.GetCellValue(_keyColumn));
        }
    }
}
