using System.Windows.Controls.Primitives;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The button of a tab in the ribbon's tab bar; its DataContext is the tab. It shows checked
    /// while the tab is active, and a click makes the tab active.
    /// </summary>
    [PrivateUseOnly]
    public class RibbonTabButton : ToggleButton
    {
        /// <summary>
        /// Leaves IsChecked alone: it follows the tab.
        /// </summary>
        protected override void OnToggle()
        {
        }

        /// <summary>
        /// Makes the tab active and closes the overflow list the button may be in.
        /// </summary>
        protected override void OnClick()
        {
            base.OnClick();

            RibbonTab tab = DataContext as RibbonTab;
            if (tab != null)
                tab.IsActive = true;

            RibbonTabList tabList = RibbonUtil.GetAncestor(this, typeof(RibbonTabList), true) as RibbonTabList;
            if (tabList != null)
                tabList.IsOverflowOpen = false;
        }
    }
}
