using System;
using System.IO;
using System.Windows.Forms;
using DVMPro.Forms;
using Xunit;

namespace DVMPro.Tests.Program
{
    [Collection("Program")]
    public class StarterTests
    {
        readonly ProgramFixture _program;

        public StarterTests(ProgramFixture program)
        {
            _program = program;
        }

        [Fact]
        public void SalesOpensTheMainWindowAndLogsTheConnection()
        {
            _program.Run(() =>
            {
                Assert.True(_program.Main.Visible);
                Assert.False(_program.Starter.Visible);
            });
            string log = File.ReadAllText(Path.Combine(_program.ServiceFolder, "connect.log"));
            Assert.Contains("nationID=5\ttype=0\t", log);
        }
    }
}
