using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using DVMPro.Data;
using DVMPro.Forms;
using WebService;
using Xunit;
using UpdateClient = global::Updater.BRADANEXWebService.ServiceSoapClient;

namespace DVMPro.Tests.Updater
{
    public class UpdaterTests
    {
        static UpdateService StartService(string folder, out string address)
        {
            int port = TestUtil.FreePort();
            var service = new UpdateService(folder, port);
            service.Start();
            address = "http://127.0.0.1:" + port + "/Service.asmx";
            return service;
        }

        /// <summary>Runs the updater's code in a domain of its own that reads Updater.exe.config.</summary>
        public class UpdaterDomain : MarshalByRefObject
        {
            const BindingFlags Flags = BindingFlags.Static | BindingFlags.NonPublic;

            public static UpdaterDomain Create()
            {
                string dir = Path.GetDirectoryName(new Uri(typeof(UpdaterDomain).Assembly.CodeBase).LocalPath);
                AppDomain domain = AppDomain.CreateDomain("Updater", null, new AppDomainSetup
                {
                    ApplicationBase = dir,
                    ConfigurationFile = Path.Combine(dir, "Updater.exe.config"),
                });
                return (UpdaterDomain)domain.CreateInstanceAndUnwrap(typeof(UpdaterDomain).Assembly.FullName, typeof(UpdaterDomain).FullName);
            }

            /// <summary>Asks for the list as Program.Update does: the client from the config, the address given.</summary>
            public DataSet GetSWUpdateList64(string address, int version)
            {
                var ws = new UpdateClient();
                ws.Endpoint.Address = new EndpointAddress(address);
                return ws.GetSWUpdateList64(version);
            }

            public bool Update(string rootRegistry, string address)
            {
                Type program = typeof(UpdateClient).Assembly.GetType("Updater.Program");
                program.GetField("_rootRegistry", Flags).SetValue(null, rootRegistry);
                program.GetField("_wsAddr", Flags).SetValue(null, address);
                return (bool)program.GetMethod("Update", Flags).Invoke(null, null);
            }
        }

        [Fact]
        public void ClientFetchesUpdateListOfBothVersions()
        {
            string folder = TestUtil.NewTempDir();
            Directory.CreateDirectory(Path.Combine(folder, "sw64", "3"));
            Directory.CreateDirectory(Path.Combine(folder, "sw64", "5", "lib"));
            File.WriteAllText(Path.Combine(folder, "sw64", "3", "Core.dll"), "three");
            File.WriteAllText(Path.Combine(folder, "sw64", "5", "lib", "View.dll"), "five");
            string address;
            using (StartService(folder, out address))
            {
                DataSet ds = UpdaterDomain.Create().GetSWUpdateList64(address, 0);
                var rows = ds.Tables[0].AsEnumerable().OrderBy(r => r.Field<int>("version")).ToList();
                Assert.Equal(2, rows.Count);
                Assert.Equal("Core.dll", rows[0]["filePath"]);
                Assert.Equal(3, rows[0].Field<int>("version"));
                Assert.Equal(@"lib\View.dll", rows[1]["filePath"]);
                Assert.Equal(5, rows[1].Field<int>("version"));
                Assert.False(Convert.ToBoolean(rows[1]["regist"]));
            }
        }

        /// <summary>
        /// The start window starts the updater with the program's name (USAExtension.GetExeFileName(true)); the updater
        /// kills the processes of that name and, after an update, starts that name's .exe beside itself: the program.
        /// </summary>
        [Fact]
        public void UpdaterRestartsTheProgramByTheNameTheStartWindowGivesIt()
        {
            string dir = Path.GetDirectoryName(new Uri(typeof(UpdaterDomain).Assembly.CodeBase).LocalPath);
            string restarted = Path.Combine(dir, USAExtension.GetExeFileName(true) + ".exe");
            Assert.True(File.Exists(restarted), restarted + " is missing");
            Assert.Equal(typeof(Starter).Assembly.FullName, AssemblyName.GetAssemblyName(restarted).FullName);
        }

        [Fact]
        public async Task UpdateRefusesListedPathLeavingTheFolder()
        {
            string folder = TestUtil.NewTempDir();
            foreach (string kind in new[] { "sw", "sw64" })
            {
                Directory.CreateDirectory(Path.Combine(folder, kind, "5"));
                // On Linux "..\x" is a plain file name, which the service lists as the Windows path ..\x.
                // It is made with touch: under MONO_IOMAP the managed file calls read the backslash as a separator.
                Process.Start(new ProcessStartInfo("touch", "\"" + Path.Combine(folder, kind, "5", @"..\x") + "\"") { UseShellExecute = false }).WaitForExit();
            }
            string root = "DVMProTest_" + Guid.NewGuid().ToString("N");
            string address;
            using (StartService(folder, out address))
            {
                try
                {
                    UpdaterDomain updater = UpdaterDomain.Create();
                    // An accepted path would go on to ask "There is a new update..." and wait for an answer.
                    var update = Task.Run(() => updater.Update(root, address));
                    Assert.True(await Task.WhenAny(update, Task.Delay(TimeSpan.FromSeconds(60))) == update, "the listed path was accepted");
                    Assert.False(await update);
                }
                finally
                {
                    Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(@"Software\" + root, false);
                }
            }
        }
    }
}
