/*
 * Tests of the piping tab's right-hand panel, run against the shared, already running program. The
 * constructor opens a one-system project through the ribbon and selects the pipe tab. Each test
 * then calls the panel's commands and the Units radio buttons on the program's thread and checks
 * the layout, the report tool and the message boxes. A static check reads the panel's XAML and
 * resolves every binding path against the view model's types by reflection.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using DVMPro.Tests.Selection;
using DVMPro.UserControls;
using Elravex.DVM;
using Elravex.DVM.Models;
using Elravex.DVM.ViewModels;
using Infragistics.Win.UltraWinTabControl;
using Xunit;

namespace DVMPro.Tests.ElravexDVM
{
    /// <summary>
    /// The piping tab's right pane: its buttons run the commands of the panel's view model
    /// (PipingDiagramPanelVM.Curent, the panel's DataContext), here called as the buttons call them.
    /// </summary>
    [Collection("Program")]
    public class PipingPanelTests
    {
        readonly ProgramFixture _p;

        /// <summary>
        /// Read again on each use, so it always gives the view model the program currently holds.
        /// </summary>
        static PipingDiagramPanelVM Panel => PipingDiagramPanelVM.Curent;

        public PipingPanelTests(ProgramFixture p)
        {
            _p = p;
            // The fixture is shared by every class of the collection, so each test sets the answer
            // for message boxes again rather than inheriting another class's choice.
            _p.Answer = DialogResult.No;
            // One VRF system: OU-080 with three indoor units, all piped automatically.
            string file = Path.Combine(TestUtil.NewTempDir(), "piping.dvmx");
            File.WriteAllText(file, CapacityCorrectionTests.Project);
            // The ribbon's open tool is clicked as the user would click it, and the file just
            // written is the path given for the dialog.
            _p.AnswerFileDialog(() => Steps.Call(_p.Main.ultraToolbarsManager1.Tools["open"], "OnClick"), file);
            _p.Run(() =>
            {
                // The tab control is private to the main window, so it is reached by its field
                // name, and the tab is switched on the program's thread that owns it.
                var tabs = Steps.Get<UltraTabControl>(_p.Main, "ultraTabControl1");
                tabs.SelectedTab = tabs.Tabs["pipe"];
            });
            // Boxes shown while the project opened are discarded, so a test's TakeBoxes returns
            // only its own messages.
            _p.TakeBoxes();
        }

        /// <summary>
        /// A ribbon tool's state, so it is read only inside Run, on the program's thread.
        /// </summary>
        bool ReportEnabled => _p.Main.ultraToolbarsManager1.Tools["report"].SharedProps.Enabled;

        [Fact]
        public void TheSystemCheckButtonEnablesTheReports()
        {
            _p.Run(() =>
            {
                Assert.False(ReportEnabled);
                Assert.True(Panel.SystemCheckCmd.CanExecute(null));
                Panel.SystemCheckCmd.Execute(null);

                Assert.True(Panel.ActiveLayout.IsSystemChecked);
                Assert.NotEmpty(Panel.SystemCheckResults);
                Assert.True(ReportEnabled);
            });
        }

        [Fact]
        public void AnUnconnectedIndoorUnitStopsTheSystemCheck()
        {
            // Manual piping starts with the indoor units off the diagram.
            _p.Run(() => Panel.ManualCmd.Execute(null));
            _p.Run(() => Panel.SystemCheckCmd.Execute(null));

            // TakeBoxes also empties the kept texts, so this asserts that exactly one box
            // appeared, with this text.
            Assert.Equal(new[] { "Some indoor units are not connected.\r\n Connect every indoor unit before the system check.\r\n" }, _p.TakeBoxes());
            _p.Run(() =>
            {
                // A refused check leaves the flag unset (null), not false, and the reports stay
                // disabled.
                Assert.Null(Panel.ActiveLayout.IsSystemChecked);
                Assert.False(ReportEnabled);
            });
        }

        [Fact]
        public void TheCapacityButtonCorrectsTheCheckedSystem()
        {
            _p.Run(() =>
            {
                // Capacity correction is offered only after a system check has passed.
                Assert.False(Panel.CapacityCmd.CanExecute(null));
                Panel.SystemCheckCmd.Execute(null);
                Assert.True(Panel.CapacityCmd.CanExecute(null));
            });
            Task done;
            var dialog = _p.Modal<AbilityRev>(() => Panel.CapacityCmd.Execute(null), out done);
            _p.In(dialog, () =>
            {
                // The calculation runs before OK, so the dialog has corrected values to write
                // back.
                Steps.Get<Button>(dialog, "btnCalc").PerformClick();
                Steps.Get<Button>(dialog, "btnOK").PerformClick();
            });
            _p.End(done);

            // The pipes as drawn, short of 7.5 m: the rating less only the height's 0.05 %, written to
            // the unit.
            Assert.Equal(5.6 * 0.9995, double.Parse(XmlHandler.GetElementOfIndoor("300000").Attribute("sctc").Value), 6);
        }

        [Fact]
        public void DiagramValuesShowInTheChosenUnitsAndAreReadBackInMetresAndKilowatts()
        {
            _p.Run(() =>
            {
                var units = Steps.Get<Units>(_p.Main, "units1");
                // The first pipe leaving the outdoor unit, and its row for Length0, the length the
                // diagram shows.
                var pipe = Panel.ActiveLayout.Document.Elements.OfType<P_Pipe>().First(o_ => o_.From is P_OutDoor);
                var row = pipe.GetXProperties().OfType<XPipeLengthProperty>().First(o_ => o_.SourceProperty == "Length0");
                // Entered while metres are chosen, so 12.5 is stored as metres.
                row.ValueText = "12.5";
                var changed = new System.Collections.Generic.List<string>();
                // Subscribed after the value is set, so only the notifications caused by the unit
                // change are collected.
                row.PropertyChanged += (s_, e_) => changed.Add(e_.PropertyName);
                try
                {
                    // Feet and Btu/h chosen in Units: the main window's callbacks convert.
                    Steps.Get<RadioButton>(units, "radioPipeLen2").Checked = true;
                    Steps.Get<RadioButton>(units, "radioCap2").Checked = true;

                    Assert.Contains("UnitString", changed);
                    // 12.5 m divided by 0.3048 gives 41.0105 ft, shown with two decimals.
                    Assert.Equal("41.01 ft", row.ValueText + " " + row.UnitString);
                    row.ValueText = "50";
                    // Typed in feet and stored in metres: 50 × 0.3048 = 15.24.
                    Assert.Equal(15.24, pipe.Length0, 6);
                    // 10 kW is 34121.4 Btu/h, displayed as 34100; the reverse call turns 34121.4
                    // back into 10 kW to three decimals.
                    Assert.Equal("34100", ProgramFixture.Call(DVMService.Instance, "CapacityToDisplay", 10.0, null));
                    Assert.Equal(10.0, (double)ProgramFixture.Call(DVMService.Instance, "CapacityFromDisplay", 34121.4), 3);
                }
                finally
                {
                    // Metric units are restored even when an assertion fails, since later tests
                    // share the same main window.
                    Steps.Get<RadioButton>(units, "radioPipeLen1").Checked = true;
                    Steps.Get<RadioButton>(units, "radioCap1").Checked = true;
                }
            });
        }

        /// <summary>
        /// A binding path names a property of the view model, or, inside an item template, of the
        /// items of the list the template's owner shows.
        /// </summary>
        [Fact]
        public void EveryBindingOfThePanelNamesAPropertyOfItsViewModel()
        {
            XDocument xaml;
            // The panel's XAML is embedded in this test assembly; a missing resource gives a null
            // stream and the load throws.
            using (var stream = typeof(PipingPanelTests).Assembly.GetManifestResourceStream("PipingDiagramPanel.xaml"))
                xaml = XDocument.Load(stream);

            // For "{Binding Path=A.B, Mode=OneWay}" the group captures "A.B"; a plain "{Binding}"
            // captures nothing and is skipped.
            var missing = xaml.Descendants().SelectMany(e => e.Attributes().Select(a => new { e, a.Value }))
                .Select(o => new { o.e, Match = Regex.Match(o.Value, @"^\{Binding\s*(?:Path=)?([\w.]*)") })
                .Where(o => o.Match.Success && o.Match.Groups[1].Value != "")
                .Where(o => !Resolves(ContextOf(o.e), o.Match.Groups[1].Value))
                .Select(o => o.e.Name.LocalName + " " + o.Match.Groups[1].Value).ToList();

            // Each failure is listed as the element's name and the path, for example "TextBlock
            // Foo".
            Assert.Empty(missing);
        }

        /// <summary>The type a binding of the element reads from.</summary>
        static Type ContextOf(XElement element)
        {
            // The nearest DataTemplate at or above the element decides the context; outside any
            // template, bindings read from the panel's view model.
            var template = element.AncestorsAndSelf().FirstOrDefault(a => a.Name.LocalName == "DataTemplate");
            if (template == null)
                return typeof(PipingDiagramPanelVM);
            // ItemsControl.ItemTemplate > DataTemplate: the items of the owner's ItemsSource.
            var source = Regex.Match((string)template.Parent.Parent.Attribute("ItemsSource") ?? "", @"\{Binding ([\w.]+)").Groups[1].Value;
            Type list = PropertyType(ContextOf(template.Parent.Parent), source);
            // The element type of the list, for example Row for a List<Row>, taken from
            // IEnumerable<T> among its interfaces or the type itself. A null list gives null, so
            // every binding in that template fails to resolve.
            return list?.GetInterfaces().Concat(new[] { list })
                .First(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IEnumerable<>)).GetGenericArguments()[0];
        }

        /// <summary>The last name's type is not read: some (a brush) are WPF's, missing under Mono.</summary>
        static bool Resolves(Type type, string path)
        {
            int dot = path.LastIndexOf('.');
            // For "A.B.C" the type of A.B is found, then only the existence of C is checked; a
            // path without a dot is looked up on the context type itself.
            type = dot < 0 ? type : PropertyType(type, path.Substring(0, dot));
            return type?.GetProperty(path.Substring(dot + 1), BindingFlags.Public | BindingFlags.Instance) != null;
        }

        static Type PropertyType(Type type, string path)
        {
            foreach (string name in path.Split('.'))
                type = type?.GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.PropertyType;
            return type;
        }
    }
}
