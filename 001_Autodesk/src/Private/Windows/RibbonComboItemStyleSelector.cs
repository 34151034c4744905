/*
 * Chooses combo box item container styles by item type. A RibbonSeparator gets the shared
 * drop-down separator style, and anything else gets the combo item style, each fetched by key from
 * the generic resources.
 */
using System.Windows.Controls;
using System.Windows;

namespace Autodesk.Private.Windows
{
    internal class RibbonComboItemStyleSelector : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            Style found = null;
            if (item is Autodesk.Windows.RibbonSeparator)
            {
                found = (Style)RibbonUtil.GetGenericResourceStrict("DropDownListItemSeparatorStyle");
            }
            else
            {
                found = (Style)RibbonUtil.GetGenericResourceStrict("RibbonComboItemStyle");
            }
            return found;
        }

    }
}
