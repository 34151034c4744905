/*
 * Lays out the toolbar's overflow items in rows that wrap at a chosen width, and forwards key tip
 * changes and right-clicks to the owning toolbar. Measuring is left to StackPanel. ArrangeOverride
 * walks the children left to right and closes a row whenever the next child would not fit.
 * ArrangeLine then places that row's children side by side at the row's height. The owning
 * ToolBarControl is found through TemplatedParent, either directly or through an ItemsPresenter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Windows;
using Autodesk.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    internal class ToolBarControlOverflowPanel : StackPanel
    {
        #region Variables

        /// <summary>
        /// Defaults to positive infinity, so no limit beyond the arrange width applies until a
        /// value is set; changes trigger a new measure and a parent arrange.
        /// </summary>
        internal static readonly DependencyProperty WrapWidthProperty =
            DependencyProperty.Register("WrapWidth", typeof (double), typeof (ToolBarControlOverflowPanel),
                new FrameworkPropertyMetadata(Double.PositiveInfinity,
                    FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public double WrapWidth
        {
            get { return (double)GetValue(WrapWidthProperty); }
            set { SetValue(WrapWidthProperty, value); }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Resolves the owner whether the panel sits directly in the ToolBarControl template or
        /// inside an ItemsPresenter of it; returns null otherwise.
        /// </summary>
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

        #region Internal Methods

        /// <summary>
        /// This checks TemplatedParent directly rather than using the ToolBarControl property, so
        /// it does nothing when the panel is hosted through an ItemsPresenter.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            ToolBarSource toolBarSource = DataContext as ToolBarSource;
            ToolBarControl toolbarControl = TemplatedParent as ToolBarControl;
            if (toolBarSource == null || toolbarControl == null)
                return;

            if (e.Property.Name.Equals("IsItemKeyTipActive"))
            {
                // The true argument marks these as overflow key tips, unlike the false passed by
                // ToolBarControlPanel.
                if ((bool)e.NewValue)
                    toolBarSource.ApplyToolBarKeyTip(toolbarControl, true);
                else
                    toolBarSource.RestoreRibbonItemKeyTip(toolbarControl, true);
            }
        }


        protected override void OnMouseRightButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonUp(e);

            if (ToolBarControl == null)
                return;

            // The menu is chosen for the ribbon item under the pointer, or with null when the
            // click hit no item.
            RibbonItem ri = null;
            FrameworkElement eSrc = e.OriginalSource as FrameworkElement;

            if (eSrc != null)
                ri = eSrc.DataContext as RibbonItem;

            ContextMenu = ToolBarControl.GetContextMenu(ri);
        }

        #endregion

        #region Protected methods

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            int firstInLine = 0;
            Size currentLineSize = new Size();
            double accumulatedHeight = 0.0;
            double totalTextDesiredWidth = 0;
            UIElementCollection children = Children;
            for (int i = 0; i < children.Count; i++)
            {
                totalTextDesiredWidth += children[i].DesiredSize.Width;
            }
            // Example: with the default WrapWidth, a bounds width of 100 and children totalling
            // 150, the wrap width is 150, so everything stays on one row; a WrapWidth of 120 caps
            // it at 120.
            double actualWrapWidth = Math.Min(WrapWidth, Math.Max(arrangeBounds.Width, totalTextDesiredWidth));

            for (int i = 0; i < children.Count; i++)
            {
                Size desiredSize = children[i].DesiredSize;

                // Example with a wrap width of 120 and children 50, 50, 50 wide: the first two
                // give 100, the third would reach 150, so children 0 and 1 become a row at y 0. If
                // the very first child is too wide, an empty row of height 0 is arranged first,
                // which places nothing.
                if (currentLineSize.Width + desiredSize.Width > actualWrapWidth)
                {
                    ArrangeLine(accumulatedHeight, currentLineSize.Height, firstInLine, i);

                    accumulatedHeight += currentLineSize.Height;
                    firstInLine = i;

                    // The child that did not fit starts the new row, and its size seeds that row's
                    // width and height.
                    currentLineSize = desiredSize;
                }
                else
                {
                    currentLineSize.Width += desiredSize.Width;
                    currentLineSize.Height = Math.Max(desiredSize.Height, currentLineSize.Height);
                }
            }

            // Places the last, still open row, which the loop never closes itself.
            ArrangeLine(accumulatedHeight, currentLineSize.Height, firstInLine, children.Count);

            // Reports the size from the measure pass, not the size the rows actually took.
            return DesiredSize;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Every child in the range gets the full row height, so shorter items are stretched or
        /// aligned within it.
        /// </summary>
        private void ArrangeLine(double y, double lineHeight, int start, int end)
        {
            double x = 0;
            UIElementCollection children = Children;
            for (int i = start; i < end; i++)
            {
                UIElement child = children[i];
                child.Arrange(new Rect(x, y, child.DesiredSize.Width, lineHeight));
                x += child.DesiredSize.Width;
            }
        }

        #endregion
    }
}
