namespace Core.Views.Presenters
{
    using System;

    /// <summary>
    /// Names an element type and a view type as strings.
    /// </summary>
    public class XElementPresenterAttribute : Attribute
    {
        public XElementPresenterAttribute() { }

        /// <summary>
        /// Presents the element type of the given class, under its class name.
        /// </summary>
        public XElementPresenterAttribute(Type elementType)
        {
            ElementType = elementType.Name;
        }

        public string ElementType { get; set; }
        public string ViewType { get; set; }
    }
}
