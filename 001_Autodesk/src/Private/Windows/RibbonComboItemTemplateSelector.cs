using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Template selector for the items of a RibbonCombo. The box of the ComboBoxControl shows the
    /// current item with the combo's SelectionBoxItemTemplate while it has one; the drop-down, and
    /// a box without one, show the item's text.
    /// </summary>
    internal class RibbonComboItemTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // the box is a content presenter in the template of the ComboBoxControl itself; an
            // item of the drop-down is one in the template of its ComboBoxItem
            FrameworkElement presenter = container as FrameworkElement;
            ComboBoxControl comboBox = (presenter != null) ? presenter.TemplatedParent as ComboBoxControl : null;
            RibbonCombo combo = (comboBox != null) ? comboBox.DataContext as RibbonCombo : null;
            if (combo != null && combo.SelectionBoxItemTemplate != null)
                return combo.SelectionBoxItemTemplate;

            return (DataTemplate)RibbonUtil.GetGenericResourceStrict("RibbonComboItemTemplate");
        }
    }
}
