namespace Core.Views.Presenters
{
    using System;

    /// <summary>
    /// Names an element type and a view type as strings.
    /// </summary>
    public class XElementPresenterAttribute : Attribute
    {
        public string ElementType { get; set; }
        public string ViewType { get; set; }
    }
}
