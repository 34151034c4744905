using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Template selector for updating the DataTemplate applied to items in a list button.
    /// Since all the items have to be the same type (RibbonItem) the template needs include
    /// all possible items. The template selector sets all the content presenters except
    /// 1 hidden based on the specific type of RibbonItem. 
    /// </summary>
    internal class RibbonListButtonItemTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Called when a RibbonListButton item wants to apply a new template.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="container"></param>
        /// <returns></returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate template = null;
            // RibbonMenuItem is tested first because a menu item may also match the command item
            // check below; swapping the order would give menu items the plain checklist template.
            if (item is RibbonMenuItem)
            {
                // The strict lookup is used so a missing template resource surfaces at once
                // instead of leaving the item blank.
                template = (DataTemplate)RibbonUtil.GetGenericResourceStrict("ListButtonItemTemplate_ChecklistView_MenuItem");
            }
            else if (item is RibbonCommandItem)
            {
                template = (DataTemplate)RibbonUtil.GetGenericResourceStrict("ListButtonItemTemplate_ChecklistView");
            }
            else
            {
                // Other items fall back to the default selection, which returns no template.
                template = base.SelectTemplate(item, container);
            }
            return template;
        }
    }
}
