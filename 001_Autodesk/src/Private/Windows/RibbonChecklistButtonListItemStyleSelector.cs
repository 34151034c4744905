/*
 * Chooses the item container style for a checklist button's list. Separators get the drop-down
 * separator style that the other ribbon lists also use, and every other item gets the checklist
 * item style. Both styles are fetched by key from the generic ribbon resources.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    internal class RibbonChecklistButtonListItemStyleSelector : StyleSelector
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
            if (item is RibbonSeparator)
            {
                found = (Style)RibbonUtil.GetGenericResourceStrict("DropDownListItemSeparatorStyle");
            }
            else
            {
                // Every object that is not a separator, including null, falls through to this key.
                found = (Style)RibbonUtil.GetGenericResourceStrict("RibbonChecklistButtonListItemStyle");
            }
            return found;
        }
    }
}
