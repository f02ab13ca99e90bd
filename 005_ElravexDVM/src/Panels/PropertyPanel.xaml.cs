using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;

namespace Elravex.DVM.Panels
{
    /// <summary>
    /// Right-hand pane of the wiring diagram; it shows what its data context (the wiring panel's
    /// view model) offers.
    /// </summary>
    public partial class PropertyPanel : UserControl
    {
        public PropertyPanel()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// A read-only row is shown disabled: true becomes false and back.
    /// </summary>
    public class NotConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }
    }
}
