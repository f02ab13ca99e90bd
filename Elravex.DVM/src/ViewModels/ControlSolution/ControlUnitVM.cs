using Elravex.DVM.Datas;
using System.ComponentModel;

namespace Elravex.DVM.ViewModels.ControlSolution
{
    /// <summary>
    /// A control unit of the catalogue as listed in its category; IsEnabled tells whether it can
    /// be placed now.
    /// </summary>
    public class ControlUnitVM : INotifyPropertyChanged
    {
        private bool _isEnabled;

        public ControlUnitVM(DvmControlUnit unit)
        {
            Unit = unit;
        }

        public DvmControlUnit Unit { get; private set; }

        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (_isEnabled == value) return;
                _isEnabled = value;
                InvokePropertyChanged("IsEnabled");
            }
        }

        #region Property Changed Event
        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(string name)
        {
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
