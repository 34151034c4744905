namespace Autodesk.Private.Windows.ToolBars
{
    /// <summary>
    /// A custom selector to get the correct styles.
    /// </summary>
    internal class ToolBarHistoryButtonItemStyleSelector : RibbonListButtonItemStyleSelector
    {
        /// <summary>
        /// Performs a selection or creation of an item item style.
        /// </summary>
        /// <param name="item">The RibbonItem to select a style for.</param>
        /// <param name="container">The RibbonItem that contains the item.</param>
        public override System.Windows.Style SelectStyle(object item, System.Windows.DependencyObject container)
        {
            // Separators keep the base style so they still render as dividers inside the history
            // list.
            if (item is Autodesk.Windows.RibbonSeparator)
                return base.SelectStyle(item, container);

            // Every other item gets the same shared history list item style, fetched strictly, so
            // a missing resource is not silently ignored.
            System.Windows.Style style = (System.Windows.Style)RibbonUtil.GetGenericResourceStrict("ToolBarHistoryButtonListItemStyle");
            return style;
        }
    }
}
