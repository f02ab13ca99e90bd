// Stand-in for the piping system layout of the native calculation engine (DvmSystemLayout), its
// control-wiring check and its drawing export.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace DvmCoreWrapper
{
    /// <summary>
    /// Reads the piping XML that Elravex.DVM writes for a system check (Layout / outdoor with
    /// outdoorPipes, units and pipes; element names are matched without namespace) and checks it
    /// against the database: the indoor count must lie within the outdoor's minIndoorCnt and
    /// maxIndoorCnt, and every unit must be piped to the outdoor (errors); the connection ratio, the
    /// longest equivalent piping length and the height difference are reported. The equivalent
    /// length of a pipe is its length plus 0.5 m per bend. A pipe leaving the outdoor takes the
    /// outdoor's pipe sizes, any other pipe the largest sizes of the indoors it feeds. A joint
    /// takes the branch kit (the outdoor's distKitSpecBCD) whose capacity range holds the capacity
    /// it feeds; a header, EEV kit or MCU the smallest kit of its spec with enough ports.
    /// Result records are "name^limit^value^INFO|ERROR^description^handle/handle^unit tag", values
    /// in the inner unit wrapped in &lt;u&gt;&lt;/u&gt; for the program to convert.
    /// </summary>
    internal sealed class SystemLayoutEngine
    {
        internal sealed class Node
        {
            public int Id, DbId, PortCnt;
            public string Kind;
            public double Height;
        }

        internal sealed class Pipe
        {
            public int Handle, Pid, Cid, Index, Bands;
            public double Length;
            public double EqLength { get { return Length + BendLength * Bands; } }
        }

        const double BendLength = 0.5;

        public string DatabaseFile;
        public int NationID;
        string languageCode, languageDb;
        Node outdoor;
        readonly Dictionary<int, Node> nodes = new Dictionary<int, Node>();
        readonly List<Pipe> pipes = new List<Pipe>();
        readonly List<Pipe> outdoorPipes = new List<Pipe>();
        string report;

        public void Initialize()
        {
            outdoor = null;
            nodes.Clear();
            pipes.Clear();
            outdoorPipes.Clear();
            report = null;
        }

        public void SetLanguage(string code, string languageDbFile) { languageCode = code; languageDb = languageDbFile; }

        /// <summary>Adds a pipe between outdoor modules and returns the number of such pipes.</summary>
        public int AddOutdoorPipe(int index, double length, int bands)
        {
            outdoorPipes.Add(new Pipe { Handle = -1, Index = index, Length = length, Bands = bands });
            return outdoorPipes.Count;
        }

        #region reading
        static IEnumerable<XElement> Children(XElement e, string name) { return e.Elements().Where(o => o.Name.LocalName == name); }

        static double D(XElement e, string name)
        {
            double v;
            return double.TryParse((string)e.Attribute(name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0;
        }

        static int I(XElement e, string name) { return (int)D(e, name); }

        public bool ReadXml(string xml)
        {
            Initialize();
            XElement root;
            try { root = XElement.Parse(xml); }
            catch (Exception) { return false; }
            XElement xo = root.Name.LocalName == "outdoor" ? root : Children(root, "outdoor").FirstOrDefault();
            if (xo == null) return false;

            outdoor = new Node { Id = I(xo, "id"), DbId = I(xo, "dbid"), Kind = "outdoor", Height = D(xo, "height") };
            nodes[outdoor.Id] = outdoor;
            foreach (XElement u in Children(xo, "units").SelectMany(o => o.Elements()))
                nodes[I(u, "id")] = new Node { Id = I(u, "id"), DbId = I(u, "dbid"), Kind = u.Name.LocalName, Height = D(u, "height"), PortCnt = I(u, "portCnt") };
            foreach (XElement p in Children(xo, "pipes").SelectMany(o => o.Elements()))
                pipes.Add(new Pipe { Handle = I(p, "handle"), Pid = I(p, "pid"), Cid = I(p, "cid"), Index = I(p, "portIndex"), Length = D(p, "len"), Bands = I(p, "bandCnt") });
            foreach (XElement p in Children(xo, "outdoorPipes").SelectMany(o => o.Elements()))
                outdoorPipes.Add(new Pipe { Handle = I(p, "handle"), Index = I(p, "pindex"), Length = D(p, "len"), Bands = I(p, "bandCnt") });
            return true;
        }
        #endregion

        #region database
        DataRow OutdoorRow(string columns)
        {
            DataTable t = Db.Query(DatabaseFile, "SELECT " + columns + " FROM OutdoorDVM WHERE outdoorID = @id", "@id", outdoor.DbId);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        double IndoorCapacity(Node indoor)
        {
            DataTable t = Db.Query(DatabaseFile, "SELECT coolingCpct FROM IndoorDVM WHERE indoorID = @id", "@id", indoor.DbId);
            return t.Rows.Count > 0 ? Db.Num(t.Rows[0], "coolingCpct") : 0;
        }

        // The caliber row of a pipe id: "pipeID/caliberMM".
        DataRow Caliber(object pipeID)
        {
            if (pipeID == null || pipeID is DBNull) return null;
            DataTable t = Db.Query(DatabaseFile, "SELECT pipeID, caliberMM FROM PipeCaliber WHERE pipeID = @id", "@id", pipeID);
            return t.Rows.Count > 0 ? t.Rows[0] : null;
        }

        // The smallest kit of a spec; orderColumn and the condition are fixed by the caller.
        string Kit(string spec, string condition, string orderColumn, object value)
        {
            DataTable t = Db.Query(DatabaseFile, "SELECT pipeMatID, modelNM FROM PipeMaterial WHERE pipeMatSpecBCD = @spec AND "
                + condition + " ORDER BY " + orderColumn + " LIMIT 1", "@spec", spec, "@v", value);
            return t.Rows.Count > 0 ? t.Rows[0]["pipeMatID"] + "/" + t.Rows[0]["modelNM"] : null;
        }

        string BranchKit(double capacity)
        {
            DataRow od = OutdoorRow("distKitSpecBCD");
            return od == null ? null : Kit(od["distKitSpecBCD"].ToString(), "doorCpctFrom <= @v AND doorCpctTo >= @v", "doorCpctTo", capacity);
        }
        #endregion

        #region graph
        IEnumerable<Pipe> From(int id) { return pipes.Where(p => p.Pid == id); }

        List<Node> IndoorsBelow(int id)
        {
            var list = new List<Node>();
            var seen = new HashSet<int>();
            var stack = new Stack<int>();
            stack.Push(id);
            while (stack.Count > 0)
            {
                int n = stack.Pop();
                if (!seen.Add(n)) continue;
                Node node;
                if (nodes.TryGetValue(n, out node) && node.Kind == "indoor") list.Add(node);
                foreach (Pipe p in From(n)) stack.Push(p.Cid);
            }
            return list;
        }

        // Equivalent length and pipe path from the outdoor to every node it reaches.
        Dictionary<int, Tuple<double, List<Pipe>>> Paths()
        {
            var result = new Dictionary<int, Tuple<double, List<Pipe>>>();
            var queue = new Queue<int>();
            result[outdoor.Id] = Tuple.Create(0.0, new List<Pipe>());
            queue.Enqueue(outdoor.Id);
            while (queue.Count > 0)
            {
                int n = queue.Dequeue();
                foreach (Pipe p in From(n).Where(o => !result.ContainsKey(o.Cid)))
                {
                    result[p.Cid] = Tuple.Create(result[n].Item1 + p.EqLength, result[n].Item2.Concat(new[] { p }).ToList());
                    queue.Enqueue(p.Cid);
                }
            }
            return result;
        }
        #endregion

        static string Record(string name, string limit, string value, bool ok, string description, IEnumerable<int> handles, string tag)
        {
            return string.Join("^", name, limit, value, ok ? "INFO" : "ERROR", description, string.Join("/", handles), tag) + "|";
        }

        static string U(double v) { return "<u>" + v.ToString("0.##") + "</u>"; }

        public bool CheckSystem(ref string resultList)
        {
            report = null;
            if (outdoor == null)
            {
                resultList = Record("Layout", "", "", false, "The layout holds no outdoor unit", new int[0], "NONE");
                return false;
            }
            DataRow od = Db.Exists(DatabaseFile) ? OutdoorRow("coolingCpct, minIndoorCnt, maxIndoorCnt") : null;
            if (od == null)
            {
                resultList = Record("Outdoor unit", "", outdoor.DbId.ToString(), false, "The outdoor unit is not in the database", new[] { outdoor.Id }, "NONE");
                return false;
            }

            var sb = new StringBuilder();
            bool allOk = true;
            List<Node> indoors = nodes.Values.Where(n => n.Kind == "indoor").ToList();
            int min = (int)Db.Num(od, "minIndoorCnt"), max = (int)Db.Num(od, "maxIndoorCnt");
            bool ok = indoors.Count >= min && (max <= 0 || indoors.Count <= max);
            allOk &= ok;
            sb.Append(Record("Indoor unit count", min + "~" + (max > 0 ? max.ToString() : ""), indoors.Count.ToString(), ok,
                ok ? "The number of indoor units is within the outdoor unit's range" : "The number of indoor units is outside the outdoor unit's range",
                new[] { outdoor.Id }.Concat(indoors.Select(n => n.Id)), "COUNT"));

            var paths = Paths();
            List<Node> loose = nodes.Values.Where(n => !paths.ContainsKey(n.Id)).ToList();
            ok = loose.Count == 0;
            allOk &= ok;
            sb.Append(Record("Piping connection", "0", loose.Count.ToString(), ok,
                ok ? "Every unit is piped to the outdoor unit" : "Units not piped to the outdoor unit", loose.Select(n => n.Id), "COUNT"));

            double odCapacity = Db.Num(od, "coolingCpct");
            double ratio = odCapacity > 0 ? indoors.Sum(IndoorCapacity) / odCapacity * 100 : 0;
            sb.Append(Record("Connection ratio", "", ratio.ToString("0.#") + "%", true, "Indoor capacity over outdoor capacity", new[] { outdoor.Id }, "RATIO"));

            var reached = indoors.Where(n => paths.ContainsKey(n.Id)).Select(n => paths[n.Id]).OrderByDescending(p => p.Item1).FirstOrDefault();
            double maxLen = reached == null ? 0 : reached.Item1;
            sb.Append(Record("Longest equivalent piping length", "", U(maxLen), true, "From the outdoor unit to the farthest indoor unit",
                reached == null ? new int[0] : reached.Item2.Select(p => p.Handle), "PIPE_LENGTH"));

            double head = indoors.Count == 0 ? 0 : indoors.Max(n => Math.Abs(n.Height - outdoor.Height));
            sb.Append(Record("Height difference", "", U(head), true, "Between the outdoor unit and the indoor units", new[] { outdoor.Id }, "LENGTH"));

            resultList = sb.ToString();
            report = new XElement("report",
                new XElement("maxPipeLen", new XAttribute("rlen", maxLen.ToString("0.##"))),
                new XElement("heightHead", new XAttribute("rlen", head.ToString("0.##"))),
                new XElement("totalPipeLen", new XAttribute("rlen", pipes.Sum(p => p.Length).ToString("0.##")))).ToString();
            return allOk;
        }

        public bool GetReport(ref string reportXml)
        {
            if (report == null) return false;
            reportXml = report;
            return true;
        }

        string PipeSizes(Pipe p)
        {
            DataRow liq = null, gas = null;
            if (p.Pid == outdoor.Id)
            {
                DataRow od = OutdoorRow("liqPipe1ID, gasPipe1ID");
                if (od != null) { liq = Caliber(od["liqPipe1ID"]); gas = Caliber(od["gasPipe1ID"]); }
            }
            else
            {
                foreach (Node n in IndoorsBelow(p.Cid))
                {
                    DataTable t = Db.Query(DatabaseFile, "SELECT liqPipeID, gasPipeID FROM IndoorDVM WHERE indoorID = @id", "@id", n.DbId);
                    if (t.Rows.Count == 0) continue;
                    DataRow l = Caliber(t.Rows[0]["liqPipeID"]), g = Caliber(t.Rows[0]["gasPipeID"]);
                    if (l != null && (liq == null || Db.Num(l, "caliberMM") > Db.Num(liq, "caliberMM"))) liq = l;
                    if (g != null && (gas == null || Db.Num(g, "caliberMM") > Db.Num(gas, "caliberMM"))) gas = g;
                }
            }
            if (liq == null || gas == null) return null;
            return liq["pipeID"] + "/" + Db.Num(liq, "caliberMM") + "|" + gas["pipeID"] + "/" + Db.Num(gas, "caliberMM");
        }

        public bool GetPipeInfo(int handle, ref string info)
        {
            Pipe p = pipes.FirstOrDefault(o => o.Handle == handle);
            string sizes = p == null || outdoor == null ? null : PipeSizes(p);
            if (sizes == null) return false;
            info = sizes;
            return true;
        }

        public bool GetEquipPipeLength(int handle, ref string eqLen)
        {
            Pipe p = pipes.FirstOrDefault(o => o.Handle == handle);
            if (p == null) return false;
            eqLen = p.EqLength.ToString("0.##");
            return true;
        }

        public bool GetJointInfo(int id, ref string info)
        {
            if (outdoor == null || !nodes.ContainsKey(id)) return false;
            string kit = BranchKit(IndoorsBelow(id).Sum(IndoorCapacity));
            if (kit == null) return false;
            info = kit;
            return true;
        }

        public bool GetPipeMaterialInfo(int id, ref string info)
        {
            Node n;
            if (outdoor == null || !nodes.TryGetValue(id, out n)) return false;
            if (n.Kind == "joint") return GetJointInfo(id, ref info);
            string specColumn = n.Kind == "header" ? "distHeaderSpecBCD" : n.Kind == "eevkit" ? "distKitSpecBCD" : n.Kind == "mcu" ? "MCUSpecBCD" : null;
            if (specColumn == null) return false;
            DataRow od = OutdoorRow(specColumn);
            string portColumn = n.Kind == "mcu" ? "mcuPortCnt" : "maxIndoor";
            string kit = od == null ? null : Kit(od[specColumn].ToString(), portColumn + " >= @v", portColumn, n.PortCnt);
            if (kit == null) return false;
            info = kit;
            return true;
        }

        // The modules of a multi-module outdoor unit share its capacity equally; the joint after
        // module k feeds the modules beyond it.
        public bool GetOutdoorJointInfo(int id, List<string> infoList)
        {
            if (outdoor == null || id != outdoor.Id || outdoorPipes.Count < 2) return false;
            DataRow od = OutdoorRow("coolingCpct");
            double capacity = od == null ? 0 : Db.Num(od, "coolingCpct");
            int n = outdoorPipes.Count;
            for (int k = 1; k < n; k++)
                infoList.Add(BranchKit(capacity * (n - k) / n) ?? "");
            return true;
        }

        public bool GetOutdoorPipeInfo(int id, List<string> infoList)
        {
            if (outdoor == null || id != outdoor.Id || outdoorPipes.Count == 0) return false;
            string sizes = PipeSizes(new Pipe { Pid = outdoor.Id, Cid = outdoor.Id });
            if (sizes == null) return false;
            infoList.AddRange(outdoorPipes.OrderBy(p => p.Index).Select(p => sizes));
            return true;
        }

        public bool GetOutdoorEquipPipeLength(int id, List<string> eqLenList)
        {
            if (outdoor == null || id != outdoor.Id || outdoorPipes.Count == 0) return false;
            eqLenList.AddRange(outdoorPipes.OrderBy(p => p.Index).Select(p => p.EqLength.ToString("0.##")));
            return true;
        }
    }

    /// <summary>
    /// Control-wiring check of the control-solution layout XML (layout / units, wires): every unit
    /// must be reached by a wire. The answer is
    /// &lt;layoutCheck xmlns="http://www.quavilor.com"&gt;&lt;pass&gt;n&lt;/pass&gt;&lt;reject&gt;...&lt;/reject&gt;&lt;/layoutCheck&gt;.
    /// </summary>
    internal static class ControlCheck
    {
        public static bool Run(string layout, ref string result)
        {
            XElement root;
            try { root = XElement.Parse(layout); }
            catch (Exception) { return false; }
            XNamespace ns = "http://www.quavilor.com";
            var units = root.Elements().Where(o => o.Name.LocalName == "units").SelectMany(o => o.Elements()).ToList();
            var wired = new HashSet<string>(root.Elements().Where(o => o.Name.LocalName == "wires").SelectMany(o => o.Elements())
                .SelectMany(w => new[] { (string)w.Attribute("idFrom"), (string)w.Attribute("idTo") }));
            var loose = units.Where(u => !wired.Contains((string)u.Attribute("id"))).ToList();
            var check = new XElement(ns + "layoutCheck", new XElement(ns + "pass", units.Count - loose.Count));
            if (loose.Count > 0)
                check.Add(new XElement(ns + "reject", loose.Select(u => new XElement(ns + "unwired", new XAttribute("id", (string)u.Attribute("id")),
                    string.Format("{0} {1} has no wire. ", u.Name.LocalName, (string)u.Attribute("model") ?? (string)u.Attribute("id"))))));
            result = check.ToString();
            return loose.Count == 0;
        }
    }

    /// <summary>
    /// Writes the drawing XML handed in (dwgExport with blocks, indoors, texts, ...) as plain
    /// text, one entity a line and its attributes as name=value, children indented. A DWG writer
    /// would be a CAD host's work.
    /// </summary>
    internal static class LayoutExport
    {
        public static bool Write(string file, string xml)
        {
            try
            {
                XElement root = XElement.Parse(xml);
                using (var w = new StreamWriter(file, false, Encoding.UTF8))
                {
                    w.WriteLine("# drawing: one entity a line, attributes as name=value");
                    Write(w, root, 0);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        static void Write(TextWriter w, XElement e, int depth)
        {
            w.WriteLine(new string(' ', depth * 2) + e.Name.LocalName + string.Concat(e.Attributes().Where(a => !a.IsNamespaceDeclaration)
                .Select(a => " " + a.Name.LocalName + "=" + (a.Value.Any(char.IsWhiteSpace) || a.Value.Length == 0 ? "\"" + a.Value + "\"" : a.Value))));
            foreach (XElement c in e.Elements())
                Write(w, c, depth + 1);
        }
    }
}
