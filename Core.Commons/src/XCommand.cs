/*
 * Turns a command into a bindable object: running and enabling are handed to optional delegates,
 * while label, checked state and images come either from getter delegates or from stored values.
 * An attached Source that raises PropertyChanged makes the command re-announce Label and IsChecked
 * and raise CanExecuteChanged. Setters write the stored value and raise PropertyChanged for that
 * property.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media;

namespace Core.Commons {
    public class XCommand : ICommand, INotifyPropertyChanged {
        #region _CanExecute
        Func<bool> _canExecuteFunc;
        /// <summary>
        /// Setting the predicate raises CanExecuteChanged at once, so bound controls re-query
        /// CanExecute with the new rule.
        /// </summary>
        public Func<bool> CanExecuteFunc {
            get { return _canExecuteFunc; }
            set {
                _canExecuteFunc = value;
                InvokeCanExecuteChanged();
            }
        }
        #endregion
        #region _ececuteFunc
        Action<object> _ececuteFunc;
        /// <summary>
        /// Unlike CanExecuteFunc, replacing this delegate raises no event.
        /// </summary>
        public Action<object> ExecuteFunc {
            get { return _ececuteFunc; }
            set { _ececuteFunc = value; }
        }
        #endregion

        #region SmallImage
        // The images and their functions are kept as object: a field naming a WPF type would stop
        // the class from loading where WPF is missing (Mono), and the view models use it there.
        object _getSmallImage;
        public Func<ImageSource> GetSmallImage {
            get { return _getSmallImage as Func<ImageSource>; }
            set { _getSmallImage = value; }
        }
        object _smallImage;
        /// <summary>
        /// A set GetSmallImage always wins, so a value assigned here stays hidden until that
        /// delegate is cleared; a stored object that is not an ImageSource reads back as null.
        /// </summary>
        public ImageSource SmallImage {
            get {
                if (GetSmallImage != null) return GetSmallImage();
                return _smallImage as ImageSource;
            }
            set {
                _smallImage = value;
                InvokePropertyChanged("SmallImage");
            }
        }
        #endregion
        #region LargeImage
        object _getLargeImage;
        public Func<ImageSource> GetLargeImage {
            get { return _getLargeImage as Func<ImageSource>; }
            set { _getLargeImage = value; }
        }
        object _largeImage;
        public ImageSource LargeImage {
            get {
                if (GetLargeImage != null) return GetLargeImage();
                return _largeImage as ImageSource;
            }
            set {
                _largeImage = value;
                InvokePropertyChanged("LargeImage");
            }
        }
        #endregion
        #region Source
        object _source;
        /// <summary>
        /// The handler is removed from the old source before the swap, so it stops firing;
        /// assigning the same source again ends with exactly one subscription.
        /// </summary>
        public object Source {
            get { return _source; }
            set {
                if (_source is INotifyPropertyChanged)
                    (_source as INotifyPropertyChanged).PropertyChanged -= XCommand_PropertyChanged;
                _source = value;
                if (_source is INotifyPropertyChanged)
                    (_source as INotifyPropertyChanged).PropertyChanged += XCommand_PropertyChanged;
            }
        }
        string _sourceProperty;
        public string SourceProperty {
            get { return _sourceProperty; }
            set { _sourceProperty = value; }
        }

        /// <summary>
        /// With SourceProperty null every source change refreshes Label and IsChecked; otherwise
        /// only a matching name does. For example, with SourceProperty "Name", a source change to
        /// "Age" raises only CanExecuteChanged, which fires on every change.
        /// </summary>
        void XCommand_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            if (_sourceProperty == null || _sourceProperty == e.PropertyName) {
                InvokePropertyChanged("Label");
                InvokePropertyChanged("IsChecked");
            }
            InvokeCanExecuteChanged();
        }
        #endregion

        #region label
        public Func<string> GetLabel;
        public Action<string> SetLabel;
        string _label;
        /// <summary>
        /// GetLabel overrides the stored value; setting stores it, forwards it to SetLabel, then
        /// notifies.
        /// </summary>
        public string Label {
            get {
                if (GetLabel != null) return GetLabel();
                return _label;
            }
            set {
                _label = value;
                if (SetLabel != null)
                    SetLabel(value);
                InvokePropertyChanged("Label");
            }
        }
        #endregion

        #region IsChecked
        public Func<bool> GetIsChecked;
        public Action<bool> SetIsChecked;
        bool _isChecked;
        public bool IsChecked {
            get {
                if (GetIsChecked != null) return GetIsChecked();
                return _isChecked;
            }
            // SetIsChecked runs before the value is stored, so if it throws, neither the stored
            // value nor the notification changes.
            set {
                if (SetIsChecked != null)
                    SetIsChecked(value);
                _isChecked = value;
                InvokePropertyChanged("IsChecked");
            }
        }
        #endregion

        /// <summary>
        /// Without a predicate the command is always enabled; the parameter is ignored.
        /// </summary>
        public bool CanExecute(object parameter) {
            if (_canExecuteFunc != null) return _canExecuteFunc();
            return true;
        }
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// With no ExecuteFunc this does nothing; otherwise the parameter is passed on unchanged.
        /// </summary>
        public void Execute(object parameter) {
            if (ExecuteFunc != null)
                ExecuteFunc(parameter);
        }
        public void InvokeCanExecuteChanged() {
            if (CanExecuteChanged != null)
                CanExecuteChanged(this, EventArgs.Empty);
        }


        public event PropertyChangedEventHandler PropertyChanged;
        public void InvokePropertyChanged(string name) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
