/*
 * Gives each RibbonItem in a radio button group the shared radio button item template. Separators,
 * null and non-ribbon objects go to the base selector.
 */
using System.Windows.Controls;
using System.Windows;

namespace Autodesk.Private.Windows
{
    internal class RibbonRadioButtonGroupItemTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            if (!(item is Autodesk.Windows.RibbonSeparator) && item is Autodesk.Windows.RibbonItem)
            {
                template = (DataTemplate)RibbonUtil.GetGenericResourceStrict("RadioButtonGroupItemTemplate");
            }
            else
            {
                // The stock DataTemplateSelector returns null here, so these items get the
                // control's default presentation.
                template = base.SelectTemplate(item, container);
            }
            return template;
        }
    }
}
