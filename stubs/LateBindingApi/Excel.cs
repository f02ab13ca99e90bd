// Stand-in for LateBindingApi.Excel, the automation of Microsoft Excel (a host program that can't
// run here). Only the members the main program calls (price export, FCU import): open or create a
// workbook, read and write cell values, merge cells, set borders, save. The workbook is kept and
// saved as plain text by the shared model in stubs/ExcelBook; opening a saved file gives back the
// values and formats that were set.
using System;
using ExcelStandIn;
using LateBindingApi.Excel.Enums;

namespace LateBindingApi.Excel
{
    public class Application : IDisposable
    {
        public Application() { Workbooks = new Workbooks(); }

        /// <summary>The stand-in reads and writes the formats of Excel 12 and later.</summary>
        public string Version { get { return "16.0"; } }
        /// <summary>Saving over an existing file asks nothing either way.</summary>
        public bool DisplayAlerts { get; set; }
        public Workbooks Workbooks { get; private set; }

        public void Quit() { }
        public void Dispose() { }
    }

    public class Workbooks
    {
        public Workbook Add() { return new Workbook(Book.New()); }

        public Workbook Open(string fileName) { return new Workbook(Book.Load(fileName)); }

        public Workbook _Open(string fileName) { return Open(fileName); }
    }

    public class Workbook
    {
        internal readonly Book Book;

        internal Workbook(Book book)
        {
            Book = book;
            Worksheets = new Sheets(book);
        }

        public Sheets Worksheets { get; private set; }

        public void SaveAs(string fileName) { Book.Save(fileName); }
    }

    public class Sheets
    {
        readonly Book _book;
        internal Sheets(Book book) { _book = book; }

        /// <summary>1-based, as in Excel.</summary>
        public Worksheet this[int index] { get { return new Worksheet(_book.Sheets[index - 1]); } }
        public int Count { get { return _book.Sheets.Count; } }
    }

    public class Worksheet
    {
        readonly Sheet _sheet;
        internal Worksheet(Sheet sheet) { _sheet = sheet; }

        public string Name { get { return _sheet.Name; } }

        /// <summary>"H1", "B5:I9".</summary>
        public Range get_Range(object cell1) { return new Range(_sheet, Area.Parse(cell1.ToString()), false); }

        /// <summary>From cell1 to cell2.</summary>
        public Range get_Range(object cell1, object cell2) { return new Range(_sheet, Area.Parse(cell1.ToString(), cell2.ToString()), false); }

        /// <summary>From the first to the last cell holding a value.</summary>
        public Range UsedRange { get { return new Range(_sheet, _sheet.UsedArea(), false); } }
    }

    public class Range
    {
        readonly Sheet _sheet;
        readonly Area _area;
        readonly bool _rows;

        internal Range(Sheet sheet, Area area, bool rows)
        {
            _sheet = sheet;
            _area = area;
            _rows = rows;
        }

        /// <summary>Reads the top-left cell (null when empty); writing sets every cell of the range.</summary>
        public object Value
        {
            get { return _sheet.Get(_area.Row1, _area.Col1); }
            set
            {
                for (int r = _area.Row1; r <= _area.Row2; r++)
                    for (int c = _area.Col1; c <= _area.Col2; c++)
                        _sheet.Set(r, c, value);
            }
        }

        /// <summary>The same cells counted by rows.</summary>
        public Range Rows { get { return new Range(_sheet, _area, true); } }

        /// <summary>Cells, or rows for a range got from Rows.</summary>
        public int Count { get { return _rows ? _area.Rows : _area.Rows * _area.Cols; } }

        public Borders Borders { get { return new Borders(_sheet, _area); } }

        /// <summary>One cell over the range, holding the top-left value.</summary>
        public void Merge() { _sheet.Merge(_area); }
    }

    public class Borders
    {
        readonly Sheet _sheet;
        readonly Area _area;
        internal Borders(Sheet sheet, Area area) { _sheet = sheet; _area = area; }

        public Border this[XlBordersIndex index] { get { return new Border(_sheet, _area, index); } }
    }

    public class Border
    {
        readonly Sheet _sheet;
        readonly Area _area;
        readonly string _name;

        internal Border(Sheet sheet, Area area, XlBordersIndex index)
        {
            _sheet = sheet;
            _area = area;
            _name = "Borders(" + index + ").";
        }

        public object LineStyle
        {
            get { return Get("LineStyle"); }
            set { _sheet.SetFormat(_area, _name + "LineStyle", value); }
        }

        public object Weight
        {
            get { return Get("Weight"); }
            set { _sheet.SetFormat(_area, _name + "Weight", value); }
        }

        string Get(string property)
        {
            string v;
            return _sheet.Formats.TryGetValue(_area + " " + _name + property, out v) ? v : null;
        }
    }
}

namespace LateBindingApi.Excel.Enums
{
    public enum XlBordersIndex { xlEdgeLeft, xlEdgeTop, xlEdgeBottom, xlEdgeRight, xlInsideVertical, xlInsideHorizontal }
    public enum XlLineStyle { xlContinuous }
}
