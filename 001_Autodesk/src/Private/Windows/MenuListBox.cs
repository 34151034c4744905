using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The list of an application menu: a MenuListBoxItem for each item, grouped by the item's
    /// group with the pinned items first (CustomGroupSort); each group sits in a MenuGroupExpander
    /// that keeps its state in <see cref="ExpandStatusKeeper"/>. At most one item has its submenu
    /// open, <see cref="SelectedListBoxItem"/>.
    /// </summary>
    internal class MenuListBox : ListBox
    {
        private readonly GroupExpandStatusKeeper mExpandStatusKeeper = new GroupExpandStatusKeeper();

        public MenuListBox()
        {
            GroupStyle.Add((GroupStyle)RibbonUtil.GetGenericResourceStrict("MenuListBoxGroupStyle"));
        }

        /// <summary>
        /// Gets or sets the item whose submenu is open.
        /// </summary>
        internal MenuListBoxItem SelectedListBoxItem { get; set; }

        /// <summary>
        /// Gets the expanded state of the groups, by group name.
        /// </summary>
        public GroupExpandStatusKeeper ExpandStatusKeeper
        {
            get { return mExpandStatusKeeper; }
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new MenuListBoxItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is MenuListBoxItem;
        }

        /// <summary>
        /// Hands the list to the menu's pop-up, which gives it the keyboard focus when it opens.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            MenuPopup popup = RibbonUtil.GetAncestor(this, typeof(MenuPopup), true) as MenuPopup;
            if (popup != null)
                popup.KeyboardFocusableElement = this;
        }

        /// <summary>
        /// Sorts and groups the items; pinning or renaming an item moves it at once.
        /// </summary>
        protected override void OnItemsSourceChanged(IEnumerable oldValue, IEnumerable newValue)
        {
            base.OnItemsSourceChanged(oldValue, newValue);

            ListCollectionView view = CollectionViewSource.GetDefaultView(newValue) as ListCollectionView;
            if (view == null)
                return;

            view.CustomSort = new CustomGroupSort();
            view.GroupDescriptions.Clear();
            view.GroupDescriptions.Add(new MenuGroupDescription());
            view.LiveSortingProperties.Clear();
            view.LiveGroupingProperties.Clear();
            foreach (string name in new[] { ApplicationMenuItem.IsPinnedPropertyName, ApplicationMenuItem.GroupNamePropertyName, ApplicationMenuItem.PinOrderPropertyName, RibbonItem.TextPropertyName })
            {
                view.LiveSortingProperties.Add(name);
                view.LiveGroupingProperties.Add(name);
            }
            view.IsLiveSorting = true;
            view.IsLiveGrouping = true;
        }

        /// <summary>
        /// Groups an application menu item under "Pinned" while it is pinned, else under its group.
        /// </summary>
        private class MenuGroupDescription : GroupDescription
        {
            public override object GroupNameFromItem(object item, int level, CultureInfo culture)
            {
                ApplicationMenuItem menuItem = item as ApplicationMenuItem;
                return menuItem != null ? menuItem.GroupNameInternal : string.Empty;
            }
        }
    }
}
