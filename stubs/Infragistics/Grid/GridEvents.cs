// Stand-in for the Infragistics data grid (Infragistics.Win.UltraWinGrid): its enums, event arguments
// and event handler types, as the program's handlers use them.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
    // The Default (or None) members are the state of a setting nobody set.
    public enum Activation { AllowEdit, NoEdit, Disabled }
    /// <summary>
    /// These enums hold only some of the members of the real Infragistics enums; for example, the
    /// real Activation also has ActivateOnly, the real SummaryType also has Average, Minimum,
    /// Maximum and Count, and the real UltraGridAction has many more actions. Code that uses any
    /// other member will not compile against this stub.
    /// </summary>
    public enum AllowAddNew { Default, No, Yes, TemplateOnBottom }
    public enum AllowColSizing { Default, None, Free }
    public enum AutoFitStyle { None, ResizeAllColumns }
    public enum ButtonDisplayStyle { Default, Always }
    public enum CellClickAction { Default, CellSelect, EditAndSelectText, RowSelect }
    public enum ColumnStyle { Default, DropDownList }
    public enum HeaderClickAction { Default, SortSingle, SortMulti }
    public enum HeaderPlacement { Default, FixedOnTop }
    public enum MergedCellContentArea { Default, VisibleRect }
    public enum MergedCellStyle { Default, Never, Always }
    public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
    public enum PropertyCategories { All }
    public enum RowLayoutColumnInfoContext { Column, Group }
    public enum RowLayoutSizing { Default, Horizontal }
    public enum RowLayoutStyle { None, GroupLayout }
    public enum RowSizing { Default, Fixed }
    public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
    public enum ScrollStyle { Default, Immediate }
    public enum SelectType { Default, Single, SingleAutoDrag, Extended }
    public enum SiblingRow { Next, Previous }
    public enum SummaryDisplayAreas { Default, BottomFixed, GroupByRowsFooter }
    public enum SummaryPosition { UseSummaryPositionColumn }
    public enum SummaryType { Sum, Custom, Formula }
    public enum UltraGridAction { AboveCell, BelowCell, NextCellByTab, PrevCellByTab, EnterEditMode, ExitEditMode, UndoCell }
    public enum ViewStyleBand { Default, OutlookGroupBy }

    public class InitializeLayoutEventArgs : EventArgs
    {
        internal InitializeLayoutEventArgs(UltraGridLayout layout) { Layout = layout; }
        public UltraGridLayout Layout { get; }
    }

    public class InitializeRowEventArgs : EventArgs
    {
        internal InitializeRowEventArgs(UltraGridRow row, bool reInit) { Row = row; ReInitialize = reInit; }
        public UltraGridRow Row { get; }
        public bool ReInitialize { get; }
    }

    public class CellEventArgs : EventArgs
    {
        internal CellEventArgs(UltraGridCell cell) { Cell = cell; }
        public UltraGridCell Cell { get; }
    }

    public class ClickCellEventArgs : CellEventArgs { internal ClickCellEventArgs(UltraGridCell cell) : base(cell) { } }
    public class DoubleClickCellEventArgs : CellEventArgs { internal DoubleClickCellEventArgs(UltraGridCell cell) : base(cell) { } }

    public class BeforeCellUpdateEventArgs : CancelEventArgs
    {
        internal BeforeCellUpdateEventArgs(UltraGridCell cell, object newValue) { Cell = cell; NewValue = newValue; }
        public UltraGridCell Cell { get; }
        public object NewValue { get; }
    }

    public class CancelableRowEventArgs : CancelEventArgs
    {
        internal CancelableRowEventArgs(UltraGridRow row) { Row = row; }
        public UltraGridRow Row { get; }
    }

    public class BeforeRowsDeletedEventArgs : CancelEventArgs
    {
        internal BeforeRowsDeletedEventArgs(UltraGridRow[] rows) { Rows = rows; }
        public UltraGridRow[] Rows { get; }
        public bool DisplayPromptMsg { get; set; } = true;
    }

    public class BeforeExitEditModeEventArgs : CancelEventArgs { internal BeforeExitEditModeEventArgs() { } }

    public class AfterSelectChangeEventArgs : EventArgs { internal AfterSelectChangeEventArgs() { } }

    public class BeforeUltraGridPerformActionEventArgs : CancelEventArgs
    {
        internal BeforeUltraGridPerformActionEventArgs(UltraGridAction action) { UltraGridAction = action; }
        public UltraGridAction UltraGridAction { get; }
    }

    public class BandEventArgs : EventArgs { internal BandEventArgs() { } }

    /// <summary>Raised before a column's filter list opens: handlers may fill the list themselves.</summary>
    public class BeforeRowFilterDropDownEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Only the value list is given here; the real event arguments also carry the Column whose
        /// filter list is opening and the Rows it applies to.
        /// </summary>
        internal BeforeRowFilterDropDownEventArgs(ValueList list) { ValueList = list; }
        public ValueList ValueList { get; }
    }

    public class BeforeRowFilterChangedEventArgs : CancelEventArgs
    {
        internal BeforeRowFilterChangedEventArgs(ColumnFilter filter) { NewColumnFilter = filter; }
        public ColumnFilter NewColumnFilter { get; }
    }

    public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);
    public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);
    public delegate void CellEventHandler(object sender, CellEventArgs e);
    public delegate void ClickCellEventHandler(object sender, ClickCellEventArgs e);
    public delegate void DoubleClickCellEventHandler(object sender, DoubleClickCellEventArgs e);
    public delegate void BeforeCellUpdateEventHandler(object sender, BeforeCellUpdateEventArgs e);
    public delegate void CancelableRowEventHandler(object sender, CancelableRowEventArgs e);
    public delegate void BeforeRowsDeletedEventHandler(object sender, BeforeRowsDeletedEventArgs e);
    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
    public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);
    public delegate void BeforeUltraGridPerformActionEventHandler(object sender, BeforeUltraGridPerformActionEventArgs e);
    public delegate void BandEventHandler(object sender, BandEventArgs e);
    public delegate void BeforeRowFilterDropDownEventHandler(object sender, BeforeRowFilterDropDownEventArgs e);
    public delegate void BeforeRowFilterChangedEventHandler(object sender, BeforeRowFilterChangedEventArgs e);

    /// <summary>Works out one summary over the rows of a band.</summary>
    public interface ICustomSummaryCalculator
    {
        void BeginCustomSummary(SummarySettings summarySettings, RowsCollection rows);
        void AggregateCustomSummary(SummarySettings summarySettings, UltraGridRow row);
        object EndCustomSummary(SummarySettings summarySettings, RowsCollection rows);
    }

    /// <summary>Tells whether two neighbouring cells of a column show as one merged cell.</summary>
    public interface IMergedCellEvaluator
    {
        bool ShouldCellsBeMerged(UltraGridRow row1, UltraGridRow row2, UltraGridColumn column);
    }

    public class RowScrollbarUIElement : UIElement { internal RowScrollbarUIElement(UIElement parent) : base(parent, default) { } }
    public class ColScrollbarUIElement : UIElement { internal ColScrollbarUIElement(UIElement parent) : base(parent, default) { } }
}
