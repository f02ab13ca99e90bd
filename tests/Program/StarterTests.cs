using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DVMPro.Forms;
using DVMPro.Resources;
using EldeDex.Data;
using Ionic.Zip;
using Microsoft.Win32;
using Xunit;

namespace DVMPro.Tests.Program
{
    /// <summary>
    /// Shares the one running program with the other classes of the collection; xunit runs the
    /// tests of a collection one at a time, so state set here is not raced.
    /// </summary>
    [Collection("Program")]
    public class StarterTests
    {
        readonly ProgramFixture _program;

        public StarterTests(ProgramFixture program)
        {
            _program = program;
        }

        /// <summary>A start window shown on the program's thread (its Load runs), closed after the action.</summary>
        void WithStarter(Action<Starter> action)
        {
            Starter starter = null;
            // Created and shown on the program's thread, which then owns the window; Show runs its
            // Load, which reads the settings and the database.
            _program.Run(() => { starter = new Starter(); starter.Show(); });
            // The window is disposed even when the action fails, so no extra start window stays
            // open for later tests.
            try { action(starter); }
            finally { _program.Run(() => starter.Dispose()); }
        }

        static DataRow ProgramInfo(Starter starter)
        {
            // The grid is bound to a DataTable whose first row holds the information shown, so the
            // test reads the values the window computed.
            return ((DataTable)ProgramFixture.Get<VGridControl>(starter, "vgrdProgInfo").DataSource).Rows[0];
        }

        /// <summary>Writes DvmAutho.settings beside the stand-in the program loads, removed after the action.</summary>
        void WithAutho(string settings, Action action)
        {
            string file = Path.Combine(_program.AuthoFolder, "DvmAutho.settings");
            File.WriteAllText(file, settings);
            try { action(); }
            finally { File.Delete(file); }
        }

        /// <summary>The service offers a database version: a patch zip holding a script of the lines given, and a remark.</summary>
        void OfferPatch(int version, string[] lines)
        {
            // Each offer is a folder named by its version under db, holding patch.zip and
            // remark.txt; offering the same version again overwrites both.
            string dir = Path.Combine(_program.ServiceFolder, "db", version.ToString());
            Directory.CreateDirectory(dir);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("20240401-1000-" + version + ".txt", string.Join("\r\n", lines));   // a released script: three parts
                zip.Save(Path.Combine(dir, "patch.zip"));
            }
            // This remark is the text the update-information box shows under the offer's stamp.
            File.WriteAllText(Path.Combine(dir, "remark.txt"), "Capacities revised.");
            // A fixed time for the folder, so what the service reports does not depend on when the
            // test ran.
            Directory.SetLastWriteTime(dir, new DateTime(2024, 4, 1, 10, 0, 0));
        }

        /// <summary>
        /// Runs an action while the service offers database version 2 (OfferPatch); afterwards the offers are withdrawn
        /// and the database put back as it was.
        /// </summary>
        void WithPatchOffered(string[] lines, Action action)
        {
            OfferPatch(2, lines);
            // The database file is copied before the action, so an applied patch is undone
            // afterwards.
            string backup = Path.GetTempFileName();
            File.Copy(Globals.DBPath, backup, true);
            try { action(); }
            finally
            {
                // Removes every offered version, including any the action added later.
                Directory.Delete(Path.Combine(_program.ServiceFolder, "db"), true);
                _program.Run(() =>
                {
                    // The handler is closed before the copy so the file can be overwritten, then a
                    // new one is opened on the restored file; this runs on the program's thread,
                    // which uses the handler.
                    Globals.DBHandler.Close();
                    File.Copy(backup, Globals.DBPath, true);
                    Globals.DBHandler = new SQLite(string.Format("Data Source={0}; Version=3;", Globals.DBPath));
                    Globals.DBHandler.Open();
                });
            }
        }

        [Fact]
        public void ProgramInformationComesFromTheVersionFileAndTheDatabase()
        {
            _program.Run(() =>
            {
                DataRow info = ProgramInfo(_program.Starter);
                Assert.Equal("1.0.0", info["SalesVersion"]);                 // DVMPro.vsn: "Sales<tab>1.0.0"
                Assert.Equal("20240301-090000", info["DBDistDate"]);         // Info: 2024-03-01 09:00:00, version 1
                // Converted first, so the check holds whatever integer type the column carries.
                Assert.Equal(1L, Convert.ToInt64(info["DBVersion"]));
                Assert.Equal("CAD1", info["AutoCadVersion"]);                // DvmAutho's first CAD product
                Assert.Equal("20240301-090000", Globals.DatabaseDate);
            });
        }

        [Fact]
        public void LanguageAndNationsComeFromDvmAutho()
        {
            // The settings file is written before the window is created, so the window's Load
            // reads these values.
            WithAutho("LangsBCD=03\nDefaultNationID=6\nConfigurableNation=5A7\n", () => WithStarter(starter => _program.Run(() =>
            {
                try
                {
                    Assert.Equal("03", LocalStrings.LanguageCode);
                    Assert.Equal(6, Globals.DefaultNationID);
                    Assert.Equal(6, Globals.MyNationID);
                    Assert.Equal("5,7,6", ProgramFixture.Get<string>(starter, "_allowedNationIds"));
                }
                finally
                {
                    // The language and nation are put back to the values the other tests expect,
                    // for example nationID=5 in connect.log.
                    LocalStrings.LanguageCode = "02";
                    Globals.DefaultNationID = Globals.MyNationID = 5;
                }
            })));
        }

