using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Template selector for each item in the ribbon list view.
    /// </summary>
    internal class RibbonListButtonItemStyleSelector : StyleSelector
    {
        /// <summary>
        /// Implementation of the StyleSelector
        /// </summary>
        /// <param name="item"></param>
        /// <param name="container"></param>
        /// <returns></returns>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style found = null;
            // Separators get the shared drop-down separator style so they look the same in every
            // ribbon list.
            if (item is RibbonSeparator)
            {
                found = (Style)RibbonUtil.GetGenericResourceStrict("DropDownListItemSeparatorStyle");
            }
            else
            {
                // All other items, whatever their RibbonItem subtype, share one base list item
                // style.
                found = (Style)RibbonUtil.GetGenericResourceStrict("RibbonListButtonListItemStyleBase");
            }
            return found;
        }
    }
}
