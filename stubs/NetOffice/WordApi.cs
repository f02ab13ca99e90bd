// Stand-in for NetOffice's Word automation (NetOffice.WordApi), which drives Microsoft Word, a host
// program that can't run here. Only the members the chiller report calls. A document is kept as
// stories (the body and each section's footer) of text, fields, paragraph marks, tables and
// pictures; what the code types, tables it fills and pictures it inserts land there, and SaveAs
// writes the document as plain text. The same text is what Documents.Add reads as a template:
//
//   Model: { MERGEFIELD  MODEL \* MERGEFORMAT }     a line of text holding a field
//   [picture: pressDrop.png -> Report.docx.1.png]   an inserted picture (its data saved beside)
//   [table]                                          a table, one "| cell | cell |" line per row
//   | % Load | Cap.\n(kW) |                         (\n \| \\ escaped inside cells)
//   [end table]
//   [footer]                                         the lines after it form the footer
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NetOffice.WordApi.Enums;

namespace NetOffice.WordApi
{
    public class Application : IDisposable
    {
        public Application()
        {
            Documents = new Documents(this);
            Options = new Options();
            Selection = new Selection();
            NormalTemplate = new Template();
        }

        public WdAlertLevel DisplayAlerts { get; set; }
        public bool Visible { get; set; }
        /// <summary>The stand-in reads and writes the formats of Word 12 and later.</summary>
        public string Version { get { return "16.0"; } }
        public Documents Documents { get; private set; }
        public Options Options { get; private set; }
        public Selection Selection { get; private set; }
        public Template NormalTemplate { get; private set; }

        /// <summary>
        /// Quit only drops the open documents here. NetOffice's Quit ends the Word process.
        /// </summary>
        public void Quit() { Documents.Close(); }
        /// <summary>
        /// Dispose does nothing in this stub. In NetOffice it releases the COM proxies held for
        /// Word and its child objects.
        /// </summary>
        public void Dispose() { }
    }

    public class Documents : IEnumerable<Document>
    {
        readonly List<Document> _docs = new List<Document>();

        internal Documents(Application app) { Application = app; }

        public Application Application { get; private set; }

        /// <summary>A new document holding what the template file holds.</summary>
        public Document Add(object template)
        {
            // The template is read in this stub's plain-text format. Word opens a Word template or
            // document file.
            Document doc = Document.Read(template.ToString());
            doc.App = Application;
            _docs.Add(doc);
            return doc;
        }

        /// <summary>Closes every document without saving.</summary>
        public void Close() { _docs.Clear(); }

