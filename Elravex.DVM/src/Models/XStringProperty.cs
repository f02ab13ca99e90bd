/*
 * Defines string-valued editor properties whose value is read and written through delegates on
 * Source. A property can group children of the same type, so one editor can show and set a shared
 * value across many objects: the value reads as null when they differ, and a set goes to all of
 * them inside one document transaction opened by the top-level property. Derived types add
 * combo-box items, or build a custom UI element lazily and dispose it with the property, including
 * an editable combo box kept in sync with Value.
 */
using Core.Documents;
using System;
using System.Collections.Generic;

namespace Elravex.DVM.Models
{
    public class XStringProperty : XProperty
    {
        public Func<object, string> GetValue;
        public Action<object, string> SetValue;

        string _value;
        public XStringProperty Parent { get { return _parent; } }
        /// <summary>
        /// Reading ValueText mirrors Value, and setting it goes through Value when the text
        /// changes.
        /// </summary>
        public override string ValueText { get { _valueText = Value; return _valueText; } set { if (_valueText == value) return; Value = _valueText = value; } }

        public string TheValue
        {
            get
            {
                // Reads only this property's own source, ignoring children; with no GetValue it is
                // null.
                if (GetValue != null)
                    return GetValue(Source);
                return null;
            }
            set
            {
                if (SetValue != null)
                    SetValue(Source, value);
            }
        }

        public string Value
        {
            get
            {
                _value = TheValue;

                // A mixed selection reads as null. For example, an own value of "A" with children
                // "A" and "B" gives null.
                if (Children != null)
                {
                    foreach (var child in Children)
                        if (_value != child.TheValue)
                            return null;
                }

                return _value;
            }
            set
            {
                // Sets after disposal, and sets that would not change the combined value, are
                // ignored.
                if (_isDisposed) return;

                if (Value == value)
                    return;

                BeginTransaction();

                // Children are set through TheValue, not Value, so they open no transactions of
                // their own and the single top-level transaction covers every write.
                TheValue = value;
                if (Children != null)
                {
                    foreach (var child in Children)
                        child.TheValue = value;

                }
                EndTransaction();
            }
        }

        private int _maxLength = 100;
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; InvokePropertyChanged("MaxLength"); } }

        protected void EndTransaction()
        {
            // Only a parentless property whose Source is a document Element opens and closes a
            // transaction, so nested properties never nest transactions.
            if (Parent == null)
            {
                if (Source is Core.Documents.Element)
                    (Source as Core.Documents.Element).Document.EndTransaction();
            }
        }

        protected void BeginTransaction()
        {
            if (Parent == null)
            {
                if (Source is Core.Documents.Element)
                    (Source as Core.Documents.Element).Document.BeginTransaction();
            }
        }

        XStringProperty _parent;

        List<XStringProperty> _children;
        public List<XStringProperty> Children { get { return _children; } }

        public override bool IsReadOnly
        {
            get
            {
                // Reports read-only when any child's flag differs from this property's own flag,
                // as well as when its own flag is set.
                if (Children != null)
                {
                    foreach (var child in Children)
                        if (_isReadOnly != child.IsReadOnly)
                            return true;
                }
                return _isReadOnly;
            }
            set { base.IsReadOnly = value; }
        }

        public override void AddChild(XProperty child)
        {
            // Only a child of exactly the same runtime type is accepted; others are silently
            // dropped. The list is created on the first add.
            if (child.GetType() != GetType())
                return;
            if (_children == null)
                _children = new List<XStringProperty>();
            (child as XStringProperty)._parent = this;
            Children.Add(child as XStringProperty);
        }
    }

    public class XComboboxProperty : XStringProperty
    {
        public Func<XComboboxProperty, IEnumerable<string>> GetItems;

        IEnumerable<string> _items;
        public IEnumerable<string> Items
        {
            // While GetItems is set, it overrides whatever was assigned to Items.
            get { if (GetItems != null) return GetItems(this); else return _items; }
            set { _items = value; InvokePropertyChanged("Items"); }
        }
    }

    public class XStringPropertyCustomUI : XStringProperty
    {
        object _uiElement;
        public Func<XStringPropertyCustomUI, object> CreateUI;

        /// <summary>
        /// The UI is built once, on first access, and cached until disposal.
        /// </summary>
        public object CustomUI { get { if (_uiElement == null && CreateUI != null) _uiElement = CreateUI(this); return _uiElement; } }

        protected override void OnDisposing()
        {
            if (_uiElement is IDisposable)
                ((IDisposable)_uiElement).Dispose();
            _uiElement = null;
            base.OnDisposing();
        }
    }

    public class XStringPropertyEditableComboBox : XStringPropertyCustomUI
    {
        public Func<System.Collections.IEnumerable> GetItems;

        public XStringPropertyEditableComboBox()
        {
            // Builds a two-column grid with the label in a 1-star column and an editable combo box
            // in a 2-star column. The items come from GetItems once, when the UI is built.
            CreateUI = fui_ =>
            {
                var label = new System.Windows.Controls.TextBlock() { Text = Label + ":", HorizontalAlignment = System.Windows.HorizontalAlignment.Right, VerticalAlignment = System.Windows.VerticalAlignment.Center };

                var items = GetItems != null ? GetItems() : null;
                var cbox = new System.Windows.Controls.ComboBox() { Margin = new System.Windows.Thickness(4, 2, 4, 2), IsEditable = true, IsReadOnly = false, ItemsSource = items, Text = fui_.Value };
                // A "Value" change notification pushes the current value into the box text.
                fui_.PropertyChanged += (o, e) =>
                {
                    if (e.PropertyName == "Value")
                        cbox.Text = fui_.Value;
                };
                // Typed text is committed on focus loss or Return, and only when it differs;
                // choosing an item commits it at once.
                cbox.LostFocus += (o, e) => { if (fui_.Value != cbox.Text) fui_.Value = cbox.Text; };
                cbox.KeyDown += (o, e) => { if (e.Key == System.Windows.Input.Key.Return) { if (fui_.Value != cbox.Text) fui_.Value = cbox.Text; } };
                cbox.SelectionChanged += (o, e) => { if (cbox.SelectedItem != null) fui_.Value = cbox.SelectedItem as string; };
                cbox.SetValue(System.Windows.Controls.Grid.ColumnProperty, 1);
                var grid = new System.Windows.Controls.Grid()
                {
                    Margin = new System.Windows.Thickness(2),
                    ColumnDefinitions = 
                    {
                        new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star)},
                        new System.Windows.Controls.ColumnDefinition(){ Width = new System.Windows.GridLength(2, System.Windows.GridUnitType.Star)},
                    },
                    Children = 
                    {
                        label, cbox
                    }
                };
                return grid;
            };
        }
    }

    public class XPropertyCustomUI : XProperty
    {
        object _uiElement;
        public Func<XPropertyCustomUI, object> CreateUI;

        /// <summary>
        /// Built lazily and disposed the same way as in XStringPropertyCustomUI.
        /// </summary>
        public object CustomUI { get { if (_uiElement == null && CreateUI != null) _uiElement = CreateUI(this); return _uiElement; } }

        protected override void OnDisposing()
        {
            if (_uiElement is IDisposable)
                ((IDisposable)_uiElement).Dispose();
            _uiElement = null;
            base.OnDisposing();
        }
    }
}
