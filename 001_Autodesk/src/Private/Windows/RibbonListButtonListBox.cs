using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The list in a list button's drop-down. Once an item ran, the drop-down closes (and the
    /// application menu, when the list is in it): an item whose view is a RibbonItemControl runs
    /// on a click on its button; a click elsewhere on a command item runs it here.
    /// </summary>
    internal class RibbonListButtonListBox : ListBox
    {
        public RibbonListButtonListBox()
        {
            // handled clicks too: the item views run their items and mark the click handled
            AddHandler(ButtonBase.ClickEvent, new RoutedEventHandler(OnItemClick), true);
        }

        /// <summary>
        /// Only a release the item itself did not handle runs it, so a button or check box in an
        /// item template keeps its own meaning.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            ListBoxItem container = ContainerFromElement(this, e.OriginalSource as DependencyObject) as ListBoxItem;
            RibbonCommandItem item = (container != null) ? ItemContainerGenerator.ItemFromContainer(container) as RibbonCommandItem : null;
            if (item != null)
            {
                item.Execute();
                CloseDropDown();
            }
        }

        // an item ran in its view; a drop-down button of an item only opens its submenu
        private void OnItemClick(object sender, RoutedEventArgs e)
        {
            ButtonBase button = e.OriginalSource as ButtonBase;
            if (e.Handled && button != null && button.Name != RibbonItemControl.DropDownButtonName)
                CloseDropDown();
        }

        private void CloseDropDown()
        {
            Popup popup = RibbonUtil.GetAncestor(this, typeof(Popup), true) as Popup;
            if (popup != null)
                popup.IsOpen = false;
            if (RibbonUtil.GetAncestor(this, typeof(MenuControl), true) != null)
                ComponentManager.ApplicationMenu.IsOpen = false;
        }
    }
}
