/*
 * Picks the container style for gallery menu entries: separators get the separator style from the
 * generic resources, and every other item gets the shared gallery and combo item style.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    internal class GalleryControlMenuItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is RibbonSeparator)
                return (Style)RibbonUtil.GetGenericResourceStrict("DropDownListItemSeparatorStyle");

            return (Style)RibbonUtil.GetGenericResourceStrict("GalleryAndComboMenuItemStyle");
        }
    }
}
