// Stand-in for NetOffice's Excel automation (NetOffice.ExcelApi), which drives Microsoft Excel, a
// host program that can't run here. Only the members the chiller report calls: a new workbook,
// cell values, a chart over a range of cells and its export to a picture file, drawn with
// System.Drawing from the chart's source data.
using System;
using System.Collections.Generic;
using ExcelStandIn;
using NetOffice.ExcelApi.Enums;

namespace NetOffice.ExcelApi
{
    public class Application : IDisposable
    {
        public Application() { Workbooks = new Workbooks(); }

        public bool Visible { get; set; }
        public Workbooks Workbooks { get; private set; }

        public void Quit() { Workbooks.Items.Clear(); }
        public void Dispose() { }
    }

    public class Workbooks
    {
        internal readonly List<Workbook> Items = new List<Workbook>();

        public Workbook Add()
        {
            Workbook wb = new Workbook(this, Book.New());
            Items.Add(wb);
            return wb;
        }
    }

    public class Workbook
    {
        readonly Workbooks _owner;
        internal readonly Book Book;

        internal Workbook(Workbooks owner, Book book)
        {
            _owner = owner;
            Book = book;
            Worksheets = new Sheets(this);
        }

        public Sheets Worksheets { get; private set; }

        /// <summary>Closes the workbook; nothing is written, the report never saves it.</summary>
        public void Close(object saveChanges) { _owner.Items.Remove(this); }
    }

    public class Sheets
    {
        readonly Workbook _wb;
        internal Sheets(Workbook wb) { _wb = wb; }

        /// <summary>1-based, as in Excel.</summary>
        public object this[object index] { get { return new Worksheet(_wb.Book.Sheets[Convert.ToInt32(index) - 1]); } }
        public int Count { get { return _wb.Book.Sheets.Count; } }
    }

    public class Worksheet
    {
        internal readonly Sheet Sheet;
        readonly List<ChartObject> _charts = new List<ChartObject>();

        internal Worksheet(Sheet sheet) { Sheet = sheet; }

        public string Name { get { return Sheet.Name; } }

        /// <summary>All cells of the sheet; Cells[row, column] is one of them.</summary>
        public Range Cells { get { return new Range(Sheet, new Area(1, 1, 1048576, 16384)); } }

        public Range Range(object cell1, object cell2)
        {
            return new Range(Sheet, Area.Parse(cell1.ToString(), cell2.ToString()));
        }

        public object ChartObjects(object index) { return new ChartObjects(_charts); }
    }

    public class Range
    {
        internal readonly Sheet Sheet;
        internal readonly Area Area;

        internal Range(Sheet sheet, Area area) { Sheet = sheet; Area = area; }

        /// <summary>The cell at row and column counted from the top-left of this range.</summary>
        public Range this[object row, object column]
        {
            get
            {
                int r = Area.Row1 + Convert.ToInt32(row) - 1, c = Area.Col1 + Convert.ToInt32(column) - 1;
                return new Range(Sheet, new Area(r, c, r, c));
            }
        }

        /// <summary>Reads the top-left cell; writing sets every cell of the range.</summary>
        public object Value
        {
            get { return Sheet.Get(Area.Row1, Area.Col1); }
            set
            {
                for (int r = Area.Row1; r <= Area.Row2; r++)
                    for (int c = Area.Col1; c <= Area.Col2; c++)
                        Sheet.Set(r, c, value);
            }
        }
    }

    public class ChartObjects
    {
        readonly List<ChartObject> _items;
        internal ChartObjects(List<ChartObject> items) { _items = items; }

        /// <summary>Position and size in points.</summary>
        public ChartObject Add(double left, double top, double width, double height)
        {
            ChartObject co = new ChartObject(width, height);
            _items.Add(co);
            return co;
        }
    }

    public class ChartObject
    {
        internal ChartObject(double width, double height) { Chart = new Chart(width, height); }

        public Chart Chart { get; private set; }
    }

    public class Chart
    {
        readonly double _width, _height;
        readonly Axis _category = new Axis(), _value = new Axis();
        Range _source;

        internal Chart(double width, double height) { _width = width; _height = height; }

        public XlChartType ChartType { get; set; }
        public bool HasLegend { get; set; }
        public bool HasTitle { get; set; }

        public void SetSourceData(Range source) { _source = source; }

        public object Axes(object type, object axisGroup)
        {
            return (XlAxisType)type == XlAxisType.xlCategory ? _category : _value;
        }

        /// <summary>
        /// Draws the chart from the current values of its source range: the first column gives x,
        /// each further column one series; a first row holding text names the series. The picture
        /// has the chart's size at 96 dpi, its format follows the file extension.
        /// </summary>
        public bool Export(string fileName)
        {
            var series = new List<List<KeyValuePair<double, double>>>();
            Area a = _source.Area;
            int first = a.Row1;
            for (int c = a.Col1; c <= a.Col2; c++)
                if (_source.Sheet.Get(a.Row1, c) is string)
                    first = a.Row1 + 1;
            for (int c = a.Col1 + 1; c <= a.Col2; c++)
            {
                var points = new List<KeyValuePair<double, double>>();
                for (int r = first; r <= a.Row2; r++)
                {
                    object x = _source.Sheet.Get(r, a.Col1), y = _source.Sheet.Get(r, c);
                    if (x is double && y is double)
                        points.Add(new KeyValuePair<double, double>((double)x, (double)y));
                }
                series.Add(points);
            }
            ChartPicture.Draw(fileName, (int)Math.Round(_width * 96 / 72), (int)Math.Round(_height * 96 / 72), series,
                _category.HasTitle ? _category.AxisTitle.Text : null, _value.HasTitle ? _value.AxisTitle.Text : null,
                string.Equals(Convert.ToString(_value.AxisTitle.Orientation), "xlUpward"),
                ChartType.ToString().Contains("Smooth"));
            return true;
        }
    }

    public class Axis
    {
        public Axis() { AxisTitle = new AxisTitle(); }

        public bool HasTitle { get; set; }
        public AxisTitle AxisTitle { get; private set; }
    }

    public class AxisTitle
    {
        public string Text { get; set; }
        public object Orientation { get; set; }
    }
}

namespace NetOffice.ExcelApi.Enums
{
    public enum XlChartType { xlXYScatterSmoothNoMarkers }
    public enum XlAxisType { xlCategory, xlValue }
    public enum XlAxisGroup { xlPrimary }
}
