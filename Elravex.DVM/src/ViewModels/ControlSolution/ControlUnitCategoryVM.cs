/*
 * Holds a category name and its list of control unit view models for data binding. Only Category
 * raises a change notification. IsExpanded is derived from Units, so Units must be assigned before
 * it is read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Elravex.DVM.ViewModels.ControlSolution
{
    public class ControlUnitCategoryVM : INotifyPropertyChanged
    {
        private string _catetory;
        public string Category
        {
            get { return _catetory; }
            set
            {
                // Returns early on an equal string, so an unchanged value raises no event.
                if (_catetory == value) return;
                _catetory = value;
                InvokePropertyChanged("Category");
            }
        }

        List<ControlUnitVM> _units;
        public List<ControlUnitVM> Units { get => _units; set => _units = value; }

        public bool IsExpanded
        {
            get
            {
                // True if any unit is enabled. For example, units [disabled, enabled] give true. A
                // null Units list throws here.
                var firstEnabledUnit = Units.Where(o_ => o_.IsEnabled).FirstOrDefault();
                return firstEnabledUnit != null;
            }
            // Written values are discarded, and reads always recompute from Units.
            set { }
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