        public IEnumerator<Document> GetEnumerator() { return _docs.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Options
    {
        /// <summary>
        /// Overtype is only stored, and typing here never overwrites text. In Word, turning it on
        /// makes typed characters replace those after the insertion point.
        /// </summary>
        public bool Overtype { get; set; }
    }

    public class Template
    {
        public bool Saved { get; set; }
    }

    /// <summary>One flow of content: the document body or a footer.</summary>
    internal class Story
    {
        public readonly List<Node> Nodes = new List<Node>();
        public Document Doc;

        /// <summary>Where a node is, or where it stood before something took its place.</summary>
        public int PositionOf(Node node)
        {
            for (Node n = node; n != null; n = n.ReplacedBy)
            {
                int i = Nodes.IndexOf(n);
                if (i >= 0)
                    return i;
            }
            return Nodes.Count;
        }
    }

    internal class Node { public Node ReplacedBy; }
    internal class TextNode : Node { public string Text; }
    internal class BreakNode : Node { }
    internal class FieldNode : Node { public string Code; }
    internal class TableNode : Node { public Table Table; }
    internal class PictureNode : Node { public InlineShape Shape; }

    public class Document
    {
        internal readonly Story Body = new Story();
        internal readonly Story Footer = new Story();
        internal Application App;

        public Document()
        {
            Body.Doc = this;
            Footer.Doc = this;
            Tables = new Tables(this);
            InlineShapes = new InlineShapes(this);
        }

        /// <summary>
        /// Always one section here, whatever the template holds. A Word document can have many
        /// sections.
        /// </summary>
        public IEnumerable<Section> Sections { get { return new[] { new Section(this) }; } }
        public Fields Fields { get { return new Fields(Body); } }
        public Tables Tables { get; private set; }
        public InlineShapes InlineShapes { get; private set; }

        internal static Document Read(string path)
        {
            Document doc = new Document();
            Story story = doc.Body;
            Table table = null;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                if (table != null)
                {
                    if (line == "[end table]")
                        table = null;
                    else
                        table.AddRow(Regex.Split(line.Substring(2, line.Length - 4), @"(?<!\\) \| ").Select(Unescape));
                }
                else if (line == "[footer]")
                    story = doc.Footer;
                else if (line == "[table]")
                {
                    table = new Table();
                    story.Nodes.Add(new TableNode { Table = table });
                }
                else
                {
                    ReadLine(line, story, Path.GetDirectoryName(Path.GetFullPath(path)));
                    story.Nodes.Add(new BreakNode());
                }
            }
            return doc;
        }

        static void ReadLine(string line, Story story, string folder)
        {
            foreach (Match m in Regex.Matches(line, @"\{([^{}]*)\}|\[picture: (.*?) -> (.*?)\]|[^{\[]+|."))
            {
                if (m.Groups[1].Success)
                    story.Nodes.Add(new FieldNode { Code = m.Groups[1].Value });
                else if (m.Groups[2].Success)
                {
                    string file = Path.Combine(folder, m.Groups[3].Value);
                    story.Nodes.Add(new PictureNode { Shape = new InlineShape(m.Groups[2].Value, File.Exists(file) ? File.ReadAllBytes(file) : new byte[0]) });
                }
                else
                    story.Nodes.Add(new TextNode { Text = m.Value });
            }
        }

        /// <summary>Writes the document as plain text; each picture goes beside it as "name.N.ext".</summary>
        public void SaveAs(object fileName)
        {
            string path = fileName.ToString();
            StringBuilder sb = new StringBuilder();
            int pictures = 0;
            foreach (Story story in new[] { Body, Footer })
            {
                if (story == Footer)
                {
                    if (story.Nodes.Count == 0)
                        break;
                    NewLine(sb);
                    sb.Append("[footer]\n");
                }
                foreach (Node node in story.Nodes)
                {
                    if (node is TextNode)
                        sb.Append(((TextNode)node).Text);
                    else if (node is FieldNode)
                        sb.Append('{').Append(((FieldNode)node).Code).Append('}');
                    else if (node is BreakNode)
                        sb.Append('\n');
                    else if (node is PictureNode)
                    {
                        InlineShape shape = ((PictureNode)node).Shape;
                        string file = Path.GetFileName(path) + "." + (++pictures) + Path.GetExtension(shape.Name);
                        File.WriteAllBytes(Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), file), shape.Data);
                        sb.Append("[picture: ").Append(shape.Name).Append(" -> ").Append(file).Append(']');
                    }
                    else if (node is TableNode)
                    {
                        NewLine(sb);
                        sb.Append("[table]\n");
                        foreach (Row row in ((TableNode)node).Table.Rows)
                            sb.Append("| ").Append(string.Join(" | ", row.Cells.Select(c => Escape(c.Text)))).Append(" |\n");
                        sb.Append("[end table]\n");
                    }
                }
            }
            File.WriteAllText(path, sb.ToString(), new UTF8Encoding(false));
        }

        static void NewLine(StringBuilder sb)
        {
            if (sb.Length > 0 && sb[sb.Length - 1] != '\n')
                sb.Append('\n');
        }

