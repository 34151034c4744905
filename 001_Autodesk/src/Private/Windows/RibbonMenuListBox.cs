/*
 * Turns choosing a MenuItem in this list box into a click by raising MenuItem.ClickEvent on it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    internal class RibbonMenuListBox : ListBox
    {
        public RibbonMenuListBox()
        {
            this.SelectionChanged += RibbonMenuListBox_SelectionChanged;
        }

        private void RibbonMenuListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is used, and any other added items are ignored. A
            // selection change that only removes items does nothing.
            if ((e.AddedItems != null) && (e.AddedItems.Count > 0))
            {
                // Try to see if the MenuItem can be invoked.
                MenuItem menuItem = e.AddedItems[0] as MenuItem;
                if (menuItem != null)
                {
                    menuItem.RaiseEvent(new RoutedEventArgs(MenuItem.ClickEvent));
                }
            }
        }
    }
}