        [Fact]
        public void SalesOpensTheMainWindowAndLogsTheConnection()
        {
            _program.Run(() =>
            {
                Assert.True(_program.Main.Visible);
                // The fixture's start clicked Sales, so the main window is up and the first start
                // window is hidden.
                Assert.False(_program.Starter.Visible);
            });
            string log = File.ReadAllText(Path.Combine(_program.ServiceFolder, "connect.log"));
            // type=0 is logged for the Sales start; the CAD start logs type=1.
            Assert.Contains("nationID=5\ttype=0\t", log);
        }

        [Fact]
        public void SalesInTestModeWithoutTheTestDatabaseIsRefused()
        {
            // Set before the window is built, so its Load shows the test-mode box; reset to null
            // afterwards.
            Globals.RunOptions = "-QuavilorMaster";                              // administrator: test mode offered
            try
            {
                WithStarter(starter =>
                {
                    _program.Run(() =>
                    {
                        CheckBox testMode = ProgramFixture.Get<CheckBox>(starter, "chbTestMode");
                        Assert.True(testMode.Visible);
                        testMode.Checked = true;
                        ProgramFixture.Call(starter, "btnSales_Click", null, EventArgs.Empty);
                    });
                    Assert.Equal(new[] { "The test database was not found." }, _program.TakeBoxes());
                    // When refused, both windows stay up: the main window that is already open and
                    // the new start window.
                    _program.Run(() => Assert.True(_program.Main.Visible && starter.Visible));
                });
            }
            finally
            {
                Globals.RunOptions = null;
            }
        }

        [Fact]
        public void UpdateInformationComesFromTheService()
        {
            // The expected text is the offer's stamp in brackets, then the remark, then a blank
            // line.
            WithPatchOffered(new[] { "UPDATE Info SET DBversion = 2;" }, () => WithStarter(starter => _program.Run(() =>
                Assert.Equal("[20240401-100000]\r\nCapacities revised.\r\n\r\n", ProgramFixture.Get<TextBox>(starter, "txtDBUpdateInfo").Text))));
        }

        /// <summary>Update on the start window, until the window is done with it (its buttons enabled again).</summary>
        void ClickUpdate(Starter starter)
        {
            _program.Run(() => ProgramFixture.Call(starter, "btnUpdate_Click", null, EventArgs.Empty));
            // The update finishes later, so the test polls on the program's thread (60 s by
            // default) until Update and Sales are enabled again.
            _program.WaitFor(() => ProgramFixture.Get<Button>(starter, "btnUpdate").Enabled && ProgramFixture.Get<Button>(starter, "btnSales").Enabled);
        }

        [Fact]
        public void UpdateAppliesThePatchFromTheService()
        {
            WithPatchOffered(new[] { "UPDATE Info SET DBDistDate = '2024-04-01 10:00:00', DBversion = 2;",
                "INSERT INTO Nation (nationID, nationNM) VALUES (99, 'Patchland');" }, () =>
            {
                WithStarter(starter =>
                {
                    ClickUpdate(starter);
                    Assert.Empty(_program.TakeBoxes());
                    _program.Run(() => Assert.Equal("20240401-100000", ProgramInfo(starter)["DBDistDate"]));

                    // Version 3 fails on its second line: none of it is applied, the window goes on with version 2.
                    OfferPatch(3, new[] { "UPDATE Info SET DBversion = 3;", "INSERT INTO NoSuchTable VALUES (1);" });
                    ClickUpdate(starter);
                    // The patch is applied as a whole or not at all: version 2 stays.
                    Assert.Equal(new[] { "The database update failed. No changes were applied." }, _program.TakeBoxes());
                    _program.Run(() => Assert.Equal(2L, Convert.ToInt64(ProgramInfo(starter)["DBVersion"])));

                    // Mended on the service, it is applied by the session's next update.
                    OfferPatch(3, new[] { "UPDATE Info SET DBversion = 3;" });
                    ClickUpdate(starter);
                    Assert.Empty(_program.TakeBoxes());
                    _program.Run(() =>
                    {
                        Assert.Equal(3L, Convert.ToInt64(ProgramInfo(starter)["DBVersion"]));
                        // The nation inserted by version 2 survives both the failed and the
                        // successful version 3.
                        Assert.Equal("Patchland", Globals.DBHandler.ReadDBSchalar("SELECT nationNM FROM Nation WHERE nationID = 99"));
                    });
                });
            });
        }

        [Fact]
        public void CadStartsTheCadProgramWithTheChosenVersion()
        {
            // A fresh key for each run, so a match in the log cannot come from an earlier run.
            string key = "CAD" + Guid.NewGuid().ToString("N");
            string log = Path.Combine(Application.StartupPath, "NewDVM-CAD.log");
            try
            {
                WithAutho("SupportAcProductList=CAD one;CAD1$CAD two;" + key + "\n", () => WithStarter(starter =>
                {
                    _program.Run(() =>
                    {
                        // Written into the grid's row as if picked from its list; the key was
                        // listed as the second CAD product in the settings.
                        ProgramInfo(starter)["AutoCadVersion"] = key;              // chosen in the grid's list
                        ProgramFixture.Call(starter, "btnCAD_Click", null, EventArgs.Empty);
                        // Starting CAD closes the start window.
                        Assert.True(starter.IsDisposed);
                    });
                    // Checked on the test thread, because only a file is read.
                    _program.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("\t" + key + "\t"), 60, false);
                }));
                Assert.Contains("nationID=5\ttype=1\t", File.ReadAllText(Path.Combine(_program.ServiceFolder, "connect.log")));
            }
            finally
            {
                // The chosen CAD version left under the user's registry key is removed if present.
                Registry.CurrentUser.OpenSubKey(@"Software\DVM-Pro", true)?.DeleteValue("AutoCadVersion", false);
            }
        }
    }
}
