using System;
using System.Globalization;
using System.Windows;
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

    /// <summary>
    /// The information of the selected element, the HTML page the main window builds for it, shown
    /// as a page in a WebBrowser, in the piping and the wiring panes: a new text is navigated to.
    /// </summary>
    public static class HtmlPage
    {
        public static readonly DependencyProperty HtmlProperty = DependencyProperty.RegisterAttached(
            "Html", typeof(string), typeof(HtmlPage), new PropertyMetadata(null, OnHtmlChanged));

        public static string GetHtml(DependencyObject obj) { return (string)obj.GetValue(HtmlProperty); }

        public static void SetHtml(DependencyObject obj, string value) { obj.SetValue(HtmlProperty, value); }

        static void OnHtmlChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            // NavigateToString refuses an empty text: no information is a blank page.
            var html = e.NewValue as string;
            (obj as WebBrowser)?.NavigateToString(string.IsNullOrEmpty(html) ? "<html></html>" : html);
        }
    }
}
