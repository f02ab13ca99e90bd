/*
 * Drives the chiller panel of the main window end to end through the shared fixture. A workbook of
 * two units is written to a temp file and imported through the FCU list dialog. Four FC-12 units
 * are then placed in a new project and dropped on the empty chiller grid, which opens the chiller
 * selection dialog. Each modal dialog is opened with _p.Modal, worked inside _p.In, and awaited
 * with _p.End, so a test must close its dialog before it reads the main window again. The results
 * are checked in the dialog, the chiller grid and the space layout XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace DVMPro.Tests.Selection
{
    /// <summary>The chiller panel: the user's FCU list (imported from a workbook), FCUs joined to a chiller.</summary>
    [Collection("Program")]
    public class ChillerTests : IDisposable
    {
        /// <summary>
        /// Shared by every test in the "Program" collection, so the main window and its panel state
        /// carry over from one test to the next; this is why Dispose puts the panel back.
        /// </summary>
        readonly ProgramFixture _p;
        /// <summary>
        /// Read through the fixture on each use, never cached in this class.
        /// </summary>
        IndoorMgr Mgr { get { return _p.Main.indoorMgr1; } }

        public ChillerTests(ProgramFixture p)
        {
            _p = p;
        }

        /// <summary>The unit panel back on VRF units, as other tests find it.</summary>
        public void Dispose()
        {
            // The tests switch to class "06" to reach the FCU grids, so the panel is returned to
            // "01" before the next test runs.
            _p.Run(() => Steps.ShowClass(Mgr, "01"));
        }

        /// <summary>
        /// An FCU workbook in the Excel stand-in's plain form: the units on sheet "Unit" (capacity in Btu/h,
        /// L/min, litre, m2, mmAq, m, kg), the FCUs from row 4 of the second sheet.
        /// </summary>
        const string Workbook = "[sheet] Unit\nA1 = 52\nB1 = 100\nC1 = 110\nD1 = 10\nE1 = 70\nF1 = 20\nG1 = 40\n"
            + "[sheet] FCU\nA1 = \"FCU list\"\nA3 = \"Name\"\n"
            + "A4 = \"FC-12\"\nB4 = 12000\nC4 = 9000\nD4 = 14000\nE4 = \"FCU\"\nH4 = 30\n"
            + "A5 = \"AH-40\"\nB5 = 40000\nD5 = 44000\nE5 = \"ahu\"\nH5 = 100\n";

        /// <summary>FCU / AHU List on the ribbon, Import of the workbook; the list is returned before OK.</summary>
        string[] ImportCatalogue()
        {
            // A fresh temp directory is used for each import; the file gets an .xlsx name, but its
            // content is the plain sheet text of Workbook.
            string book = Path.Combine(TestUtil.NewTempDir(), "fcu.xlsx");
            File.WriteAllText(book, Workbook);
            Task done;
            // Modal returns the open FCUManagement dialog and a task that completes when it
            // closes; _p.End(done) waits on that task before the rows are returned.
            var list = _p.Modal<FCUManagement>(() => Steps.Call(_p.Main.ultraToolbarsManager1.Tools["FCUList"], "OnClick"), out done);
            // Rows left in the list from earlier imports are deleted without a prompt, so the
            // returned rows hold only this workbook's two units.
            _p.Run(() => Steps.Get<UltraGrid>(list, "ugFCU").Rows.ToList().ForEach(r => r.Delete(false)));
            // The file dialog opened by Import is answered with the workbook path.
            _p.AnswerFileDialog(() => Steps.Click(list, "btnImport_Click"), book);
            string[] rows = null;
            _p.In(list, () =>
            {
                // Capacities are formatted to four decimals so the Btu/h to kW conversion can be
                // compared exactly; the rows are read before OK closes the dialog.
                rows = Steps.Get<UltraGrid>(list, "ugFCU").Rows.Select(r => string.Format("{0} {1:0.0000} {2:0.0000} {3} {4}",
                    r.GetCellValue("name"), r.GetCellValue("coolingCpct"), r.GetCellValue("heatingCpct"), r.GetCellValue("type"), r.GetCellValue("waterFlowRate"))).ToArray();
                Steps.Click(list, "btnOK_Click");
            });
            _p.End(done);
            return rows;
        }

        [Fact]
        public void FCUListImportedFromAWorkbookInItsUnits()
        {
            // 12000 Btu/h = 3.5169 kW, 14000 = 4.1030, 40000 = 11.7228, 44000 = 12.8951; "ahu" is an AHU (02).
            Assert.Equal(new[] { "FC-12 3.5169 4.1030 01 30", "AH-40 11.7228 12.8951 02 100" }, ImportCatalogue());
            // After OK, the FCU model grid under class "06" lists both models, rounded to two
            // places: 3.5169 shows as 3.52 and 11.7228 as 11.72.
            _p.Run(() =>
            {
                Steps.ShowClass(Mgr, "06");
                Assert.Equal(new[] { "FC-12 3.52", "AH-40 11.72" }, Steps.Get<UltraGrid>(Mgr, "ugFCUModel").Rows
                    .Select(r => string.Format("{0} {1:0.00}", r.GetCellValue("modelNM"), r.GetCellValue("coolingCpct"))));
            });
        }

        /// <summary>Four FC-12 added and dropped on the empty chiller list: the chiller selection for their loads.</summary>
        NewOutdoorChiller DropFourFCUs(out Task done)
        {
            // NewProject comes after the import, so the chiller grid is empty for DropOnEmpty
            // while FC-12 is still in the catalogue.
            ImportCatalogue();
            _p.NewProject();
            SelectedCellsCollection cells = null;
            _p.Run(() =>
            {
                Steps.ShowClass(Mgr, "06");
                var catalogue = Steps.Get<UltraGrid>(Mgr, "ugFCUModel");
                catalogue.ActiveRow = catalogue.Rows.First(r => r.GetCellValue("modelNM").ToString() == "FC-12");
                // A count of 4 makes btnAddFCU place four FC-12 units, giving the 14.07 kW cooling
                // load (4 x 3.5169) that the tests check.
                catalogue.ActiveRow.Cells["count"].Value = 4;
                Steps.Click(Mgr, "btnAddFCU_Click");
                // Only rows whose fcuId is not DBNull are selected, that is the placed units;
                // their name cells are what gets dragged.
                cells = Steps.Select(Steps.Get<UltraGrid>(Mgr, "ugFCUList"), "name", r => r.GetCellValue("fcuId") != DBNull.Value);
            });
            // Dropping the selection on the empty chiller grid opens NewOutdoorChiller; the caller
            // must End the returned task.
            return _p.Modal<NewOutdoorChiller>(() => Steps.DropOnEmpty(Mgr, cells, Steps.Get<UltraGrid>(Mgr, "ugChiller"), "ugChiller_DragDrop"), out done);
        }

        /// <summary>
        /// Only the leaving cooling water temperature varies between calls; an empty string leaves
        /// it unset for the refused case.
        /// </summary>
        static void Conditions(NewOutdoorChiller dialog, string lwtCooling)
        {
            Steps.Get<TextBox>(dialog, "txtLWTCooling").Text = lwtCooling;
            Steps.Get<TextBox>(dialog, "txtLWTHeating").Text = "45";
            Steps.Get<TextBox>(dialog, "txtEWTCooling").Text = "12";
            Steps.Get<TextBox>(dialog, "txtEWTHeating").Text = "40";
        }

        [Fact]
        public void ChillerSelectedForTheLoadOfItsFCUs()
        {
            Task done;
            NewOutdoorChiller dialog = DropFourFCUs(out done);
            _p.In(dialog, () =>
            {
                // 4 x 3.5169 kW cooling, 4 x 4.1030 kW heating.
                Assert.Equal("14.07", Steps.Get<TextBox>(dialog, "txtSysLoadCooling").Text);
                Assert.Equal("16.41", Steps.Get<TextBox>(dialog, "txtSysLoadHeating").Text);
                // Leaving water at 7 and entering water at 12 for cooling.
                Conditions(dialog, "7");
                var pump = Steps.Get<ComboBox>(dialog, "cmbPump");
                pump.SelectedIndex = pump.FindStringExact("With pump");
                Steps.Click(dialog, "btnSelectChiller_Click");
                var chillers = Steps.Get<UltraGrid>(dialog, "ugChillers");
                // For the 14.07 kW load, two models are listed at one unit each; the first row,
                // CH-065 with 65 cooling capacity, is the one chosen.
                Assert.Equal(new[] { "CH-065 x1 65", "CH-130 x1 130" },
                    chillers.Rows.Select(r => r.GetCellValue("modelNM") + " x" + r.GetCellValue("qty") + " " + r.GetCellValue("coolingCpct")));
                chillers.ActiveRow = chillers.Rows[0];
                Steps.Click(dialog, "btnOK_Click");
            });
            _p.End(done);
            _p.Run(() =>
            {
                // OK writes exactly one chiller element into the space layout. It carries the
                // dialog's load, the "With pump" choice as pumpIncluded, and the four FCUs linked
                // by its id.
                XElement chiller = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "chiller").Single();
                Assert.Equal("3001", chiller.Attribute("dbid").Value);
                Assert.Equal("14.07", chiller.Attribute("cLoadTotal").Value);
                Assert.Equal("true", chiller.Attribute("pumpIncluded").Value);
                Assert.Equal(4, XmlHandler.GetElementsOfConnectedFCUs(chiller.Attribute("id").Value).Count());
                Assert.Equal("CH-065", Steps.Get<UltraGrid>(Mgr, "ugChiller").Rows.Single().GetCellValue("modelNM"));
            });
        }

        /// <summary>A double click on a placed chiller's model opens the chiller selection for it (its name is edited in place).</summary>
        [Fact]
        public void ADoubleClickedChillerOpensItsSelection()
        {
            Task done;
            NewOutdoorChiller dialog = DropFourFCUs(out done);
            _p.In(dialog, () =>
            {
                Conditions(dialog, "7");
                Steps.Click(dialog, "btnSelectChiller_Click");
                UltraGrid models = Steps.Get<UltraGrid>(dialog, "ugChillers");
                models.ActiveRow = models.Rows[0];
                Steps.Click(dialog, "btnOK_Click");
            });
            _p.End(done);
            UltraGrid chillers = Steps.Get<UltraGrid>(Mgr, "ugChiller");
            // The double click goes on the modelNM cell, because the name cell is edited in place;
            // the reopened dialog shows the same 14.07 load.
            dialog = _p.Modal<NewOutdoorChiller>(() => MainWindow.Steps.DoubleClick(chillers, chillers.Rows.Single().Cells["modelNM"]), out done);
            _p.In(dialog, () => Assert.Equal("14.07", Steps.Get<TextBox>(dialog, "txtSysLoadCooling").Text));
            _p.End(done);
        }

        /// <summary>
        /// Without a leaving water temperature, or with a system load that is no number, the selection is refused as
        /// the dialog says; nothing is listed.
        /// </summary>
        [Fact]
        public void SelectionWithoutLeavingWaterTemperatureOrWithAnUnreadableLoadIsRefused()
        {
            Task done;
            NewOutdoorChiller dialog = DropFourFCUs(out done);
            // This first call empties the boxes collected so far, so the last call returns only
            // the two messages raised in this test.
            _p.TakeBoxes();
            _p.In(dialog, () =>
            {
                Conditions(dialog, "");
                Steps.Click(dialog, "btnSelectChiller_Click");
                Assert.Empty(Steps.Get<UltraGrid>(dialog, "ugChillers").Rows);
                Conditions(dialog, "7");
                // "-" cannot be read as a number, so this selection is refused even with valid
                // conditions.
                Steps.Get<TextBox>(dialog, "txtSysLoadCooling").Text = "-";
                Steps.Click(dialog, "btnSelectChiller_Click");
                Assert.Empty(Steps.Get<UltraGrid>(dialog, "ugChillers").Rows);
                // Close rather than OK, so no chiller is placed.
                Steps.Click(dialog, "btnClose_Click");
            });
            _p.End(done);
            // Both refusals show the same message.
            Assert.Equal(new[] { "Enter the design conditions.", "Enter the design conditions." }, _p.TakeBoxes());
        }
    }
}
