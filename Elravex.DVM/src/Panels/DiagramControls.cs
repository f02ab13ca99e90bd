using System;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Elravex.DVM.Services;

namespace Elravex.DVM.Panels
{
    /// <summary>
    /// A Windows Forms control that shows one WPF diagram panel in an ElementHost. The WPF part is
    /// built in a method of its own: where WPF is missing (Mono), only that method fails to load,
    /// and the control stays empty instead of stopping the window that holds it.
    /// </summary>
    public class DiagramHostControl : UserControl
    {
        protected DiagramHostControl(Func<object> createPanel)
        {
            try
            {
                HostPanel(createPanel);
            }
            catch (FileNotFoundException ex)
            {
                LogService.WriteLog("No WPF here, the diagram stays empty: " + ex.Message);
            }
            catch (TypeLoadException ex)
            {
                LogService.WriteLog("No WPF here, the diagram stays empty: " + ex.Message);
            }
        }

        void HostPanel(Func<object> createPanel)
        {
            var host = new ElementHost
            {
                Dock = DockStyle.Fill,
                Child = (System.Windows.UIElement)createPanel(),
            };
            Controls.Add(host);
        }
    }

    /// <summary>
    /// The piping tab of the main window (PipingDiagramPanel).
    /// </summary>
    public class PipingDiagramControl : DiagramHostControl
    {
        public PipingDiagramControl() : base(() => new PipingDiagramPanel())
        {
        }
    }

    /// <summary>
    /// The wiring tab of the main window (WiringDiagramPanel).
    /// </summary>
    public class WiringDiagramControl : DiagramHostControl
    {
        public WiringDiagramControl() : base(() => new WiringDiagramPanel())
        {
        }
    }

    /// <summary>
    /// The controller tab of the main window (ControlSolutionDiagramPanel).
    /// </summary>
    public class ControlSolutionDiagramControl : DiagramHostControl
    {
        public ControlSolutionDiagramControl() : base(() => new ControlSolutionDiagramPanel())
        {
        }
    }
}
