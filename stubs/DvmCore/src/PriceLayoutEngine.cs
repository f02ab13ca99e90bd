// Stand-in for the price tables of the native calculation engine (DvmPriceLayout): reads and
// writes the price XML the program points to.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DvmCoreWrapper
{
    /// <summary>
    /// The price XML:
    /// &lt;priceLayout current="name"&gt;
    ///   &lt;priceTable name="name" unit="USD"&gt;
    ///     &lt;record model="..." price="..." quantity="..." combinationPrice="..."/&gt; ...
    /// </summary>
    internal sealed class PriceLayoutEngine
    {
        internal sealed class Record
        {
            public string Model;
            public double Price, Quantity, CombinationPrice;
        }

        internal sealed class Table
        {
            public string Name, Unit;
            public List<Record> Records = new List<Record>();
        }

        public string Path;
        public List<Table> Tables = new List<Table>();
        public Table Current;

        public void ClearTables()
        {
            Tables.Clear();
            Current = null;
        }

        public int CurrentRecordCount() { return Current == null ? 0 : Current.Records.Count; }

        public bool ClearCurrentRecords()
        {
            if (Current == null) return false;
            Current.Records.Clear();
            return true;
        }

        public string TableName(uint index) { return index < Tables.Count ? Tables[(int)index].Name : ""; }

        public bool SetCurrent(string name)
        {
            Table t = Tables.FirstOrDefault(o => o.Name == name);
            if (t == null) return false;
            Current = t;
            return true;
        }

        public bool GetRecord(string model, ref double price, ref double quantity, ref double combinationPrice)
        {
            Record r = Current?.Records.FirstOrDefault(o => o.Model == model);
            if (r == null) return false;
            price = r.Price; quantity = r.Quantity; combinationPrice = r.CombinationPrice;
            return true;
        }

        static double Num(XElement e, string name)
        {
            double v;
            return double.TryParse((string)e.Attribute(name), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        /// <summary>Replaces the tables with those of the file; false when it is missing or not price XML.</summary>
        public bool Read()
        {
            if (string.IsNullOrEmpty(Path) || !File.Exists(Path)) return false;
            XElement root;
            try { root = XElement.Load(Path); }
            catch (Exception) { return false; }
            if (root.Name.LocalName != "priceLayout") return false;

            ClearTables();
            foreach (XElement t in root.Elements().Where(o => o.Name.LocalName == "priceTable"))
            {
                var table = new Table { Name = (string)t.Attribute("name") ?? "", Unit = (string)t.Attribute("unit") ?? "" };
                table.Records.AddRange(t.Elements().Where(o => o.Name.LocalName == "record").Select(r => new Record
                {
                    Model = (string)r.Attribute("model") ?? "",
                    Price = Num(r, "price"),
                    Quantity = Num(r, "quantity"),
                    CombinationPrice = Num(r, "combinationPrice")
                }));
                Tables.Add(table);
            }
            SetCurrent((string)root.Attribute("current"));
            return true;
        }

        public bool Write()
        {
            if (string.IsNullOrEmpty(Path)) return false;
            var root = new XElement("priceLayout", new XAttribute("current", Current?.Name ?? ""),
                Tables.Select(t => new XElement("priceTable", new XAttribute("name", t.Name), new XAttribute("unit", t.Unit),
                    t.Records.Select(r => new XElement("record",
                        new XAttribute("model", r.Model),
                        new XAttribute("price", r.Price),
                        new XAttribute("quantity", r.Quantity),
                        new XAttribute("combinationPrice", r.CombinationPrice))))));
            try
            {
                root.Save(Path);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
