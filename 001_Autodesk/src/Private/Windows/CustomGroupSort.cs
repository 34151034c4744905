/*
 * Sorts application menu items for an IComparer-based sort. Null or non-item entries come first.
 * The pinned group comes ahead of every other group, and the other groups follow in name order.
 * Within one group, pinned items keep their pin order and all others sort by their text.
 */
using System.Collections;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    internal class CustomGroupSort : IComparer
    {
        private static readonly string PinnedGroupName = "Pinned";

        public int Compare(object x, object y)
        {
            ApplicationMenuItem menu1 = x as ApplicationMenuItem;
            ApplicationMenuItem menu2 = y as ApplicationMenuItem;

            // A null or non-ApplicationMenuItem entry sorts before a real item, and two such
            // entries count as equal.
            if (menu1 == null && menu2 != null)
            {
                return -1;
            }

            if (menu1 != null && menu2 == null)
            {
                return 1;
            }

            if (menu1 == null && menu2 == null)
            {
                return 0;
            }


            // The group decides first, so items are compared by their own properties only when
            // both sit in the same group.
            if (menu1.GroupNameInternal != menu2.GroupNameInternal)
            {
                return CompareGroupNameProperty(menu1, menu2);
            }

            return CompareItemProperty(menu1, menu2);

        }

        private int CompareGroupNameProperty(ApplicationMenuItem menu1, ApplicationMenuItem menu2)
        {
            if (menu1.GroupNameInternal == menu2.GroupNameInternal)
            {
                return 0;
            }

            // The pinned group goes ahead of any other group before names are compared, e.g.
            // "Pinned" against "Recent" returns -1.
            if (menu1.GroupNameInternal == PinnedGroupName)
            {
                return -1;
            }

            if (menu2.GroupNameInternal == PinnedGroupName)
            {
                return 1;
            }

            // Groups other than the pinned one order by a culture-sensitive string comparison of
            // their names.
            return menu1.GroupNameInternal.CompareTo(menu2.GroupNameInternal);
        }

        private int CompareItemProperty(ApplicationMenuItem menu1, ApplicationMenuItem menu2)
        {
            // Both items share a group here, so checking menu1 alone is enough. Pinned items keep
            // the order they were pinned in rather than an alphabetical order.
            if (menu1.GroupNameInternal == PinnedGroupName)
            {
                return menu1.PinOrder.CompareTo(menu2.PinOrder);
            }

            return menu1.Text.CompareTo(menu2.Text);
        }
    }
}
