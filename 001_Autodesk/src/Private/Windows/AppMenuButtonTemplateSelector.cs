using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents the Selector that decides the DataTemplate for the RibbonAppMenuButton
    /// </summary>
    [PrivateUseOnly]
    internal class AppMenuButtonTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Return the Data Template based on the content of the RibbonButton.Text.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            string itemText = item as string;

            // Only a string holding a visible character selects the text template; null, a
            // non-string item, empty or whitespace-only text all fall back to the image template.
            if (!string.IsNullOrWhiteSpace(itemText))
            {
                // The result is null if the resource is not a DataTemplate.
                return RibbonUtil.GetGenericResourceStrict("AppMenuButtonTextTemplate") as DataTemplate;
            }

            return RibbonUtil.GetGenericResourceStrict("AppMenuButtonImageTemplate") as DataTemplate;
        }
    }
}
