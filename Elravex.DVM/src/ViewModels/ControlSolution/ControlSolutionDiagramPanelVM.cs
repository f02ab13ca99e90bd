using System.Collections.Generic;
using Core.Commons;
using Elravex.DVM.Layouts;
using Elravex.DVM.Services;

namespace Elravex.DVM.ViewModels.ControlSolution
{
    /// <summary>
    /// The controller panel's system check, as the piping panel offers its own: the command runs
    /// the check of the diagram shown (ControlSolutionLayout.SystemCheck), and the results listed
    /// are that diagram's.
    /// </summary>
    public class ControlSolutionDiagramPanelVM : ViewModelBase
    {
        public ControlSolutionDiagramPanelVM()
        {
            ControlSolutionService.Instance.ActiveLayoutChanged += (old_, cur_) => OnAfterSystemChecked();
            ControlSolutionService.Instance.AfterSystemChecked += OnAfterSystemChecked;
        }

        public ControlSolutionLayout ActiveLayout => ControlSolutionService.Instance.ActiveLayout;

        public List<ControlSystemCheckResult> SystemCheckResults => ActiveLayout?.SystemCheckResults;

        private XCommand m_systemCheckCmd;
        public XCommand SystemCheckCmd => m_systemCheckCmd ?? (m_systemCheckCmd = new XCommand
        {
            CanExecuteFunc = () => ActiveLayout != null,
            ExecuteFunc = prm_ => ActiveLayout.SystemCheck()
        });

        private void OnAfterSystemChecked()
        {
            InvokePropertyChanged("SystemCheckResults");
            SystemCheckCmd.InvokeCanExecuteChanged();
        }
    }
}
