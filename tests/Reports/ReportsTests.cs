using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;
using DVMPro.Data;
using DVMPro.Forms;
using DVMPro.Tests.Program;
using DVMPro.UserControls;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace DVMPro.Tests.Reports
{
    /// <summary>
    /// The main window's price tables, equipment lists (Excel, CSV), Word report and chiller report, each
    /// started from its toolbar tool as the user does, the file and folder dialogs answered with a path.
    /// </summary>
    [Collection("Program")]
    public class ReportsTests : IDisposable
    {
        const string Ind = @"sctc="""" scshc="""" shtc="""" cwb="""" hdb="""" sMaxCtc="""" sMaxCshc="""" sMaxHtc=""""";
        const string Odu = @"cbRateCool=""100"" cbRateHeat=""100"" cbHyRateCool="""" cbHyRateHeat="""" cbHyConcurrent=""0"" cbUseCpct46=""0""
            sctc="""" shtc="""" sysType="""" cbOprCpct5=""0"" alt="""" sMaxCtc="""" sMaxHtc="""" sOdrCdbt="""" sOdrHdbt=""""";
        const string Panel = @"<dvm:indoorAccessory id=""-1"" accClassBCD=""00"" accBCD=""1"" accCnt=""1"" />";

        /// <summary>
        /// A project as the main window saves it: on the roof ODU-1, the combination OU-180 (= OU-080 + OU-100),
        /// ODU-2, an OU-080, and a chiller CH-065 x 2 with its pump; in the office of 1F two IC-028 (each with the panel
        /// XmlHandler.AddElementOfIndoor gives it) on ODU-1 and an ID-071 on ODU-2.
        /// </summary>
        static readonly string Project = @"<?xml version=""1.0"" encoding=""utf-8""?>
<dvm:project xmlns:dvm=""http://www.quavilor.com""><dvm:information><dvm:projectName>Office</dvm:projectName>
 <dvm:designCondition><dvm:region><dvm:country>United Kingdom</dvm:country></dvm:region>
  <dvm:cooling><dvm:outdoor><dvm:DBT>35</dvm:DBT><dvm:RHP>40</dvm:RHP></dvm:outdoor><dvm:indoor><dvm:DBT>27</dvm:DBT><dvm:WBT>19</dvm:WBT></dvm:indoor></dvm:cooling>
  <dvm:heating><dvm:outdoor><dvm:DBT>7</dvm:DBT><dvm:RHP>87</dvm:RHP></dvm:outdoor><dvm:indoor><dvm:DBT>20</dvm:DBT><dvm:WBT>15</dvm:WBT></dvm:indoor></dvm:heating>
 </dvm:designCondition></dvm:information>
 <dvm:layout><dvm:spaceLayout><dvm:building id=""1000"" name=""Building 1"">
  <dvm:floor id=""2000"" code=""10000"" name=""Roof"" height=""0"" ceilOffset=""0"">
   <dvm:outdoor id=""200000"" dbid=""2004"" name=""ODU-1"" " + Odu + @" />
   <dvm:outdoor id=""200001"" dbid=""2001"" name=""ODU-2"" " + Odu + @" />
   <dvm:chiller id=""600000"" dbid=""3001"" name=""CH-1"" qty=""2"" cLoadTotal=""120"" hLoadTotal=""100"" cbRateCool="""" cbRateHeat=""""
    sctc=""120"" shtc=""130"" scpi=""40"" shpi=""41"" mode=""01"" pumpIncluded=""true"" cOat=""35"" hOat=""7"" cLwt=""7"" hLwt=""45""
    cEwtUser="""" hEwtUser="""" cEwt=""12"" hEwt=""40"" cFlowRateUser="""" hFlowRateUser="""" cFlowRate=""186"" hFlowRate=""201""
    cInputEWTOpt=""false"" hInputEWTOpt=""false"" cPressure="""" hPressure="""" glycolType="""" glycolRatio=""0"" applyDefrost=""true"" alt=""0"" hRevWBTemp=""6"" />
  </dvm:floor>
  <dvm:floor id=""2001"" code=""1"" name=""1F"" height=""3000"" ceilOffset=""1000"">
   <dvm:room id=""100000"" name=""Office"" area=""60"" carea="""" cutc="""" ctc=""0"" cshc=""0"" hutc="""" htc=""0"" chillerID="""">
    <dvm:indoor id=""300000"" dbid=""1001"" name=""IDU-1"" " + Ind + ">" + Panel + @"</dvm:indoor>
    <dvm:indoor id=""300001"" dbid=""1001"" name=""IDU-2"" " + Ind + ">" + Panel + @"</dvm:indoor>
    <dvm:indoor id=""300002"" dbid=""1003"" name=""IDU-3"" " + Ind + @" />
   </dvm:room></dvm:floor></dvm:building></dvm:spaceLayout>
  <dvm:unitLayout><dvm:outdoor id=""200000""><dvm:indoor id=""300000"" /><dvm:indoor id=""300001"" /></dvm:outdoor>
   <dvm:outdoor id=""200001""><dvm:indoor id=""300002"" /></dvm:outdoor><dvm:chiller id=""600000"" /></dvm:unitLayout>
 </dvm:layout></dvm:project>";

        readonly ProgramFixture _program;
        readonly string _dir = TestUtil.NewTempDir();

        public ReportsTests(ProgramFixture program)
        {
            _program = program;
            _program.Answer = DialogResult.No;
            Open(Project);
        }

        /// <summary>Writes the project given to Office.dvmx and opens it.</summary>
        void Open(string project)
        {
            string file = Path.Combine(_dir, "Office.dvmx");
            File.WriteAllText(file, project);
            Run(() => Click("open"), file);
            _program.TakeBoxes();
        }

        public void Dispose()
        {
            _program.Answer = DialogResult.No;
            Directory.Delete(_dir, true);
        }

        static ToolBase Tool(string key)
        {
            return Globals.MainForm.ultraToolbarsManager1.Tools[key];
        }

        static void Click(string key)
        {
            ProgramFixture.Call(Tool(key), "OnClick");
        }

        /// <summary>
        /// Runs an action on the program's thread; the next file or folder dialog it opens is answered
        /// with the path, as the user types or picks it.
        /// </summary>
        void Run(Action action, string path = null)
        {
            _program.Run(() =>
            {
                var timer = new Timer { Interval = 100 };
                timer.Tick += (s, e) =>
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");
                    if (form == null)
                        return;
                    timer.Dispose();
                    var dialog = ProgramFixture.Get<CommonDialog>(form, "owner");
                    if (dialog is FileDialog)
                    {
                        ProgramFixture.Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                        ProgramFixture.Get<Button>(dialog, "openSaveButton").PerformClick();
                    }
                    else
                    {
                        ((FolderBrowserDialog)dialog).SelectedPath = path;
                        form.DialogResult = DialogResult.OK;
                    }
                };
                if (path != null)
                    timer.Start();
                try
                {
                    action();
                }
                finally
                {
                    timer.Dispose();
                }
            });
        }

        /// <summary>
        /// Acts on the window of type T once it is shown (a modal dialog the program opens).
        /// </summary>
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                    return;
                timer.Dispose();
                try
                {
                    act(form);
                }
                finally
                {
                    // A dialog the action leaves open is closed, so that the program goes on.
                    if (form.Visible)
                        form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// The equipment list: the formats checked in the To Excel drop-down, Export, the folder; the prices
        /// of the Dealer price table (EUR).
        /// </summary>
        void ExportList(bool excel, bool csv)
        {
            Run(() =>
            {
                ((ComboBoxTool)Tool("priceList")).SelectedIndex = 1;
                // The state button turns over, then tells the main window (as a click on it does).
                ((StateButtonTool)Tool("checkPriceUse")).Checked = true;
                Click("checkPriceUse");
                var list = ProgramFixture.Get<EquipListType>(Globals.MainForm, "equipListType");
                ProgramFixture.Get<CheckBox>(list, "chkExcel").Checked = excel;
                ProgramFixture.Get<CheckBox>(list, "chkCSVDot").Checked = csv;
                ProgramFixture.Get<CheckBox>(list, "chkCSVComma").Checked = csv;
                ProgramFixture.Call(list, "btnExport_Click", null, EventArgs.Empty);
                // The drop-down closes (its window is left unshown here).
                ProgramFixture.Call(Globals.MainForm.ultraToolbarsManager1, "OnDropdown", Tool("ToExcel"), false);
            }, _dir);
            Assert.Equal(new[] { "The file was exported." }, _program.TakeBoxes());
        }

        [Fact]
        public void CsvListsHoldEachUnitWithItsCountAndPrice()
        {
            ExportList(false, true);

            // The combination is listed as its modules, the second OU-080 added to ODU-2's; the panels are
            // counted; the panel has no price.
            string[] rows = { "10,,OU-080,,8100,2,100,", "20,,OU-100,,9600,1,100,", "30,,IC-028,,950.5,2,100,",
                              "40,,ID-071,,1420,1,100,", "50,,CH-065,,31800,2,100,", "60,,PN-C84,,,2,100," };
            string header = "Item No,Parent Item No,Model Code,1st channel Account No,Unit Price,BO Quantity,Effective Volume (%),Description";
            Assert.Equal(new[] { header }.Concat(rows), File.ReadAllLines(Path.Combine(_dir, "Office (Dot).csv")));
            // The list for a decimal comma splits its fields with ';'.
            Assert.Equal(new[] { header }.Concat(rows).Select(r => r.Replace(',', ';').Replace("950.5", "950,5")),
                         File.ReadAllLines(Path.Combine(_dir, "Office (Comma).csv")));
        }

        [Fact]
        public void ExcelListHoldsTheUnitsAndPricesOfThePriceTableInUse()
        {
            ExportList(true, false);

            string book = File.ReadAllText(Path.Combine(_dir, "Office.xlsx")).Replace("\n", " ");
            string quotation = book.Substring(0, book.IndexOf("[sheet] Notes"));
            Assert.Contains("H1 = \"Unit Price : EUR\"", quotation);
            // Price x quantity: OU-080 8100 x 2, OU-100 9600, IC-028 950.5 x 2, ID-071 1420, CH-065 31800 x 2; no panel price.
            string[] lines = { "OU-080\" E3 = \"2\" H3 = 16200", "OU-100\" E4 = \"1\" H4 = 9600", "IC-028\" E5 = \"2\" H5 = 1901",
                               "ID-071\" E6 = \"1\" H6 = 1420", "CH-065\" E7 = \"2\" H7 = 63600", "PN-C84\" E8 = \"2\" H8 = 0" };
            Assert.All(lines, l => Assert.Contains(l, quotation));
            // The specification sheet names the combination itself.
            Assert.Contains("A2 = \"OU-180\" B2 = \"1\" A3 = \"OU-080\" B3 = \"1\"", book.Substring(book.IndexOf("[sheet] Specification")));
        }

        [Fact]
        public void ListsCountEachChillerOfAModelWithItsQuantity()
        {
            // CH-2, a second CH-065 x 2 beside CH-1: four of the model in all.
            string ch1 = Regex.Match(Project, @"<dvm:chiller id=""600000"" [^>]*>").Value;
            Open(Project.Replace(ch1, ch1 + ch1.Replace("600000", "600001").Replace("CH-1", "CH-2"))
                        .Replace(@"<dvm:chiller id=""600000"" />", @"<dvm:chiller id=""600000"" /><dvm:chiller id=""600001"" />"));
            ExportList(true, true);

            string book = File.ReadAllText(Path.Combine(_dir, "Office.xlsx")).Replace("\n", " ");
            Assert.Contains("CH-065\" E7 = \"4\" H7 = 127200", book.Substring(0, book.IndexOf("[sheet] Notes")));
            Assert.Contains("50,,CH-065,,31800,4,100,", File.ReadAllLines(Path.Combine(_dir, "Office (Dot).csv")));
        }

        [Fact]
        public void PriceDialogChoosesTheTableInUse()
        {
            string file = Path.Combine(_program.DataLocation, "Info", "DvmPriceLayout.xml");
            Run(() =>
            {
                ((ComboBoxTool)Tool("priceList")).SelectedIndex = 0;
                OnDialog<UserPrice>(up =>
                {
                    ProgramFixture.Get<ListView>(up, "lvTables").Items[1].Selected = true;
                    ProgramFixture.Call(up, "btnUse_Click", null, EventArgs.Empty);
                    ProgramFixture.Call(up, "btnOK_Click", null, EventArgs.Empty);
                });
                Click("Price");
                Assert.Equal("Dealer price", ((ComboBoxTool)Tool("priceList")).Value);
            });
            Assert.Equal("Dealer price", (string)XElement.Load(file).Attribute("current"));
        }

        [Fact]
        public void CancelledPriceDialogKeepsTheTableInUseAndItsPrices()
        {
            // The table in use is not the one the file names, and the dialog clears its prices, then Cancel.
            string saved = (string)XElement.Load(Path.Combine(_program.DataLocation, "Info", "DvmPriceLayout.xml")).Attribute("current");
            int inUse = saved == "Dealer price" ? 0 : 1;
            string cleared = null;
            _program.Answer = DialogResult.Yes;
            Run(() =>
            {
                ((ComboBoxTool)Tool("priceList")).SelectedIndex = inUse;
                OnDialog<UserPrice>(up =>
                {
                    ListView tables = ProgramFixture.Get<ListView>(up, "lvTables");
                    tables.Items[inUse].Selected = true;
                    ProgramFixture.Call(up, "btnClear_Click", null, EventArgs.Empty);
                    cleared = tables.Items[inUse].SubItems[2].Text;
                    ProgramFixture.Call(up, "btnCancel_Click", null, EventArgs.Empty);
                });
                Click("Price");
                Assert.Equal(((ComboBoxTool)Tool("priceList")).Value, PriceWrapper.PriceMan.getCurPriceTable());
                Assert.Equal(11, PriceWrapper.PriceMan.getPriceRecordCountOfCurPriceTable());
            });
            Assert.Equal("0", cleared);
        }

        [Fact]
        public void WordReportHoldsTheProjectUnitTablesAndDiagrams()
        {
            // The piping diagram saves its picture where the report looks (WPF is missing here, so the test does).
            string images = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\DVMReportImage";
            Directory.CreateDirectory(images);
            File.WriteAllBytes(Path.Combine(images, "P200000.jpg"), new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            string report = Path.Combine(_dir, "Report.docx");
            try
            {
                Run(() => Click("report"), report);
            }
            finally
            {
                Directory.Delete(images, true);
            }

            string text = File.ReadAllText(report);
            Assert.Contains("Project: Office\nCountry: United Kingdom", text);
            Assert.Contains("| ODU-1 | OU-180 | 2 |\n| ODU-2 | OU-080 | 1 |\n| CH-1 | CH-065 | 0 |", text);
            Assert.Contains("| IDU-1 | IC-028 | Office | ODU-1 |\n| IDU-2 | IC-028 | Office | ODU-1 |\n| IDU-3 | ID-071 | Office | ODU-2 |", text);
            Assert.Contains("[picture: P200000.jpg -> Report.docx.1.jpg]", text);
        }

        [Fact]
        public void ChillerReportIsWrittenIntoTheChosenFolder()
        {
            Run(() => Click("reportChiller"), _dir);

            Assert.Equal(new[] { "The chiller report was created." }, _program.TakeBoxes());
            string text = File.ReadAllText(Path.Combine(_dir, "CH-065.docx"));
            Assert.Contains("Model: CH-065\nQuantity: 2", text);
            // With its pump: the head the pump leaves at the least flow (ChillerPressDrop.esp 163100 Pa).
            Assert.Contains("External Static Pressure at minimum flow: 16600 mmAq", text);
        }

        [Fact]
        public void ChillerReportSkipsAUnitLayoutChillerWithNoUnitAndWritesTheOthers()
        {
            // The unit layout names a chiller 600001 that no floor holds, ahead of CH-1.
            Open(Project.Replace(@"<dvm:chiller id=""600000"" />", @"<dvm:chiller id=""600001"" /><dvm:chiller id=""600000"" />"));
            Run(() => Click("reportChiller"), _dir);

            Assert.Equal(new[] { "The chiller report was created." }, _program.TakeBoxes());
            Assert.Contains("Model: CH-065\nQuantity: 2", File.ReadAllText(Path.Combine(_dir, "CH-065.docx")));
        }
    }
}
