using Core.Documents;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Elravex.DVM.Models
{
    /// <summary>
    /// One row of the property panel: a labelled value of Source, grouped by Category. While
    /// Source is an element, the row tells its bindings to refresh when a parameter of the
    /// element changes.
    /// </summary>
    public class XProperty : INotifyPropertyChanged, IDisposable
    {
        object _source;
        protected bool _isReadOnly;
        protected bool _isDisposed;
        protected string _valueText;

        public string Category { get; set; }

        /// <summary>
        /// Heading shown for the category instead of its name, e.g. "Change All".
        /// </summary>
        public string Group { get; set; }

        public string Label { get; set; }

        /// <summary>
        /// Name of the Source property the row shows.
        /// </summary>
        public string SourceProperty { get; set; }

        /// <summary>
        /// Free slot for the control that shows the row.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Runs once when the row is disposed.
        /// </summary>
        public Action<XProperty> DisposingAction { get; set; }

        public object Source
        {
            get { return _source; }
            set
            {
                if (_source is Element) (_source as Element).ParameterChanged -= OnSourceParameterChanged;
                _source = value;
                if (_source is Element) (_source as Element).ParameterChanged += OnSourceParameterChanged;
            }
        }

        public virtual bool IsReadOnly
        {
            get { return _isReadOnly; }
            set { _isReadOnly = value; InvokePropertyChanged("IsReadOnly"); }
        }

        public virtual string ValueText
        {
            get { return _valueText; }
            set { _valueText = value; }
        }

        public bool IsDisposed { get { return _isDisposed; } }

        /// <summary>
        /// Takes a row of another selected object to be edited together with this one.
        /// </summary>
        public virtual void AddChild(XProperty child)
        {
        }

        void OnSourceParameterChanged(Parameter parameter)
        {
            InvokeValueChanged();
        }

        protected virtual void InvokeValueChanged()
        {
            InvokePropertyChanged("Value");
            InvokePropertyChanged("ValueText");
        }

        protected virtual void OnDisposing()
        {
            Source = null;
        }

        public void Dispose()
        {
            if (_isDisposed) return;
            OnDisposing();
            DisposingAction?.Invoke(this);
            _isDisposed = true;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Tells the bindings that every property may have changed.
        /// </summary>
        public void InvokePropertyChanged()
        {
            InvokePropertyChanged(string.Empty);
        }

        public void InvokePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion
    }

    /// <summary>
    /// A row holding a value of type T, read and written through GetValue and SetValue. Rows of
    /// other selected objects added as children are written together, in one transaction, and
    /// the value reads null while they differ.
    /// </summary>
    public class XProperty<T> : XProperty where T : struct
    {
        public Func<object, T> GetValue;
        public Action<object, T> SetValue;

        XProperty<T> _parent;
        protected List<XProperty<T>> _children;

        public XProperty<T> Parent { get { return _parent; } }

        public List<XProperty<T>> Children { get { return _children; } }

        /// <summary>
        /// The value of this row's own Source.
        /// </summary>
        public T TheValue
        {
            get { return GetValue != null ? GetValue(Source) : default(T); }
            set { if (SetValue != null) SetValue(Source, value); }
        }

        public virtual T? Value
        {
            get
            {
                var val = TheValue;
                if (_children != null)
                {
                    foreach (var child in _children)
                        if (!Equals(child.TheValue, val)) return null;
                }
                return val;
            }
            set
            {
                if (_isDisposed || value == null) return;
                if (Equals(Value, value)) return;

                BeginTransaction();
                TheValue = value.Value;
                if (_children != null)
                {
                    foreach (var child in _children)
                        child.TheValue = value.Value;
                }
                EndTransaction();
                InvokeValueChanged();
            }
        }

        public override string ValueText
        {
            get
            {
                var val = Value;
                _valueText = val == null ? null : val.Value.ToString();
                return _valueText;
            }
            set { }
        }

        public override bool IsReadOnly
        {
            get
            {
                // Children whose flag differs make the row read-only.
                if (_children != null)
                {
                    foreach (var child in _children)
                        if (_isReadOnly != child.IsReadOnly) return true;
                }
                return _isReadOnly;
            }
            set { base.IsReadOnly = value; }
        }

        public override void AddChild(XProperty child)
        {
            // Only rows of the very same type are taken.
            if (child.GetType() != GetType()) return;
            if (_children == null) _children = new List<XProperty<T>>();
            (child as XProperty<T>)._parent = this;
            _children.Add(child as XProperty<T>);
        }

        protected void BeginTransaction()
        {
            if (Parent == null && Source is Element)
                (Source as Element).Document.BeginTransaction();
        }

        protected void EndTransaction()
        {
            if (Parent == null && Source is Element)
                (Source as Element).Document.EndTransaction();
        }
    }

    /// <summary>
    /// A yes/no row.
    /// </summary>
    public class XBoolProperty : XProperty<bool>
    {
        public override string ValueText
        {
            get { return base.ValueText; }
            set
            {
                bool val;
                if (bool.TryParse(value, out val)) Value = val;
            }
        }
    }
}
