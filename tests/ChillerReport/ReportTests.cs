/*
 * Tests of DVMChillerReport.Report.Export. Each test builds the report XML for a chiller, runs
 * Export, then reads the written .docx back as plain text lines, which the checks expect to carry
 * markers such as "[footer]", "[table]", "[end table]" and "[picture: ...]". The first test runs a
 * metric single-unit model and an AHRI two-unit pump model through the same checks. The second
 * feeds XML that is not well-formed and closes whatever window Export opens.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DVMChillerReport;
using Xunit;
using WinForms = System.Windows.Forms;

namespace DVMPro.Tests.ChillerReport
{
    using Report = DVMChillerReport.Report;   // not the program's namespace DVMPro.Report

    public class ReportTests
    {
        /// <summary>
        /// Only the values that differ between the two test models; every other element in Xml is
        /// fixed text shared by both.
        /// </summary>
        class Chiller
        {
            public bool Ahri;
            public string Model, Qty, Version, Ton, CoolCap, Eer, FlowMin, DropMin, IplvType, CapUnit, TempUnit, FlowUnit, IplvUnit, Result, PressUnit;
            public bool Pump;
            public string[][] Steps;   // load, cap, lwt, ewt, flowRate, ambTemp, pi, eff
            public string[][] Drop;    // flowRate, pressDrop, esp
        }

        /// <summary>The document the main program writes for one chiller, element for element.</summary>
        static string Xml(Chiller c)
        {
            var sb = new StringBuilder();
            using (XmlWriter w = XmlWriter.Create(sb))
            {
                w.WriteStartDocument();
                w.WriteStartElement("report");
                // bool.ToString gives "True" or "False" with a capital letter, unlike the
                // lower-case IsPump attribute written further down.
                Section(w, "fileInfo", "useAHRIReport", c.Ahri.ToString());
                Section(w, "basicInfo", "modelNM", c.Model, "modelQty", c.Qty, "swName", "DVM Pro Chiller", "swVersion", c.Version,
                    "nominalTon", c.Ton, "unitType", "DVM Chiller");
                // infoIPLV carries the same text as the iplvTable result attribute, and
                // refriCharging is left empty so that the "Refrigerant charge" check can see how
                // an empty value is typed.
                Section(w, "generalInfo", "infoCoolingCpct", c.CoolCap, "infoIPLV", c.Result, "infoHeatingCpct", "-", "infoCoolingPower", "30.2 kW",
                    "infoHeatingPower", "-", "coolingEER", c.Eer, "heatingCOP", "-", "refriType", "R410A", "refriCharging", "",
                    "alt", "0 m", "infoIPLV2", "-", "infoIPLV2Type", "-");
                // pressDropHeader follows Pump, and the test expects this header followed by " at
                // minimum flow: " and pressDropMin.
                Section(w, "evaInformation", "coolingLWT", "7.00", "pressDropCooling", "45.0", "coolingEWT", "12.00", "pressDropHeating", "-",
                    "heatingLWT", "-", "flowRateMin", c.FlowMin, "heatingEWT", "-", "flowRateMax", "8.0", "coolingFlowRate", "5.04",
                    "pressDropMin", c.DropMin, "heatingFlowRate", "-", "pressDropMax", "105", "pressDropHeader", c.Pump ? "External Static Pressure" : "Pressure Drop");
                Section(w, "condenserInfo", "ambCoolingTemp", "35.0", "fanPower", "0.9 kW x 2", "ambHeatingTemp", "-", "ambHeatingWBTemp", "-",
                    "unitQty", c.Qty, "totalFanPower", "1.8 kW");
                Section(w, "compInfo", "infoCompType", "Scroll", "infoCompNM", "DSA-01", "infoCompOutput", "12.50 kW x 2", "infoCompOilType", "POE",
                    "infoCompQty", c.Qty, "infoCompTotalOutput", "25.00 kW");
                Section(w, "electricalInfo", "elecVoltage", "380 volt 3 phases", "elecMCA", "62.0 A", "elecMCANAME", "MCA", "elecHerz", "60.0 Hz",
                    "elecMOP", "80.0 A", "elecMOPNAME", "MOP", "elecUnitPower", "30.2 kW");

                // The unit attributes feed the table's heading row; for example, capUnit "kW"
                // gives the "Cap.\n(kW)" heading the test checks.
                w.WriteStartElement("iplvTable");
                Attrs(w, "type", c.IplvType, "capUnit", c.CapUnit, "tempUnit", c.TempUnit, "flowUnit", c.FlowUnit, "iplvUnit", c.IplvUnit, "result", c.Result);
                foreach (string[] s in c.Steps)
                {
                    w.WriteStartElement("iplv");
                    Attrs(w, "load", s[0], "cap", s[1], "lwt", s[2], "ewt", s[3], "flowRate", s[4], "ambTemp", s[5], "pi", s[6], "eff", s[7]);
                    w.WriteEndElement();
                }
                w.WriteEndElement();

                // The metric rows fill pressDrop and leave esp empty, and the pump rows do the
                // reverse, so an empty attribute is written as esp="" or pressDrop="".
                w.WriteStartElement("pressDrop");
                Attrs(w, "flowUnit", c.FlowUnit, "pressUnit", c.PressUnit, "IsPump", c.Pump ? "true" : "false");
                foreach (string[] d in c.Drop)
                {
                    w.WriteStartElement("row");
                    Attrs(w, "flowRate", d[0], "pressDrop", d[1], "esp", d[2]);
                    w.WriteEndElement();
                }
                w.WriteEndElement();
                w.WriteEndElement();
                w.WriteEndDocument();
            }
            return sb.ToString();
        }

        /// <summary>
        /// Takes element names and values in turn; an odd count throws IndexOutOfRangeException on
        /// the last pairs[i + 1].
        /// </summary>
        static void Section(XmlWriter w, string name, params string[] pairs)
        {
            w.WriteStartElement(name);
            for (int i = 0; i < pairs.Length; i += 2)
                w.WriteElementString(pairs[i], pairs[i + 1]);
            w.WriteEndElement();
        }

        static void Attrs(XmlWriter w, params string[] pairs)
        {
            for (int i = 0; i < pairs.Length; i += 2)
                w.WriteAttributeString(pairs[i], pairs[i + 1]);
        }

        /// <summary>
        /// Metric, one unit, no pump, four load steps. The cap column is load times 105.5 rounded
        /// to two places (75% gives 79.125, shown as 79.13), and EER 3.493 is about 105.5 / 30.2.
        /// </summary>
        static readonly Chiller SiModel = new Chiller
        {
            Ahri = false, Model = "AC030MXADKH", Qty = "1", Version = "2.1.0", Ton = "30 tons", CoolCap = "105.5 kW", Eer = "3.493 W/W",
            FlowMin = "2.0 L/s", DropMin = "20.0 kPa", IplvType = "IPLV", CapUnit = "kW", TempUnit = "°C", FlowUnit = "L/s", IplvUnit = "W/W",
            Result = "5.120 W/W", PressUnit = "kPa", Pump = false,
            Steps = new[]
            {
                new[] { "100", "105.5", "7.00", "12.00", "5.04", "35.0", "30.2", "3.493" },
                new[] { "75", "79.13", "7.00", "10.75", "5.04", "26.7", "16.1", "4.915" },
                new[] { "50", "52.75", "7.00", "9.50", "5.04", "18.3", "8.9", "5.927" },
                new[] { "25", "26.38", "7.00", "8.25", "5.04", "12.8", "5.1", "5.173" },
            },
            Drop = new[] { new[] { "2", "20", "" }, new[] { "3", "40", "" }, new[] { "4", "70", "" }, new[] { "5", "105", "" } },
        };

        /// <summary>
        /// Imperial, AHRI, two units with a pump and five load steps, so its table has 2 + 5 + 1 =
        /// 8 rows against 7 for the metric model. The cap column is load times 720000 (75% gives
        /// 540000).
        /// </summary>
        static readonly Chiller UsModel = new Chiller
        {
            Ahri = true, Model = "AC060MXADNH", Qty = "2", Version = "2.1.0", Ton = "120 tons (60 tons x 2)", CoolCap = "720,000 Btu/h", Eer = "10.20 EER",
            FlowMin = "64.0 USGPM", DropMin = "12.5 ftWG", IplvType = "IPLV.IP", CapUnit = "Btu/h", TempUnit = "°F", FlowUnit = "USGPM", IplvUnit = "EER",
            Result = "16.80 EER", PressUnit = "ftWG", Pump = true,
            Steps = new[]
            {
                new[] { "100", "720000", "44.00", "54.00", "144.0", "95.0", "70.6", "10.20" },
                new[] { "75", "540000", "44.00", "51.50", "144.0", "80.0", "38.6", "14.00" },
                new[] { "50", "360000", "44.00", "49.00", "144.0", "65.0", "20.7", "17.40" },
                new[] { "25", "180000", "44.00", "46.50", "144.0", "55.0", "9.9", "18.20" },
                new[] { "10", "72000", "44.00", "45.00", "144.0", "55.0", "4.6", "15.60" },
            },
            Drop = new[] { new[] { "64", "", "40" }, new[] { "100", "", "33" }, new[] { "144", "", "21" } },
        };

        [Fact]
        public void ExportWritesFieldsPartLoadTableAndChart()
        {
            string dir = TestUtil.NewTempDir();
            // The expected subtitle, pressure heading and capacity heading for each model. "\\n"
            // is a backslash followed by n in the text, not a line break.
            var cases = new[]
            {
                new { C = SiModel, Subtitle = "Selected chiller performance", Pressure = "Water Pressure Drop", Cap = "Cap.\\n(kW)" },
                new { C = UsModel, Subtitle = "Rated performance (AHRI), several units", Pressure = "Water External Static Pressure", Cap = "Cap.\\n(Btu/h)" },
            };
            foreach (var t in cases)
            {
                Chiller c = t.C;
                // No extension here: Export adds ".docx", and the chart is named after the same
                // file name with ".docx.1.png".
                string path = Path.Combine(dir, c.Model);
                // Taken before Export so that the footer check can accept either date if midnight
                // passes during the export.
                string before = DateTime.Now.ToString("yyyy-MM-dd");
                new Report().Export(Xml(c), path);

                Assert.True(File.Exists(path + ".docx"), path + ".docx");
                // lines[1] is the second line of the output, where the subtitle is expected.
                List<string> lines = File.ReadAllLines(path + ".docx").ToList();
                Assert.Equal(t.Subtitle, lines[1]);
                Assert.Contains("Model: " + c.Model, lines);
                Assert.Contains("Quantity: " + c.Qty, lines);
                Assert.Contains("Nominal tonnage: " + c.Ton, lines);
                Assert.Contains("Cooling capacity: " + c.CoolCap, lines);
                Assert.Contains("Cooling EER: " + c.Eer, lines);
                Assert.Contains(c.IplvType + ": " + c.Result, lines);
                Assert.Contains("Refrigerant charge:  ", lines);       // an empty value is typed as one space
                Assert.Contains("Minimum water flow rate: " + c.FlowMin, lines);
                Assert.Contains((c.Pump ? "External Static Pressure" : "Pressure Drop") + " at minimum flow: " + c.DropMin, lines);
                Assert.Contains("Number of units: " + c.Qty, lines);
                Assert.Contains("MCA (MCA): 62.0 A", lines);
                Assert.Contains(t.Pressure, lines);
                // No merge field may be left unfilled as text.
                Assert.DoesNotContain(lines, l => l.Contains("MERGEFIELD"));
                // The footer is the line right after the "[footer]" marker: the software name and
                // version, four spaces, then the date.
                string footer = lines[lines.IndexOf("[footer]") + 1];
                Assert.True(footer == "DVM Pro Chiller " + c.Version + "    " + before || footer == "DVM Pro Chiller " + c.Version + "    " + DateTime.Now.ToString("yyyy-MM-dd"), footer);

                // Title row, heading row, one row per load step, the part-load result row.
                int start = lines.IndexOf("[table]"), end = lines.IndexOf("[end table]");
                // The rows between the two markers, both markers excluded; the metric model gives
                // 2 + 4 + 1 = 7.
                List<string> rows = lines.GetRange(start + 1, end - start - 1);
                Assert.Equal(2 + c.Steps.Length + 1, rows.Count);
                // The title row is one cell holding the part-load type.
                Assert.Equal("| Part Load Performance (" + c.IplvType + ") |", rows[0]);
                // Only the start of the heading row is checked; the rest of its columns are not.
                Assert.StartsWith("| % Load | " + t.Cap + " |", rows[1]);
                for (int i = 0; i < c.Steps.Length; i++)
                    Assert.Equal("| " + string.Join(" | ", c.Steps[i]) + " |", rows[2 + i]);
                Assert.Equal("| " + c.IplvType + " | " + c.Result + " |", rows[rows.Count - 1]);

                // The chart of the pressure curve (drop or pump ESP) is named and saved beside the document.
                string picture = Path.GetFileName(path) + ".docx.1.png";
                Assert.Contains(" [picture: pressDrop.png -> " + picture + "]", lines);   // after the space typed over the field
                // Image.FromFile keeps the file open until the image is disposed, so the using
                // releases it before the next case.
                using (var img = Image.FromFile(Path.Combine(dir, picture)))
                    Assert.Equal(new Size(693, 347), img.Size);
            }
        }

        [Fact]
        public void MalformedXmlIsReportedAndWritesNothing()
        {
            string dir = TestUtil.NewTempDir();
            var shown = new List<string>();
            // A WinForms timer ticks only while this thread pumps window messages, such as inside
            // a modal window Export shows. Each tick records and closes every open form so that
            // Export can return.
            var timer = new WinForms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Copied first, because closing a form removes it from OpenForms while the loop
                // would still be walking it.
                foreach (WinForms.Form f in WinForms.Application.OpenForms.Cast<WinForms.Form>().ToList())
                {
                    shown.Add(f.Text);
                    f.Close();
                }
            };
            timer.Start();
            try
            {
                // basicInfo is never closed, so this XML is not well-formed.
                new Report().Export("<report><basicInfo><modelNM>AC030</modelNM></report>", Path.Combine(dir, "AC030"));
            }
            finally
            {
                // Stopped in finally so that the timer cannot keep closing windows after this
                // test, even when Export throws.
                timer.Stop();
            }
            // Exactly one window, titled "Error", was opened and closed by the timer.
            Assert.Equal(new[] { "Error" }, shown);
            // Nothing was written at all: neither a document nor a picture.
            Assert.Empty(Directory.GetFileSystemEntries(dir));
        }
    }
}
