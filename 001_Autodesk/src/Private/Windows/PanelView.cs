using System;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Lays out the item views of a panel, or of a row panel, in rows: the items of a row side by
    /// side, and a new row after each <see cref="RibbonRowBreak"/>. It is the items panel of the
    /// panel views, so its DataContext is the panel (or the row panel) whose items it shows.
    /// </summary>
    [PrivateUseOnly]
    public class PanelView : Panel
    {
        /// <summary>
        /// Measures the items with all the room they want; the size is that of the widest row by
        /// the rows' heights added up.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize)
        {
            Size infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
            double width = 0, height = 0, rowWidth = 0, rowHeight = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(infinite);
                if (IsRowBreak(child))
                {
                    width = Math.Max(width, rowWidth);
                    height += rowHeight;
                    rowWidth = rowHeight = 0;
                    continue;
                }
                rowWidth += child.DesiredSize.Width;
                rowHeight = Math.Max(rowHeight, child.DesiredSize.Height);
            }
            return new Size(Math.Max(width, rowWidth), height + rowHeight);
        }

        /// <summary>
        /// Places the items row by row, each row as high as its highest item.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            double y = 0;
            int rowStart = 0;
            for (int i = 0; i <= InternalChildren.Count; i++)
            {
                if (i < InternalChildren.Count && !IsRowBreak(InternalChildren[i]))
                    continue;

                double x = 0, rowHeight = 0;
                for (int j = rowStart; j < i; j++)
                    rowHeight = Math.Max(rowHeight, InternalChildren[j].DesiredSize.Height);
                for (int j = rowStart; j < i; j++)
                {
                    UIElement child = InternalChildren[j];
                    child.Arrange(new Rect(x, y, child.DesiredSize.Width, rowHeight));
                    x += child.DesiredSize.Width;
                }
                if (i < InternalChildren.Count)
                    InternalChildren[i].Arrange(new Rect(0, y + rowHeight, 0, 0));
                y += rowHeight;
                rowStart = i + 1;
            }
            return finalSize;
        }

        private static bool IsRowBreak(UIElement child)
        {
            FrameworkElement element = child as FrameworkElement;
            return element != null && element.DataContext is RibbonRowBreak;
        }
    }
}
