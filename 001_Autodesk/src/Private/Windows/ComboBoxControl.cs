using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The combo box of a RibbonCombo; its drop-down is a ComboBoxVirtualizingPanel, which widens
    /// itself to the longest item text. A click on an item of the drop-down, or Enter (on the item
    /// highlighted in the open drop-down, or on the text typed), runs the combo's command once the
    /// combo holds the item chosen and the text.
    /// </summary>
    internal class ComboBoxControl : ComboBox
    {
        public ComboBoxControl()
        {
            // handled releases too: the item selects itself and closes the drop-down on its release
            AddHandler(MouseLeftButtonUpEvent, new MouseButtonEventHandler(OnItemMouseUp), true);
            // handled keys too: Enter in the open drop-down closes it, selects the highlighted
            // item and marks the key handled (an editable box does so on the preview); in the
            // closed editable box it leaves the text typed. The command runs after either.
            AddHandler(KeyDownEvent, new KeyEventHandler(OnEnterKeyDown), true);
        }

        private void OnEnterKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter && (e.Handled || IsEditable))
                Execute();
        }

        private void OnItemMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (ContainerFromElement(this, e.OriginalSource as DependencyObject) is ComboBoxItem)
                Execute();
        }

        private void Execute()
        {
            RibbonCombo combo = DataContext as RibbonCombo;
            if (combo != null)
                combo.Execute();
        }
    }
}