        static string Escape(string s)
        {
            return s.Replace("\\", "\\\\").Replace("|", "\\|").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\(.)", m => m.Groups[1].Value == "n" ? "\n" : m.Groups[1].Value == "r" ? "\r" : m.Groups[1].Value);
        }
    }

    public class Section
    {
        readonly Document _doc;
        internal Section(Document doc) { _doc = doc; }

        public HeadersFooters Footers { get { return new HeadersFooters(_doc.Footer); } }
    }

    public class HeadersFooters : IEnumerable<HeaderFooter>
    {
        readonly Story _story;
        internal HeadersFooters(Story story) { _story = story; }

        /// <summary>
        /// Yields a single footer. In Word each section's Footers collection always holds three
        /// (primary, first page, even pages), whether they are used or not.
        /// </summary>
        public IEnumerator<HeaderFooter> GetEnumerator() { yield return new HeaderFooter(_story); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class HeaderFooter
    {
        readonly Story _story;
        internal HeaderFooter(Story story) { _story = story; }

        public Range Range { get { return new Range(_story, null, null, null); } }
    }

    /// <summary>The fields of a story as they stand when asked for; typing over one leaves the list as it was.</summary>
    public class Fields : IEnumerable<Field>
    {
        readonly List<Field> _fields;
        internal Fields(Story story) { _fields = story.Nodes.OfType<FieldNode>().Select(n => new Field(story, n)).ToList(); }

        public int Count { get { return _fields.Count; } }
        public IEnumerator<Field> GetEnumerator() { return _fields.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Field
    {
        readonly Story _story;
        readonly FieldNode _node;
        internal Field(Story story, FieldNode node) { _story = story; _node = node; }

        /// <summary>The field code, e.g. " MERGEFIELD  MODEL \* MERGEFORMAT ".</summary>
        public Range Code { get { return new Range(_story, _node, () => _node.Code, v => _node.Code = v); } }

        public void Select() { _story.Doc.App.Selection.SelectNode(_story, _node); }
    }

    /// <summary>
    /// Where typing goes: a selected field, which the next typing replaces, or a point after a node
    /// (null: the start of the story).
    /// </summary>
    public class Selection
    {
        Story _story;
        Node _selected, _after;

        internal void SelectNode(Story story, Node node)
        {
            _story = story;
            _selected = node;
            _after = null;
        }

        internal void Insert(Node node)
        {
            // With nothing selected this stub throws. In Word there is always a selection, at
            // least an insertion point, so typing never fails this way.
            if (_story == null)
                throw new InvalidOperationException("Nothing is selected.");
            int at = _selected != null ? _story.Nodes.IndexOf(_selected) : -1;
            if (at >= 0)
            {
                _story.Nodes[at] = node;
                _selected.ReplacedBy = node;
            }
            else
                _story.Nodes.Insert(_after == null ? 0 : _story.Nodes.IndexOf(_after) + 1, node);
            _selected = null;
            _after = node;
        }

        public void TypeText(string text) { Insert(new TextNode { Text = text ?? "" }); }
        public void TypeParagraph() { Insert(new BreakNode()); }

        public Range Range
        {
            get
            {
                TextNode text = _selected as TextNode;
                return new Range(_story, _selected ?? _after, () => text != null ? text.Text : "", null);
            }
        }
    }

    /// <summary>
    /// A stretch of a document: a field code, the selection, a footer, a table row or cell. Start
    /// and End count characters from the beginning of its text.
    /// </summary>
    public class Range
    {
        internal readonly Story Story;
        internal readonly Node Anchor;
        readonly Func<string> _get;
        readonly Action<string> _set;

        internal Range(Story story, Node anchor, Func<string> get, Action<string> set)
        {
            Story = story;
            Anchor = anchor;
            _get = get;
            _set = set;
            End = Text.Length;
            // Each Range gets its own Font and ParagraphFormat. Field.Code, Cell.Range and a
            // footer's Range hand out a new Range per call, so formatting set through them is lost
            // here, whereas Word applies it to the text.
            Font = new Font();
            ParagraphFormat = new ParagraphFormat();
        }

        public string Text
        {
            get { return _get == null ? "" : _get(); }
            // Assigning Text is dropped when the range has no setter, as for the selection, a
            // footer or a row. In Word, assigning Range.Text replaces that text.
            set { if (_set != null) _set(value); }
        }
        /// <summary>
        /// Start and End are plain numbers here: changing them neither moves the range nor alters
        /// Text, unlike Word.
        /// </summary>
        public int Start { get; set; }
        public int End { get; set; }
        public Font Font { get; private set; }
        public ParagraphFormat ParagraphFormat { get; private set; }
        public Fields Fields { get { return new Fields(Story); } }
    }

    public class Font
    {
        public float Size { get; set; }
        public int Bold { get; set; }
        public int Subscript { get; set; }
    }

    public class ParagraphFormat
    {
        public WdParagraphAlignment Alignment { get; set; }
    }

    public class Shading
    {
        public WdColor BackgroundPatternColor { get; set; }
    }

    public class Tables
    {
        readonly Document _doc;
        internal Tables(Document doc) { _doc = doc; }

        /// <summary>A table of empty cells placed where the range is (where its field stood if it was typed over).</summary>
        public Table Add(Range range, int numRows, int numColumns)
        {
            Table table = new Table();
            for (int r = 0; r < numRows; r++)
                table.AddRow(Enumerable.Repeat("", numColumns));
            Story story = range.Story ?? _doc.Body;
            story.Nodes.Insert(story.PositionOf(range.Anchor), new TableNode { Table = table });
            return table;
        }
    }

    public class Table
    {
        internal Table()
        {
            Rows = new Rows(this);
            Columns = new Columns();
        }

        public Rows Rows { get; private set; }
        public Columns Columns { get; private set; }
        public string Style { get; private set; }

        public Cell Cell(int row, int column) { return Rows[row].Cells[column]; }

        /// <summary>
        /// Only records the style name. Word applies the style's formatting directly to the table's
        /// cells.
        /// </summary>
        public void ApplyStyleDirectFormatting(string styleName) { Style = styleName; }

        internal Row AddRow(IEnumerable<string> texts)
        {
            Row row = new Row(texts);
            Rows.Items.Add(row);
            Columns.Grow(row.Cells.Count);
            return row;
        }
    }

    public class Rows : IEnumerable<Row>
    {
        readonly Table _table;
        internal readonly List<Row> Items = new List<Row>();
        internal Rows(Table table) { _table = table; }

        public Row this[int index] { get { return Items[index - 1]; } }
        public int Count { get { return Items.Count; } }

        /// <summary>A row of empty cells at the end, as many as the last row has.</summary>
        public Row Add()
        {
            int cells = Items.Count == 0 ? _table.Columns.Count : Items[Items.Count - 1].Cells.Count;
            return _table.AddRow(Enumerable.Repeat("", cells));
        }

        public IEnumerator<Row> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Row
    {
        internal Row(IEnumerable<string> texts)
        {
            Cells = new Cells();
            foreach (string text in texts)
                Cells.Items.Add(new Cell(this, text));
            Shading = new Shading();
            Range = new Range(null, null, () => string.Join("\t", Cells.Select(c => c.Text)), null);
        }

        public Cells Cells { get; private set; }
        public Range Range { get; private set; }
        public Shading Shading { get; private set; }
        public float Height { get; set; }
        public WdRowAlignment Alignment { get; set; }
    }

    public class Cells : IEnumerable<Cell>
    {
        internal readonly List<Cell> Items = new List<Cell>();

        public Cell this[int index] { get { return Items[index - 1]; } }
        public int Count { get { return Items.Count; } }

        public IEnumerator<Cell> GetEnumerator() { return Items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class Cell
    {
        readonly Row _row;
        internal string Text;

        internal Cell(Row row, string text)
        {
            _row = row;
            Text = text;
            Shading = new Shading();
        }

        public Range Range { get { return new Range(null, null, () => Text, v => Text = v); } }
        public Shading Shading { get; private set; }
        public WdCellVerticalAlignment VerticalAlignment { get; set; }

        /// <summary>Joins this cell and the cells up to another of the same row into one; their texts are kept one per line.</summary>
        public void Merge(Cell mergeTo)
        {
            if (mergeTo._row != _row)
                throw new NotSupportedException("The stand-in merges cells of one row only.");
            List<Cell> cells = _row.Cells.Items;
            int from = Math.Min(cells.IndexOf(this), cells.IndexOf(mergeTo)), to = Math.Max(cells.IndexOf(this), cells.IndexOf(mergeTo));
            Cell first = cells[from];
            first.Text = string.Join("\n", cells.Skip(from).Take(to - from + 1).Select(c => c.Text).Where(t => t != ""));
            cells.RemoveRange(from + 1, to - from);
        }
    }

    public class Columns
    {
        readonly List<Column> _items = new List<Column>();

        public Column this[int index] { get { return _items[index - 1]; } }
        public int Count { get { return _items.Count; } }
        public bool AutoFitted { get; private set; }

        /// <summary>
        /// Only sets a flag. Word resizes the columns to fit their contents.
        /// </summary>
        public void AutoFit() { AutoFitted = true; }

        internal void Grow(int count)
        {
            while (_items.Count < count)
                _items.Add(new Column());
        }
    }

    public class Column
    {
        public float Width { get; private set; }

        /// <summary>
        /// The ruler style is ignored and the width is only stored. In Word the ruler style decides
        /// how neighbouring columns and the table width change.
        /// </summary>
        public void SetWidth(float columnWidth, WdRulerStyle rulerStyle) { Width = columnWidth; }
    }

    public class InlineShapes
    {
        readonly Document _doc;
        internal InlineShapes(Document doc) { _doc = doc; }

        /// <summary>Places the picture at the selection; its data is kept in the document, so the file may go.</summary>
        public InlineShape AddPicture(string fileName)
        {
            InlineShape shape = new InlineShape(Path.GetFileName(fileName), File.ReadAllBytes(fileName));
            _doc.App.Selection.Insert(new PictureNode { Shape = shape });
            return shape;
        }

        /// <summary>Places the picture right after the range (at the start of the body without one).</summary>
        public InlineShape AddPicture(string fileName, object linkToFile, object saveWithDocument, object range)
        {
            // linkToFile and saveWithDocument are ignored, and the picture data is always kept in
            // the document. In Word a true linkToFile links to the file instead.
            InlineShape shape = new InlineShape(Path.GetFileName(fileName), File.ReadAllBytes(fileName));
            Range at = range as Range;
            Story story = at != null ? at.Story : _doc.Body;
            story.Nodes.Insert(at != null && at.Anchor != null ? story.PositionOf(at.Anchor) + 1 : 0, new PictureNode { Shape = shape });
            return shape;
        }
    }

    public class InlineShape
    {
        internal readonly string Name;
        internal readonly byte[] Data;
        internal InlineShape(string name, byte[] data) { Name = name; Data = data; }
    }
}

namespace NetOffice.WordApi.Enums
{
    public enum WdAlertLevel { wdAlertsNone }
    public enum WdColor { wdColorAutomatic = -16777216 }
    public enum WdRulerStyle { wdAdjustNone }
    public enum WdParagraphAlignment { wdAlignParagraphLeft, wdAlignParagraphCenter }
    public enum WdRowAlignment { wdAlignRowLeft }
    public enum WdCellVerticalAlignment { wdCellAlignVerticalCenter }
    public enum XlOrientation { xlUpward }
}
