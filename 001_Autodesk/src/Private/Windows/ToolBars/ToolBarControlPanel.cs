/*
 * Measures the toolbar's items in a single row and, when they are wider than the space offered,
 * collapses items from the end and moves them into the owner's OverflowItems. MeasureOverride
 * first measures every child at unlimited width and totals the visible ribbon items. It then
 * removes items from the end until the rest fit, reserving room for the overflow button once, and
 * finally publishes whether anything overflowed. The owner is found through TemplatedParent,
 * either directly or through an ItemsPresenter. Without an owner, the base StackPanel measure runs
 * unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    internal class ToolBarControlPanel : StackPanel
    {
        #region Variables

        /// <summary>
        /// Room reserved for the overflow button on the first overflow: the smaller value when the
        /// customize button is visible, the larger one otherwise.
        /// </summary>
        private static readonly int mnOverflowButtonExtraWidth = 7;
        private static readonly int mnOverflowButtonWidth = 20;
        #endregion

        #region Internal Methods

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            ToolBarSource toolBarSource = DataContext as ToolBarSource;
            ToolBarControl toolbarControl = TemplatedParent as ToolBarControl;

            if (toolBarSource == null || toolbarControl == null)
                return;

            // The false argument marks these as main row key tips, unlike the true passed by the
            // overflow panel.
            if (e.Property.Name.Equals("IsItemKeyTipActive"))
            {
                if ((bool)e.NewValue)
                    toolBarSource.ApplyToolBarKeyTip(toolbarControl, false);
                else
                    toolBarSource.RestoreRibbonItemKeyTip(toolbarControl, false);
            }
        }


        protected override Size MeasureOverride(Size constraint)
        {
            ToolBarControl toolBarControl = ToolBarControl;
            if (toolBarControl == null)
                return base.MeasureOverride(constraint);

            Size totalSize = new Size(0, 0);
            Size childConstraintSize = new Size(Double.PositiveInfinity, constraint.Height);
            foreach (FrameworkElement child in InternalChildren)
            {
                RibbonItem item = child.DataContext as RibbonItem;

                // Children without a visible RibbonItem are still measured, but they add nothing
                // to the total.
                if (item == null || !item.IsVisible)
                {
                    child.Measure(childConstraintSize);
                    continue;
                }
                    
                // Items collapsed by an earlier pass are made visible again, so each measure
                // starts from the full set.
                child.Visibility = Visibility.Visible;

                // Gives each child as much size as is available
                child.Measure(childConstraintSize);

                totalSize.Width = totalSize.Width + child.DesiredSize.Width;

                totalSize.Height = Math.Max(child.DesiredSize.Height, totalSize.Height);
            }

            // Clean up any overflow before we start measuring
            toolBarControl.OverflowItems.Clear();

            bool isFirstOverflow = true;

            int index = InternalChildren.Count - 1;
            // Example: a constraint of 100 and three visible items 40 wide gives a total of 120.
            // The last item goes, which leaves 80, and the constraint drops to 80 when the
            // customize button is hidden, so the loop stops with one item in overflow.
            while (totalSize.Width > constraint.Width && index >= 0)
            {
                // If our control is bigger than our parent start looping through the panels from the end to find the first panel we can pull off to make room
                FrameworkElement child = InternalChildren[index--] as FrameworkElement;

                if (child != null)
                {
                    RibbonItem item = child.DataContext as RibbonItem;
                    if (item != null && item.IsVisible)
                    {
                        totalSize.Width = Math.Max(totalSize.Width - child.DesiredSize.Width, 0);

                        if (isFirstOverflow)
                        {
                            // Make room for the overflow button
                            double widthForOverflowControl = toolBarControl.Source.IsCustomizeButtonVisible
                                                                 ? mnOverflowButtonExtraWidth
                                                                 : mnOverflowButtonWidth;
                            // This reservation happens only once, however many items overflow.
                            constraint.Width = Math.Max(constraint.Width - widthForOverflowControl, 0);
                            isFirstOverflow = false;
                        }

                        child.Visibility = Visibility.Collapsed;
                        // Inserting at the front while walking backwards keeps OverflowItems in
                        // the same order as the toolbar.
                        toolBarControl.OverflowItems.Insert(0, item);
                    }
                }
            }
            
            // The read-only HasOverflowItems property is set through its key.
            toolBarControl.SetValue(ToolBarControl.HasOverflowItemsPropertyKey, toolBarControl.OverflowItems.Count > 0);

            // The height still counts items that were collapsed into overflow, because it was
            // taken before any were removed.
            return totalSize;
        }
        #endregion

        #region Private Methods
        private ToolBarControl ToolBarControl
        {
            get
            {
                ToolBarControl toolBarControl = TemplatedParent as ToolBarControl;
                if (toolBarControl == null)
                {
                    ItemsPresenter toolBarPresenter = TemplatedParent as ItemsPresenter;
                    if (toolBarPresenter != null)
                        toolBarControl = toolBarPresenter.TemplatedParent as ToolBarControl;
                }
                return toolBarControl;
            }
        }
        #endregion
    }
}
