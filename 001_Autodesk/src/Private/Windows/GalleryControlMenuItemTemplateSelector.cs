/*
 * Gives ribbon items the gallery menu item template from the generic resources, while any other
 * item falls back to the template the base selector returns.
 */
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    internal class GalleryControlMenuItemTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is RibbonItem)
                return (DataTemplate)RibbonUtil.GetGenericResourceStrict("GalleryMenuItemTemplate");

            return base.SelectTemplate(item, container);
        }
    }
}
