using Elravex.DVM.Panels;
using Xunit;

namespace DVMPro.Tests.ElravexDVM
{
    public class HostControlTests
    {
        [Fact]
        public void DiagramTabsStayEmptyWithoutWpf()
        {
            // Mono has no WPF: the main window still gets its three tabs' controls, with nothing in
            // them.
            using (var piping = new PipingDiagramControl())
            using (var wiring = new WiringDiagramControl())
            using (var control = new ControlSolutionDiagramControl())
            {
                Assert.Empty(piping.Controls);
                Assert.Empty(wiring.Controls);
                Assert.Empty(control.Controls);
            }
        }
    }
}
