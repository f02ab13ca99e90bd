/*
 * Drives the main sales window through a program fixture that all classes in the "Program"
 * collection share. Each test runs its steps inside _program.Run with helpers from Steps that
 * create projects, add rooms and indoor units, click tools and invoke handlers by name, then
 * checks the grids and the project XML held by XmlHandler. Message boxes raised during a run are
 * answered with _program.Answer and collected, and tests compare the collected texts once Run
 * returns. Because the window outlives each test, settings a test changes (temperature and
 * capacity units, the unit prefix, the language, a grid sort, edit mode) are put back in finally
 * blocks so that later tests start from the defaults.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinTabControl;
using Xunit;
using static DVMPro.Tests.MainWindow.Steps;

namespace DVMPro.Tests.MainWindow
{
    /// <summary>The main window's project, building, room, indoor unit, unit, prefix and language features.</summary>
    [Collection("Program")]
    public class MainWindowTests
    {
        /// <summary>
        /// One fixture instance serves every test class in the "Program" collection, and xUnit runs
        /// tests in a collection one after another, never side by side.
        /// </summary>
        readonly ProgramFixture _program;
        SalesMain Main => _program.Main;
        /// <summary>
        /// Every element lookup in the project XML must use this namespace or it finds nothing.
        /// </summary>
        static XNamespace Ns => XmlHandler.DvmNameSpace;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs before every test: the reply
        /// resets to No and leftover message box texts are taken and thrown away.
        /// </summary>
        public MainWindowTests(ProgramFixture program)
        {
            _program = program;
            _program.Answer = DialogResult.No;
            _program.TakeBoxes();
        }

        /// <summary>
        /// Being a property, it is read again on every use and so always reflects the project as it
        /// stands after the latest edit.
        /// </summary>
        static XElement Space => XmlHandler.GetElementOfSpaceLayout();

        /// <summary>
        /// Building 1 gets ID-071 directly; a new building then gets room Lobby holding IC-028.
        /// After saving, another project replaces it, so opening the file has to rebuild both
        /// buildings and their units from disk.
        /// </summary>
        [Fact]
        public void ANewProjectSavedAndOpenedAgainKeepsItsBuildingsRoomsAndUnits()
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "Office.dvms");
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "Slim duct", "ID-071");
                // Clicking the "new" tab adds a building; the assertion after reopening shows two
                // building tabs.
                ClickTab(Main.indoorMgr1.utabBuilding, Main.indoorMgr1.utabBuilding.Tabs["new"], MouseButtons.Left);
                AddRoom(Main, "Lobby");
                var indoors = Grid(Main, "ugrdIndoors");
                // Making the room row active is what puts the next unit into Lobby, and that unit
                // is named Lobby1, as asserted below.
                indoors.ActiveCell = indoors.Rows[0].Cells["roomNM"];
                AddIndoor(Main, "4-way cassette", "IC-028");
                AnswerFileDialog(file);
                Click(Main, "saveAs");
                // A different project is created first, so everything checked afterwards must come
                // from the saved file.
                Project(NewProj.Mode.CreateMode, "Other");
                AnswerFileDialog(file);
                Click(Main, "open");

                var tabs = Main.indoorMgr1.utabBuilding.Tabs;
                Assert.Equal(new[] { "Building 1", "Building2" }, tabs.Where(t => t.Key != "new").Select(t => t.Text));
                // After opening, the first building is the one shown, so the grid holds only
                // ID-071 until the second tab is selected.
                Assert.Equal("ID-071", indoors.Rows.Single().GetCellValue("inModelNM"));
                tabs[1].Selected = true;
                var unit = indoors.Rows.Single();
                Assert.Equal(new object[] { "Lobby1", "IC-028", "Lobby" }, new[] { unit.GetCellValue("inName"), unit.GetCellValue("inModelNM"), unit.GetCellValue("roomNM") });
                Assert.StartsWith(file, Main.Text);
            });
            Assert.Contains("<dvm:projectName>Office</dvm:projectName>", File.ReadAllText(file));
            File.Delete(file);   // off the recent list the window keeps when it closes
        }

        /// <summary>
        /// A name made only of spaces is refused with one message; the dialog result stays None and
        /// the project document is left as it was.
        /// </summary>
        [Fact]
        public void AnEmptyProjectNameIsRefused()
        {
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                // Keeps the document object itself, so the Same check below shows that no new
                // project replaced it.
                XDocument before = XmlHandler.XDocProj;
                NewProj np = Project(NewProj.Mode.CreateMode, "  ");
                Assert.Equal(DialogResult.None, np.DialogResult);
                Assert.Same(before, XmlHandler.XDocProj);
            });
            Assert.Equal(new[] { "Enter the project name." }, _program.TakeBoxes());
        }

        /// <summary>
        /// Temperatures are shown in the chosen unit but always stored in Celsius: 104 typed in
        /// Fahrenheit is stored as (104 - 32) x 5 / 9 = 40.
        /// </summary>
        [Fact]
        public void ProjectInformationKeepsTemperaturesInCelsiusWhateverUnitIsShown()
        {
            _program.Run(() =>
            {
                var units = Get<Units>(Main, "units1");
                Project(NewProj.Mode.CreateMode, "Office");
                Get<RadioButton>(units, "radioTemp2").Checked = true;
                // The finally switches back to Celsius even if an assertion fails, since the
                // shared window would otherwise carry the setting into later tests.
                try
                {
                    Project(NewProj.Mode.ViewMode, "Office 2", np =>
                    {
                        Assert.Equal("95.0", Get<TextBox>(np, "txtCoolOutDBT").Text);   // 35 °C
                        Get<TextBox>(np, "txtCoolOutDBT").Text = "104";
                    });
                }
                finally { Get<RadioButton>(units, "radioTemp1").Checked = true; }
                XElement info = XmlHandler.XDocProj.Root.Element(Ns + "information");
                Assert.Equal("Office 2", info.Element(Ns + "projectName").Value);
                XElement outdoor = info.Element(Ns + "designCondition").Element(Ns + "cooling").Element(Ns + "outdoor");
                Assert.Equal(40.0, (double)outdoor.Element(Ns + "DBT"), 6);
                Assert.Equal(40.0, (double)outdoor.Element(Ns + "RHP"), 6);
            });
        }

        /// <summary>
        /// Switching capacities to Btu/h converts the values shown in the grid; switching back
        /// shows kW again.
        /// </summary>
        [Fact]
        public void UnitsSwitchedToBtuhShowConvertedCapacities()
        {
            _program.Run(() =>
            {
                var units = Get<Units>(Main, "units1");
                var tools = Main.ultraToolbarsManager1;
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "4-way cassette", "IC-028");
                var unit = Grid(Main, "ugrdIndoors").Rows.Single();
                try
                {
                    Get<RadioButton>(units, "radioCap2").Checked = true;
                    // The radio button alone is not enough; the unit tool's dropdown handler is
                    // run to apply the choice, and only afterwards is the row read again.
                    Call(tools, "OnDropdown", tools.Tools["unit"], false);
                    unit = Grid(Main, "ugrdIndoors").Rows.Single();
                    // 2.8, 2.1 and 3.2 kW x 3412.14 Btu/h per kW, to the nearest 100
                    Assert.Equal(new object[] { 9600.0, 7200.0, 10900.0 },
                        new[] { unit.GetCellValue("coolingTC"), unit.GetCellValue("coolingSHC"), unit.GetCellValue("heatingTC") });
                }
                finally
                {
                    Get<RadioButton>(units, "radioCap1").Checked = true;
                    Call(tools, "OnDropdown", tools.Tools["unit"], false);
                }
                // After the restore the grid shows the value in kW again.
                Assert.Equal(2.8, Grid(Main, "ugrdIndoors").Rows.Single().GetCellValue("coolingTC"));
            });
        }

        /// <summary>
        /// With a prefix set and its check box on, units are named prefix plus the next free
        /// number: IDU-1, then IDU-2.
        /// </summary>
        [Fact]
        public void NewIndoorUnitsTakeThePrefixWithTheNextFreeNumber()
        {
            _program.Run(() =>
            {
                var prefix = Get<UnitPrefix>(Main, "unitPrefix");
                var use = Get<CheckBox>(Main.indoorMgr1, "chkUseIDUPrefix");
                Project(NewProj.Mode.CreateMode, "Office");
                Get<TextBox>(prefix, "txtIndoor").Text = "IDU-";
                // The prefix is only taken up once the OK handler runs; typing into the box alone
                // does not apply it.
                Call(prefix, "btnOK_Click", prefix, EventArgs.Empty);
                use.Checked = true;
                try
                {
                    AddIndoor(Main, "4-way cassette", "IC-028");
                    AddIndoor(Main, "4-way cassette", "IC-056");
                }
                finally
                {
                    use.Checked = false;
                    Get<TextBox>(prefix, "txtIndoor").Text = UnitPrefix.DefaultIndoorPrefix;
                    Call(prefix, "btnOK_Click", prefix, EventArgs.Empty);
                }
                // Read from the name attribute in the XML, not from the grid, so it shows what the
                // project stores.
                Assert.Equal(new[] { "IDU-1", "IDU-2" }, Space.Descendants(Ns + "indoor").Select(i => i.Attribute("name").Value));
            });
        }

        /// <summary>
        /// Picking another item in the language box relabels the tab and the toolbar captions at
        /// once; the finally picks the "02" item again, and the last assertion checks the English
        /// label is back.
        /// </summary>
        [Fact]
        public void TheLanguageBoxRelabelsTheWindow()
        {
            _program.Run(() =>
            {
                var language = (Infragistics.Win.UltraWinToolbars.ComboBoxTool)Main.ultraToolbarsManager1.Tools["language"];
                var tab = Get<UltraTabControl>(Main, "ultraTabControl1").Tabs["indoor"];
                language.SelectedItem = language.ValueList.FindByDataValue("03");
                try
                {
                    Assert.Equal("Innengeräte", tab.Text);
                    Assert.Equal("Neu", Main.ultraToolbarsManager1.Tools["new"].SharedProps.Caption);
                }
                finally { language.SelectedItem = language.ValueList.FindByDataValue("02"); }
                Assert.Equal("Indoor", tab.Text);
            });
        }

        /// <summary>
        /// With a unit row and a model row selected, the modify handler swaps the unit's model: the
        /// XML dbid changes and the grid shows the new model's capacity.
        /// </summary>
        [Fact]
        public void AChangedModelIsWrittenIntoTheProject()
        {
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "4-way cassette", "IC-028");
                Grid(Main, "ugrdIndoors").Rows.Single().Cells["inName"].Selected = true;
                Grid(Main, "ugModel").Rows.Single(r => (string)r.GetCellValue("modelNM") == "IC-056").Cells["modelNM"].Selected = true;
                Call(Main.indoorMgr1, "btnModifyIndoor_Click", Main.indoorMgr1, EventArgs.Empty);
                Assert.Equal("1002", Space.Descendants(Ns + "indoor").Single().Attribute("dbid").Value);
                var unit = Grid(Main, "ugrdIndoors").Rows.Single();
                Assert.Equal(new object[] { "IC-056", 5.6 }, new[] { unit.GetCellValue("inModelNM"), unit.GetCellValue("coolingTC") });
            });
        }

        /// <summary>
        /// The Delete key removes the selected unit once the confirmation is answered Yes; the
        /// other unit stays in both the space layout and the unit layout with the same id.
        /// </summary>
        [Fact]
        public void ADeletedIndoorUnitLeavesTheProject()
        {
            _program.Answer = DialogResult.Yes;
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "4-way cassette", "IC-028");
                AddIndoor(Main, "Wall-mounted", "IW-036");
                var grid = Grid(Main, "ugrdIndoors");
                grid.Rows.Single(r => (string)r.GetCellValue("inModelNM") == "IC-028").Cells["inName"].Selected = true;
                Call(Main.indoorMgr1, "ugrdIndoors_KeyDown", grid, new KeyEventArgs(Keys.Delete));
                Assert.Equal("IW-036", grid.Rows.Single().GetCellValue("inModelNM"));
                string left = Space.Descendants(Ns + "indoor").Single().Attribute("id").Value;
                Assert.Equal(new[] { left }, XmlHandler.GetElementOfUnitLayout().Descendants(Ns + "indoor").Select(i => i.Attribute("id").Value));
            });
            Assert.Equal(new[] { "Delete the selected items?" }, _program.TakeBoxes());
        }

        /// <summary>
        /// A second building with one unit is renamed and then deleted; deleting it also removes
        /// its unit from the unit layout.
        /// </summary>
        [Fact]
        public void BuildingsAreAddedRenamedAndDeletedWithTheirUnits()
        {
            _program.Answer = DialogResult.Yes;
            _program.Run(() =>
            {
                var mgr = Main.indoorMgr1;
                var tabs = mgr.utabBuilding;
                Project(NewProj.Mode.CreateMode, "Office");
                ClickTab(tabs, tabs.Tabs["new"], MouseButtons.Left);
                AddIndoor(Main, "4-way cassette", "IC-028");
                UltraTab added = tabs.SelectedTab;
                // The right click opens the building menu, which is closed straight away; the menu
                // items' handlers are then called directly.
                ClickTab(tabs, added, MouseButtons.Right);
                Get<ContextMenuStrip>(mgr, "cmsBuilding").Close();
                Call(mgr, "renameToolStripMenuItem_Click", mgr, EventArgs.Empty);
                Get<TextBox>(mgr, "txtTabRename").Text = "Annex";
                // The rename takes effect when the text box loses focus.
                Call(mgr, "txtTabRename_Leave", mgr, EventArgs.Empty);
                Assert.Equal("Annex", XmlHandler.GetElementOfBuilding(added.Key).Attribute("name").Value);

                Call(mgr, "deleteToolStripMenuItem_Click", mgr, EventArgs.Empty);
                Assert.Equal(new[] { "Building 1" }, Space.Elements(Ns + "building").Select(b => b.Attribute("name").Value));
                Assert.Empty(XmlHandler.GetElementOfUnitLayout().Elements());
                // The "new" tab stays last, with empty text.
                Assert.Equal(new[] { "Building 1", "" }, tabs.Tabs.Select(t => t.Text));
            });
            Assert.Equal(new[] { "Delete this building and its units?" }, _program.TakeBoxes());
        }

        /// <summary>
        /// Deleting the only building is refused with a message, leaving one building and, with the
        /// "new" tab, two tabs.
        /// </summary>
        [Fact]
        public void TheLastBuildingIsNotDeleted()
        {
            _program.Answer = DialogResult.Yes;
            _program.Run(() =>
            {
                var tabs = Main.indoorMgr1.utabBuilding;
                Project(NewProj.Mode.CreateMode, "Office");
                ClickTab(tabs, tabs.Tabs[0], MouseButtons.Right);
                Get<ContextMenuStrip>(Main.indoorMgr1, "cmsBuilding").Close();
                Call(Main.indoorMgr1, "deleteToolStripMenuItem_Click", Main.indoorMgr1, EventArgs.Empty);
                Assert.Single(Space.Elements(Ns + "building"));
                Assert.Equal(2, tabs.Tabs.Count);
            });
            Assert.Equal(new[] { "The last building cannot be deleted." }, _program.TakeBoxes());
        }

        /// <summary>
        /// A room with no units is still listed after switching to a new building and back again.
        /// </summary>
        [Fact]
        public void ARoomWithoutUnitsIsStillListedWhenItsBuildingIsShownAgain()
        {
            _program.Run(() =>
            {
                var tabs = Main.indoorMgr1.utabBuilding;
                var indoors = Grid(Main, "ugrdIndoors");
                Project(NewProj.Mode.CreateMode, "Office");
                AddRoom(Main, "Lobby");
                indoors.ActiveCell = indoors.Rows[0].Cells["roomNM"];
                ClickTab(tabs, tabs.Tabs["new"], MouseButtons.Left);
                tabs.Tabs[0].Selected = true;
                Assert.Equal(new object[] { "Lobby" }, indoors.Rows.Select(r => r.GetCellValue("roomNM")));
            });
        }

        /// <summary>
        /// Typing floor code 3 in the space list, while edit mode is on, adds 2F and 3F as well as
        /// 3F itself.
        /// </summary>
        [Fact]
        public void AnUpperFloorTypedInTheSpaceListAddsTheFloorsUpToIt()
        {
            _program.Run(() =>
            {
                var mgr = Main.indoorMgr1;
                var space = Grid(Main, "ugrdSpace");
                Project(NewProj.Mode.CreateMode, "Office");
                // The same handler turns edit mode on and off, so every call is paired with one in
                // a finally.
                Call(mgr, "btnEditSpace_Click", mgr, EventArgs.Empty);
                try
                {
                    Type(space, "code", "3");
                    Call(space, "OnLeave", EventArgs.Empty);
                }
                finally { Call(mgr, "btnEditSpace_Click", mgr, EventArgs.Empty); }
                Assert.Equal(new[] { "Roof", "3F", "2F", "1F" }, space.Rows.Select(r => r.GetCellValue("name")));
                var floors = XmlHandler.GetElementOfBuilding(mgr.utabBuilding.SelectedTab.Key).Elements(Ns + "floor");
                Assert.Equal(new[] { "1F=1", "2F=2", "3F=3", "Roof=10000" }, floors.Select(f => f.Attribute("name").Value + "=" + f.Attribute("code").Value).OrderBy(f => f));

                // with a basement and the list sorted by name (Roof, B1, 3F, 2F, 1F), 5 adds only 4F and 5F
                var band = space.DisplayLayout.Bands[0];
                Call(mgr, "btnEditSpace_Click", mgr, EventArgs.Empty);
                try
                {
                    Type(space, "code", "-1");
                    Call(space, "OnLeave", EventArgs.Empty);
                    // Sorting the list by name changes which row comes first; the result shows the
                    // added floors still depend only on the codes present, with none added twice.
                    band.SortedColumns.Add("name", true);
                    Type(space, "code", "5");
                    Call(space, "OnLeave", EventArgs.Empty);
                }
                finally { band.SortedColumns.Clear(); Call(mgr, "btnEditSpace_Click", mgr, EventArgs.Empty); }
                // Compared as sorted strings, so the order the XML keeps the floors in does not
                // matter.
                Assert.Equal(new[] { "1F=1", "2F=2", "3F=3", "4F=4", "5F=5", "B1=-1", "Roof=10000" }, floors.Select(f => f.Attribute("name").Value + "=" + f.Attribute("code").Value).OrderBy(f => f));
            });
        }

        /// <summary>
        /// A room dragged onto 1F is then copied and pasted onto Roof: the copy keeps its name and
        /// its unit's dbid, but the room and the unit get new ids, and the unit layout and indoor
        /// grid each gain a second unit.
        /// </summary>
        [Fact]
        public void ARoomCopiedInTheSpaceListIsPastedOntoAFloorWithNewIds()
        {
            _program.Run(() =>
            {
                var mgr = Main.indoorMgr1;
                var space = Grid(Main, "ugrdSpace");
                var indoors = Grid(Main, "ugrdIndoors");
                Project(NewProj.Mode.CreateMode, "Office");
                AddRoom(Main, "Lobby");
                indoors.ActiveCell = indoors.Rows[0].Cells["roomNM"];
                AddIndoor(Main, "4-way cassette", "IC-028");
                // the room dragged from the indoor list onto 1F
                indoors.Rows.Single().Cells["roomNM"].Selected = true;
                // The drag drops the selected room cell onto the 1F row, which moves the room
                // under that floor.
                Drag(mgr, "ugrdSpace", space, space.Rows.Single(r => (string)r.GetCellValue("name") == "1F"), indoors.Selected.Cells);
                XElement room = XmlHandler.GetElementOfSpaceLayout().Descendants(Ns + "room").Single();
                Assert.Equal("1F", room.Parent.Attribute("name").Value);

                space.Rows.Single(r => (string)r.GetCellValue("name") == "1F").ChildBands["room"].Rows.Single().Cells["name"].Selected = true;
                Call(mgr, "cms_copy_click", mgr, EventArgs.Empty);
                // Clears the selection so Roof is the only target of the paste.
                space.Selected.Cells.Clear();
                space.Rows.Single(r => (string)r.GetCellValue("name") == "Roof").Cells["name"].Selected = true;
                Call(mgr, "cms_paste_Click", mgr, EventArgs.Empty);

                XElement copy = Space.Descendants(Ns + "floor").Single(f => f.Attribute("name").Value == "Roof").Elements(Ns + "room").Single();
                XElement unit = copy.Elements(Ns + "indoor").Single(), original = room.Elements(Ns + "indoor").Single();
                Assert.Equal("Lobby", copy.Attribute("name").Value);
                Assert.NotEqual(room.Attribute("id").Value, copy.Attribute("id").Value);
                Assert.Equal("1001", unit.Attribute("dbid").Value);
                // The unit layout now lists the original unit and the pasted one, in that order.
                Assert.Equal(new[] { original.Attribute("id").Value, unit.Attribute("id").Value },
                    XmlHandler.GetElementOfUnitLayout().Elements(Ns + "indoor").Select(i => i.Attribute("id").Value));
                Assert.Equal(2, indoors.Rows.Count(r => r.GetCellValue("inModelNM") as string == "IC-028"));
            });
        }

        /// <summary>
        /// Two Save As calls list the second file before the first; a recent entry whose file has
        /// been deleted disappears when clicked, and the project that is open stays unchanged.
        /// </summary>
        [Fact]
        public void RecentFilesListTheNewestFirstAndDropOneThatIsGone()
        {
            string dir = TestUtil.NewTempDir(), first = Path.Combine(dir, "First.dvms"), second = Path.Combine(dir, "Second.dvms");
            _program.Run(() =>
            {
                var tools = Main.ultraToolbarsManager1;
                Project(NewProj.Mode.CreateMode, "Office");
                AnswerFileDialog(first);
                Click(Main, "saveAs");
                AnswerFileDialog(second);
                Click(Main, "saveAs");
                // The first tool in that area is skipped, so the next two are the recent files.
                Assert.Equal(new[] { second, first }, tools.Ribbon.ApplicationMenu.ToolAreaRight.Tools.Skip(1).Take(2).Select(t => t.Key));
                File.Delete(first);
                Call(tools.Tools[first], "OnClick");
                Assert.False(tools.Tools.Exists(first));
                Assert.Equal(second, XmlHandler.DvmxPath);
            });
            // Removes the remaining file, for the same reason as the delete in the first test.
            File.Delete(second);
        }

        /// <summary>
        /// With the file dialog given no file the save does nothing, so the project stays changed
        /// and the later save prompt is the only message.
        /// </summary>
        [Fact]
        public void ACancelledSaveLeavesTheProjectChanged()
        {
            _program.Answer = DialogResult.Cancel;
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "4-way cassette", "IC-028");
                AnswerFileDialog(null);
                Click(Main, "save");
                Assert.False((bool)Call(Main, "SaveConfirm"));   // closing asks, and Cancel keeps the window
            });
            Assert.Equal(new[] { "The project has changed. Save it?" }, _program.TakeBoxes());
        }

        /// <summary>
        /// Creating a new project after an edit leaves nothing to save, so closing asks no
        /// question.
        /// </summary>
        [Fact]
        public void ANewProjectHasNothingUnsaved()
        {
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                AddIndoor(Main, "4-way cassette", "IC-028");
                Project(NewProj.Mode.CreateMode, "Other");
                Assert.True((bool)Call(Main, "SaveConfirm"));
            });
            Assert.Empty(_program.TakeBoxes());
        }

        /// <summary>
        /// A file whose root is a bare project element with a nationid attribute is refused with a
        /// message, and the open project stays the same object.
        /// </summary>
        [Fact]
        public void AFileOfTheDrawingProgramIsNotOpened()
        {
            string file = Path.Combine(TestUtil.NewTempDir(), "Plan.dvmx");
            File.WriteAllText(file, "<project nationid=\"5\"/>");
            _program.Run(() =>
            {
                Project(NewProj.Mode.CreateMode, "Office");
                XDocument before = XmlHandler.XDocProj;
                AnswerFileDialog(file);
                Click(Main, "open");
                Assert.Same(before, XmlHandler.XDocProj);
            });
            Assert.Equal(new[] { "This file belongs to the drawing program and cannot be opened here." }, _program.TakeBoxes());
        }

        /// <summary>
        /// A cooling load typed for the room decides how many units the chosen model adds, and the
        /// load is stored on the room's ctc attribute.
        /// </summary>
        [Fact]
        public void ARoomLoadSetsHowManyUnitsOfAModelAreAdded()
        {
            _program.Run(() =>
            {
                var indoors = Grid(Main, "ugrdIndoors");
                Project(NewProj.Mode.CreateMode, "Office");
                AddRoom(Main, "Lobby");
                // Typed into the first row of the indoor grid, which is the Lobby room row.
                Type(indoors, "rCoolingTC", "10", 0);   // kW
                indoors.ActiveCell = indoors.Rows[0].Cells["roomNM"];
                AddIndoor(Main, "4-way cassette", "IC-056");
                // 10 kW over 5.6 kW a unit: 2 units; 4 of the 2.8 kW model
                Assert.Equal(4, Convert.ToInt32(Grid(Main, "ugModel").Rows.Single(r => (string)r.GetCellValue("modelNM") == "IC-028").GetCellValue("count")));
                XElement room = Space.Descendants(Ns + "room").Single();
                Assert.Equal("10", room.Attribute("ctc").Value);
                // The two units are named after the room and numbered from 1.
                Assert.Equal(new[] { "Lobby1", "Lobby2" }, room.Elements(Ns + "indoor").Select(i => i.Attribute("name").Value));
            });
        }
    }
}
