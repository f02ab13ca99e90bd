using System;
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
    /// <summary>Outdoor selection: indoor units dropped on the outdoor list open NewOutdoor.</summary>
    [Collection("Program")]
    public class NewOutdoorTests
    {
        readonly ProgramFixture _p;
        IndoorMgr Mgr { get { return _p.Main.indoorMgr1; } }

        public NewOutdoorTests(ProgramFixture p)
        {
            _p = p;
        }

        static XElement Outdoor()
        {
            return XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor").Single();
        }

        /// <summary>A new project with 5.6 kW cassettes (6.3 kW heating) dropped on the empty outdoor list.</summary>
        NewOutdoor DropThreeCassettes(out Task done, int count = 3)
        {
            _p.NewProject();
            SelectedCellsCollection cells = null;
            _p.Run(() =>
            {
                Steps.ShowClass(Mgr, "01");
                Steps.AddIndoors(Mgr, "0101", "IC-056", count);
                cells = Steps.Select(Steps.Get<UltraGrid>(Mgr, "ugrdIndoors"), "inName", r => r.GetCellValue("indoorID") != DBNull.Value);
            });
            return _p.Modal<NewOutdoor>(() => Steps.DropOnEmpty(Mgr, cells, Steps.Get<UltraGrid>(Mgr, "ugrdOutdoor"), "ugrdOutdoor_DragDrop"), out done);
        }

        /// <summary>The three cassettes dropped on the outdoor list, given the first model offered (OU-080).</summary>
        void PlaceThreeCassettes()
        {
            Task done;
            NewOutdoor dialog = DropThreeCassettes(out done);
            _p.In(dialog, () =>
            {
                var models = Steps.Get<UltraGrid>(dialog, "ugrdOutdoors");
                models.ActiveRow = models.Rows[0];
                Steps.Click(dialog, "btnOK_Click");
            });
            _p.End(done);
        }

        [Fact]
        public void SortingTheOutdoorListKeepsTheUnitLayoutsOtherEntries()
        {
            PlaceThreeCassettes();
            _p.Run(() =>
            {
                MainWindow.Steps.AddIndoor(_p.Main, "Wall-mounted", "IW-036");   // not on an outdoor unit
                string unplaced = XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "indoor")
                    .Single(i => i.Attribute("dbid").Value != "1002").Attribute("id").Value;
                var outdoors = Steps.Get<UltraGrid>(Mgr, "ugrdOutdoor");
                var band = outdoors.DisplayLayout.Bands[0];
                int column = ((System.Collections.IList)MainWindow.Steps.Prop(band, "VisibleColumns")).IndexOf(band.Columns["name"]);
                try { Steps.Call(outdoors, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(column, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0))); }
                finally { band.SortedColumns.Clear(); }
                XElement layout = XmlHandler.GetElementOfUnitLayout();
                Assert.Equal(new[] { unplaced }, layout.Elements(XmlHandler.DvmNameSpace + "indoor").Select(i => i.Attribute("id").Value));
                Assert.Equal(3, layout.Elements(XmlHandler.DvmNameSpace + "outdoor").Single().Elements(XmlHandler.DvmNameSpace + "indoor").Count());
            });
        }

        [Fact]
        public void ThreeIndoorUnitsGetTheSmallestModelThatCoversThem()
        {
            Task done;
            NewOutdoor dialog = DropThreeCassettes(out done);
            _p.In(dialog, () =>
            {
                var models = Steps.Get<UltraGrid>(dialog, "ugrdOutdoors");
                // 16.8 kW cooling, 18.9 kW heating: the models taking 50 to 100 % of it, smallest first
                // (OU-180, 50.4 kW, would run at 33 %); no hydro units, so no hydro rates.
                Assert.Equal(new[] { "OU-080 75.00 75.00 0.00 0.00", "OU-100 60.00 60.00 0.00 0.00", "OU-120 50.15 50.40 0.00 0.00" },
                    models.Rows.Select(r => string.Join(" ", new[] { "modelNM", "cbRateCool", "cbRateHeat", "cbHydroRateCool", "cbHydroRateHeat" }.Select(k => r.GetCellValue(k)))));
                models.ActiveRow = models.Rows[0];
                Steps.Click(dialog, "btnOK_Click");
            });
            _p.End(done);
            _p.Run(() =>
            {
                XElement outdoor = Outdoor();
                Assert.Equal("2001", outdoor.Attribute("dbid").Value);
                Assert.Equal("75.00", outdoor.Attribute("cbRateCool").Value);
                Assert.Equal(3, XmlHandler.GetElementsOfConnectedIndoors(outdoor.Attribute("id").Value).Count());
                UltraGridRow row = Steps.Get<UltraGrid>(Mgr, "ugrdOutdoor").Rows.Single();
                Assert.Equal("OU-080", row.GetCellValue("modelNM"));
                Assert.Equal(3, row.ChildBands[0].Rows.Count);
            });
        }
    
        /// <summary>A click on an outdoor unit's +/- only opens or closes its indoor units; a click on an indoor
        /// unit's row header selects that row as the active one (the list's selection handler reads ActiveRow).</summary>
        [Fact]
        public void RowHeaderClicksOpenAnOutdoorUnitAndSelectAnIndoorRow()
        {
            PlaceThreeCassettes();
            _p.Run(() =>
            {
                UltraGrid grid = Steps.Get<UltraGrid>(Mgr, "ugrdOutdoor");
                UltraGridRow unit = grid.Rows.Single();
                MainWindow.Steps.ClickRowHeader(grid, unit);
                Assert.Empty(grid.Selected.Rows);
                UltraGridRow indoor = unit.ChildBands[0].Rows[1];
                MainWindow.Steps.ClickRowHeader(grid, indoor);
                Assert.Same(indoor, grid.ActiveRow);
                Assert.Equal(new[] { indoor }, grid.Selected.Rows);
            });
        }

        /// <summary>
        /// Twelve units (67.2 kW) are more than any model takes, even at the highest combination ratio (130 %;
        /// OU-180 would run at 133 %): no model is offered, and OK is refused as the dialog says.
        /// </summary>
        [Fact]
        public void UnitsOverEveryModelsLimitAreRefused()
        {
            Task done;
            NewOutdoor dialog = DropThreeCassettes(out done, 12);
            _p.TakeBoxes();
            _p.In(dialog, () =>
            {
                var ratio = Steps.Get<NumericUpDown>(dialog, "numCombRatio");
                ratio.Value = ratio.Maximum;
                Assert.Equal(130, ratio.Value);
                Assert.Empty(Steps.Get<UltraGrid>(dialog, "ugrdOutdoors").Rows);
                Steps.Click(dialog, "btnOK_Click");
                Assert.True(dialog.Visible);
            });
            _p.End(done);
            Assert.Equal(new[] { "Select an outdoor unit." }, _p.TakeBoxes());
            _p.Run(() => Assert.Empty(XmlHandler.GetElementOfSpaceLayout().Descendants(XmlHandler.DvmNameSpace + "outdoor")));
        }

        /// <summary>
        /// The outdoor unit's accessories go with its model: changed with the same model kept (here to look at
        /// its indoor units again), the unit keeps them.
        /// </summary>
        [Fact]
        public void ModifiedOutdoorUnitKeepsItsAccessoriesWithItsModel()
        {
            PlaceThreeCassettes();
            var outdoors = Steps.Get<UltraGrid>(Mgr, "ugrdOutdoor");
            _p.Run(() =>
            {
                outdoors.ActiveRow = outdoors.Rows[0];
                Steps.Select(outdoors, "name", r => true);
                Steps.Call(Mgr, "ugrdOutdoor_AfterSelectChange", outdoors, null);
                var accessories = Steps.Get<UltraGrid>(Mgr.accessory1, "ugrdAcc");
                UltraGridRow kit = accessories.Rows.Single(r => r.GetCellValue("name").ToString() == "Low ambient kit");
                Steps.Type(accessories, kit.Cells["use"], true);
                Assert.Equal("01", Outdoor().Element(XmlHandler.DvmNameSpace + "outdoorAccessory").Attribute("accBCD").Value);
            });
            Task done;
            NewOutdoor dialog = _p.Modal<NewOutdoor>(() => Steps.Call(Mgr, "OnModifyOutdoorUnit", outdoors, EventArgs.Empty), out done);
            _p.In(dialog, () =>
            {
                var models = Steps.Get<UltraGrid>(dialog, "ugrdOutdoors");
                models.ActiveRow = models.Rows.Single(r => r.GetCellValue("modelNM").ToString() == "OU-080");
                Steps.Click(dialog, "btnOK_Click");
            });
            _p.End(done);
            _p.Run(() => Assert.Equal(new[] { "01" },
                Outdoor().Elements(XmlHandler.DvmNameSpace + "outdoorAccessory").Select(a => a.Attribute("accBCD").Value)));
        }
    }
}
