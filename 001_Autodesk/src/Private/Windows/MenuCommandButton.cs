using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The button of an application menu item. A click, or its key tip, runs the item and closes
    /// the menu; an item that is not split and has sub items opens or closes its submenu instead.
    /// </summary>
    internal class MenuCommandButton : KeyboardActivatableButton
    {
        protected override void OnClick()
        {
            base.OnClick();

            ApplicationMenuItem menuItem = DataContext as ApplicationMenuItem;
            if (menuItem != null && menuItem.HasItems && !menuItem.IsSplit)
            {
                MenuListBoxItem listBoxItem = RibbonUtil.GetAncestor(this, typeof(MenuListBoxItem)) as MenuListBoxItem;
                if (listBoxItem != null)
                    listBoxItem.ToggleSubMenu();
                return;
            }

            RibbonCommandItem item = DataContext as RibbonCommandItem;
            if (item != null)
                item.Execute();
            ComponentManager.ApplicationMenu.IsOpen = false;
        }
    }
}
