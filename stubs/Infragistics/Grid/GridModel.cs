// Stand-in for the Infragistics data grid (Infragistics.Win.UltraWinGrid): the layout object model
// (layout, bands, columns, headers, groups, row layouts, summaries, sorting), written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Infragistics.Win.UltraWinGrid
{
    /// <summary>A list of keyed items with lookup by index or key, as the grid's collections offer.</summary>
    public class KeyedList<T> : IEnumerable<T> where T : class
    {
        internal readonly List<T> Items = new List<T>();
        readonly Func<T, string> key;
        internal KeyedList(Func<T, string> key) { this.key = key; }
        internal int Count => Items.Count;
        public T this[int index] => Items[index];
        // Keys are found whatever their case ("roomId" finds the column "roomID").
        public T this[string key] => Items.FirstOrDefault(i => Same(this.key(i), key)) ?? throw new ArgumentException("Key not found: " + key);
        internal bool Exists(string key) => Items.Any(i => Same(this.key(i), key));
        static bool Same(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        internal int IndexOf(T item) => Items.IndexOf(item);
        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>Settings of rows, cells and headers for a layout or a band; a band's own setting wins
    /// over the layout's where it is not left at its default.</summary>
    public class UltraGridOverride : ISettings
    {
        public Appearance ActiveCellAppearance { get; set; } = new Appearance();
        public Appearance ActiveRowAppearance { get; set; } = new Appearance();
        public Appearance CardAreaAppearance { get; set; } = new Appearance();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance GroupByRowAppearance { get; set; } = new Appearance();
        public Appearance HeaderAppearance { get; set; } = new Appearance();
        public Appearance RowAppearance { get; set; } = new Appearance();
        public Appearance SummaryFooterAppearance { get; set; } = new Appearance();
        public Appearance TemplateAddRowAppearance { get; set; } = new Appearance();
        public AllowAddNew AllowAddNew { get; set; }
        public AllowColSizing AllowColSizing { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
        public DefaultableBoolean AllowUpdate { get; set; }
        public UIElementBorderStyle BorderStyleCell { get; set; }
        public UIElementBorderStyle BorderStyleRow { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public int CellPadding { get; set; }
        public HeaderClickAction HeaderClickAction { get; set; }
        public HeaderPlacement HeaderPlacement { get; set; }
        public HeaderStyle HeaderStyle { get; set; }
        public MergedCellContentArea MergedCellContentArea { get; set; }
        public DefaultableBoolean RowSelectors { get; set; }
        public RowSizing RowSizing { get; set; }
        public SelectType SelectTypeCell { get; set; }
        public SelectType SelectTypeRow { get; set; }
        public DefaultableBoolean WrapHeaderText { get; set; }
    }

    public class GroupByBox : ISettings
    {
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance BandLabelAppearance { get; set; } = new Appearance();
        public Appearance PromptAppearance { get; set; } = new Appearance();
        public UIElementBorderStyle BorderStyle { get; set; }
        public bool Hidden { get; set; }
    }

    /// <summary>Everything about how a grid shows its data; a grid's DisplayLayout, or a named layout
    /// kept in the grid's Layouts and loaded into it later.</summary>
    public class UltraGridLayout : ISettings
    {
        public UltraGridLayout(string key) { Key = key; BandsSerializer = new BandsCollection(this); }
        internal UltraGridLayout(UltraGrid grid) : this((string)null) { Grid = grid; }

        internal UltraGrid Grid;
        public string Key { get; set; }
        /// <summary>The bands of the bound source (the grid binds first if a new source is waiting).</summary>
        public BandsCollection Bands { get { Grid?.EnsureBound(); return BandsSerializer; } }
        /// <summary>Bands set up at design time; bound bands with the same key take their settings.</summary>
        public BandsCollection BandsSerializer { get; }
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public GroupByBox GroupByBox { get; } = new GroupByBox();
        public Appearance Appearance { get; set; } = new Appearance();
        public Appearance CaptionAppearance { get; set; } = new Appearance();
        public AutoFitStyle AutoFitStyle { get; set; }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean CaptionVisible { get; set; }
        public Image FilterDropDownButtonImage { get; set; }
        public int MaxColScrollRegions { get; set; }
        public int MaxRowScrollRegions { get; set; }
        public ScrollBounds ScrollBounds { get; set; }
        public ScrollStyle ScrollStyle { get; set; }
        public ViewStyleBand ViewStyleBand { get; set; }
        public RowsCollection Rows => Grid?.Rows;
        public UIElement UIElement => new GridUIElement(Grid);

        /// <summary>Takes over the settings of another layout: its own, its bands' and their columns'
        /// (matched by key).</summary>
        public void Load(UltraGridLayout layout, PropertyCategories categories)
        {
            Settings.Copy(layout, this);
            foreach (UltraGridBand from in layout.Bands)
            {
                UltraGridBand to = Bands.Items.FirstOrDefault(b => b.Key == from.Key);
                if (to == null) continue;
                Settings.Copy(from, to);
                foreach (UltraGridColumn fc in from.Columns)
                    if (to.Columns.Exists(fc.Key)) Settings.Copy(fc, to.Columns[fc.Key]);
                foreach (UltraGridGroup fg in from.Groups)
                    if (to.Groups.Exists(fg.Key)) Settings.Copy(fg, to.Groups[fg.Key]);
            }
            Grid?.RefreshDisplay();
        }

        /// <summary>Sizes the columns of every band to their header and cell texts.</summary>
        public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType type)
        {
            if (Grid == null) return;
            using (Graphics g = Grid.CreateGraphics())
                foreach (UltraGridBand band in Bands)
                    foreach (UltraGridColumn c in band.Columns)
                        if (sizeHiddenColumns || !c.Hidden) c.PerformAutoResize(g, type);
            Grid.RefreshDisplay();
        }
    }

    public class BandsCollection : KeyedList<UltraGridBand>
    {
        readonly UltraGridLayout layout;
        internal BandsCollection(UltraGridLayout layout) : base(b => b.Key) { this.layout = layout; }
        public void Add(UltraGridBand band)
        {
            band.Layout = layout;
            if (band.ParentBand == null && band.parentIndex >= 0 && band.parentIndex < Items.Count) band.ParentBand = Items[band.parentIndex];
            Items.Add(band);
        }
    }

    /// <summary>Caption, position and look of a column, group or band header.</summary>
    public class HeaderBase : ISettings
    {
        internal Action Changed;
        string caption;
        int position;
        public Appearance Appearance { get; set; } = new Appearance();
        public string Caption { get => caption; set { caption = value; Changed?.Invoke(); } }
        public int VisiblePosition { get => position; set { position = value; Changed?.Invoke(); } }
        public bool Fixed { get; set; }
        public object Tag { get; set; }
    }

    /// <summary>One level of the data: the rows of one table (or one child relation) and its columns.</summary>
    public class UltraGridBand : ISettings
    {
        internal int parentIndex = -1;
        public UltraGridBand(string key, int parentIndex) { Key = key; this.parentIndex = parentIndex; Columns = new ColumnsCollection(this); Groups = new GroupsCollection(this); Summaries = new SummarySettingsCollection(this); SortedColumns = new SortedColumnsCollection(this); }

        public string Key { get; internal set; }
        public int Index => Layout?.Bands.IndexOf(this) ?? -1;
        public UltraGridLayout Layout { get; internal set; }
        internal UltraGridBand ParentBand;
        public ColumnsCollection Columns { get; }
        public GroupsCollection Groups { get; }
        public SummarySettingsCollection Summaries { get; }
        public SortedColumnsCollection SortedColumns { get; }
        public List<RowLayout> RowLayouts { get; } = new List<RowLayout>();
        public HeaderBase Header { get; } = new HeaderBase();
        public UltraGridOverride Override { get; } = new UltraGridOverride();
        public bool ColHeadersVisible { get; set; } = true;
        public bool Hidden { get; set; }
        public RowLayoutStyle RowLayoutStyle { get; set; }
        public string SummaryFooterCaption { get; set; }

        /// <summary>Where the rows of this band come from (set when the grid binds).</summary>
        internal BandSource Source;
        internal readonly Dictionary<object, UltraGridRow> RowCache = new Dictionary<object, UltraGridRow>();
        internal Dictionary<UltraGridColumn, ColumnFilter> Filters = new Dictionary<UltraGridColumn, ColumnFilter>();

        internal UltraGrid Grid => Layout?.Grid;
        internal IEnumerable<UltraGridBand> ChildBands => Layout == null ? Enumerable.Empty<UltraGridBand>() : Layout.Bands.Where(b => b.ParentBand == this);

        /// <summary>The columns shown, in header order; hidden ones and those of hidden groups left out.</summary>
        internal List<UltraGridColumn> VisibleColumns => Columns.Where(c => !c.Hidden && !GroupHidden(c.RowLayoutColumnInfo.ParentGroupKey, 0))
            .OrderBy(c => c.Header.VisiblePosition).ThenBy(c => c.Index).ToList();

        bool GroupHidden(string key, int depth)
        {
            if (string.IsNullOrEmpty(key) || !Groups.Exists(key) || depth > 20) return false;
            var g = Groups[key];
            return g.Hidden || GroupHidden(g.RowLayoutGroupInfo.ParentGroupKey, depth + 1);
        }

        /// <summary>An override setting of this band, or the layout's where the band leaves it at default.</summary>
        internal T Setting<T>(Func<UltraGridOverride, T> get)
        {
            T v = get(Override);
            if (!EqualityComparer<T>.Default.Equals(v, default(T)) || Layout == null) return v;
            return get(Layout.Override);
        }

        internal bool AllowUpdate => Setting(o => o.AllowUpdate) != DefaultableBoolean.False;

        /// <summary>Adds an empty record to the source under the active row (or its ancestor of the
        /// parent band) and makes its row the active row.</summary>
        public UltraGridRow AddNew()
        {
            UltraGridRow parent = null;
            if (ParentBand != null)
            {
                for (parent = Grid.ActiveRow; parent != null && parent.Band != ParentBand; parent = parent.ParentRow) { }
                if (parent == null) throw new InvalidOperationException("No active row of band " + ParentBand.Key);
            }
            object record = Source.Add(parent?.Record, new Dictionary<string, object>());
            Grid.Touch();
            RowsCollection rows = parent == null ? Grid.Rows : parent.ChildBands[Key].Rows;
            UltraGridRow row = rows.First(r => r.Record == record);
            Grid.ActiveRow = row;
            return row;
        }
    }

    public class ColumnsCollection : KeyedList<UltraGridColumn>
    {
        readonly UltraGridBand band;
        internal ColumnsCollection(UltraGridBand band) : base(c => c.Key) { this.band = band; }
        public void AddRange(object[] columns) { foreach (UltraGridColumn c in columns) Insert(c); }
        internal void Insert(UltraGridColumn c) { c.Band = band; Items.Add(c); }
    }

    public class UltraGridColumn : ISettings
    {
        public UltraGridColumn(string key) { Key = key; Header.Changed = Redraw; }
        void Redraw() => Band?.Grid?.RefreshDisplay();
        bool hidden;
        int width = 100;

        public string Key { get; }
        internal UltraGridBand Band;
        internal int Index => Band?.Columns.IndexOf(this) ?? -1;
        public HeaderBase Header { get; } = new HeaderBase();
        public RowLayoutColumnInfo RowLayoutColumnInfo { get; } = new RowLayoutColumnInfo();
        public bool Hidden { get => hidden; set { hidden = value; Redraw(); } }
        public int Width { get => width; set { width = value; Redraw(); } }
        public Activation CellActivation { get; set; }
        public Appearance CellAppearance { get; set; } = new Appearance();
        public Appearance MergedCellAppearance { get; set; } = new Appearance();
        public CellClickAction CellClickAction { get; set; }
        public ButtonDisplayStyle ButtonDisplayStyle { get; set; }
        public DefaultableBoolean AllowRowFiltering { get; set; }
        public string Format { get; set; }
        public string ForceApplyResources { get; set; }
        public MergedCellStyle MergedCellStyle { get; set; }
        public IMergedCellEvaluator MergedCellEvaluator { get; set; }
        public IComparer SortComparer { get; set; }
        public ColumnStyle Style { get; set; }
        public ValueList ValueList { get; set; }
        public object Tag { get; set; }

        /// <summary>The type of the values, taken from the data source when bound.</summary>
        internal Type DataType => Band?.Source?.ColumnType(Key) ?? typeof(string);
        internal bool IsBound => Band?.Source?.HasColumn(Key) == true;

        internal void PerformAutoResize(Graphics g, PerformAutoSizeType type)
        {
            float w = g.MeasureString(Header.Caption ?? Key, Band.Grid.Font).Width;
            // Both VisibleRows and AllRowsInBand measure every row of the band here. In the real
            // grid, VisibleRows sizes columns only to the rows currently on screen.
            if (type != PerformAutoSizeType.None)
                foreach (UltraGridRow r in Band.Grid.AllRows(Band))
                    w = Math.Max(w, g.MeasureString(r.Cells[this].Text, Band.Grid.Font).Width);
            Width = (int)w + 12;
        }
    }

    public class GroupsCollection : KeyedList<UltraGridGroup>
    {
        readonly UltraGridBand band;
        internal GroupsCollection(UltraGridBand band) : base(g => g.Key) { this.band = band; }
        public void AddRange(UltraGridGroup[] groups) { foreach (var g in groups) { g.Band = band; Items.Add(g); } }
    }

    /// <summary>A named set of columns under a common header (row layout groups).</summary>
    public class UltraGridGroup : ISettings
    {
        public UltraGridGroup(string key, int id) { Key = key; Header.Changed = () => Band?.Grid?.RefreshDisplay(); }
        bool hidden;
        public string Key { get; set; }
        internal UltraGridBand Band;
        public HeaderBase Header { get; } = new HeaderBase();
        public Appearance CellAppearance { get; set; } = new Appearance();
        public bool Hidden { get => hidden; set { hidden = value; Band?.Grid?.RefreshDisplay(); } }
        public RowLayoutColumnInfo RowLayoutGroupInfo { get; } = new RowLayoutColumnInfo();
    }

    /// <summary>Where a column or group sits in a band's row layout (kept; the stand-in shows columns
    /// side by side in header order).</summary>
    public class RowLayoutColumnInfo : ISettings
    {
        internal RowLayoutColumnInfo() { }
        public RowLayoutColumnInfo(RowLayoutColumnInfoContext context, string key, int index, DefaultableBoolean visible) { }
        public int OriginX { get; set; }
        public int OriginY { get; set; }
        public int SpanX { get; set; }
        public int SpanY { get; set; }
        public int LabelSpan { get; set; }
        public int ParentGroupIndex { get; set; }
        public string ParentGroupKey { get; set; }
        public Size PreferredCellSize { get; set; }
        public Size PreferredLabelSize { get; set; }
    }

    /// <summary>A named, saved arrangement of a band's row layout.</summary>
    public class RowLayout
    {
        /// <summary>
        /// The key is dropped and RowLayout has no Key property here, so a saved layout cannot be
        /// looked up by name as a real RowLayout can.
        /// </summary>
        public RowLayout(string key) { }
        public List<RowLayoutColumnInfo> ColumnInfos { get; } = new List<RowLayoutColumnInfo>();
        public RowLayoutStyle RowLayoutStyle { get; set; }
    }

    public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
    {
        readonly UltraGridBand band;
        internal readonly List<KeyValuePair<UltraGridColumn, bool>> Items = new List<KeyValuePair<UltraGridColumn, bool>>();
        internal SortedColumnsCollection(UltraGridBand band) { this.band = band; }
        /// <summary>Sorts the band's rows by the column too (after those already sorted by).</summary>
        public void Add(string key, bool descending) => Add(band.Columns[key], descending);
        internal void Add(UltraGridColumn column, bool descending)
        {
            Items.RemoveAll(p => p.Key == column);
            Items.Add(new KeyValuePair<UltraGridColumn, bool>(column, descending));
            RefreshSort(false);
        }
        public void Clear() { Items.Clear(); RefreshSort(false); }
        public void RefreshSort(bool regroup) { band.Grid?.Resort(); }
        public IEnumerator<UltraGridColumn> GetEnumerator() => Items.Select(p => p.Key).GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class SummarySettingsCollection : KeyedList<SummarySettings>
    {
        readonly UltraGridBand band;
        internal SummarySettingsCollection(UltraGridBand band) : base(s => s.Key) { this.band = band; }
        public SummarySettings Add(string key, SummaryType type, UltraGridColumn source, SummaryPosition position)
            => Add(key, type, null, source, position, source);
        public SummarySettings Add(SummaryType type, UltraGridColumn source, SummaryPosition position)
            => Add(null, type, null, source, position, source);
        public SummarySettings Add(string key, SummaryType type, ICustomSummaryCalculator calculator, UltraGridColumn source, SummaryPosition position, UltraGridColumn positionColumn)
        {
            var s = new SummarySettings { Key = key, SummaryType = type, CustomSummaryCalculator = calculator, SourceColumn = source, SummaryPositionColumn = positionColumn };
            Items.Add(s);
            band.Grid?.RefreshDisplay();
            return s;
        }
    }

    /// <summary>A total shown under the rows of a band: a sum, a custom calculation or fixed text.</summary>
    public class SummarySettings
    {
        internal string Key;
        internal SummaryType SummaryType;
        internal ICustomSummaryCalculator CustomSummaryCalculator;
        public UltraGridColumn SourceColumn { get; internal set; }
        internal UltraGridColumn SummaryPositionColumn;
        public Appearance Appearance { get; } = new Appearance();
        public string DisplayFormat { get; set; }
        public SummaryDisplayAreas SummaryDisplayArea { get; set; }

        /// <summary>The summary's value over the given rows (those not filtered out).</summary>
        internal object Calculate(RowsCollection rows)
        {
            var shown = rows.Where(r => !r.IsFilteredOut && !r.IsAddRow).ToList();
            switch (SummaryType)
            {
                case SummaryType.Sum:
                    double sum = 0;
                    foreach (var r in shown)
                    {
                        object v = r.GetCellValue(SourceColumn);
                        if (v != null && !(v is DBNull) && double.TryParse(Convert.ToString(v, System.Globalization.CultureInfo.CurrentCulture), out double d)) sum += d;
                    }
                    return sum;
                case SummaryType.Custom:
                    if (CustomSummaryCalculator == null) return null;
                    CustomSummaryCalculator.BeginCustomSummary(this, rows);
                    foreach (var r in shown) CustomSummaryCalculator.AggregateCustomSummary(this, r);
                    return CustomSummaryCalculator.EndCustomSummary(this, rows);
                // A Formula summary always gives null here, so its text is empty or just its
                // DisplayFormat. The real grid evaluates the summary's formula.
                default:
                    return null;
            }
        }

        internal string Text(RowsCollection rows)
        {
            object v = Calculate(rows);
            if (string.IsNullOrEmpty(DisplayFormat)) return Convert.ToString(v);
            try { return string.Format(DisplayFormat, v); } catch (FormatException) { return DisplayFormat; }
        }
    }

    public class FilterCondition
    {
        internal FilterCondition(object value) { CompareValue = value; }
        public object CompareValue { get; }
    }

    /// <summary>The values a column's rows are filtered by (rows equal to one of them stay shown).</summary>
    public class ColumnFilter
    {
        internal ColumnFilter(UltraGridColumn column) { Column = column; }
        internal readonly UltraGridColumn Column;
        public List<FilterCondition> FilterConditions { get; } = new List<FilterCondition>();
        /// <summary>
        /// Each condition here is tested only as equality of the two values' string forms, and a
        /// row passes if any one condition matches. The real FilterCondition carries a comparison
        /// operator, and the real ColumnFilter has a logical operator that joins its conditions;
        /// neither exists here.
        /// </summary>
        internal bool Passes(UltraGridRow row) => FilterConditions.Count == 0
            || FilterConditions.Any(f => Equals(Convert.ToString(f.CompareValue), Convert.ToString(row.GetCellValue(Column))));
    }
}
