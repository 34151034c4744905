using System;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The items panel of a gallery: equal cells, each the size of the largest item, in rows of as
    /// many cells as the width holds. A GalleryControlScrollViewer around it snaps its height to
    /// whole rows.
    /// </summary>
    internal class GalleryControlPanel : Panel, IGalleryControlPanel
    {
        private Size mItemSize;
        private Size mItemsExtent;

        public bool HasValidItemSize
        {
            get { return mItemSize.Width > 0 && mItemSize.Height > 0; }
        }

        public Size ItemsExtent
        {
            get { return mItemsExtent; }
        }

        public double ItemHeight
        {
            get { return mItemSize.Height; }
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            mItemSize = new Size();
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                mItemSize.Width = Math.Max(mItemSize.Width, child.DesiredSize.Width);
                mItemSize.Height = Math.Max(mItemSize.Height, child.DesiredSize.Height);
            }

            int columns = GetColumns(availableSize.Width);
            int rows = (InternalChildren.Count + columns - 1) / columns;
            mItemsExtent = new Size(columns * mItemSize.Width, rows * mItemSize.Height);
            return mItemsExtent;
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            int columns = GetColumns(finalSize.Width);
            for (int i = 0; i < InternalChildren.Count; i++)
                InternalChildren[i].Arrange(new Rect(new Point(i % columns * mItemSize.Width, i / columns * mItemSize.Height), mItemSize));
            return finalSize;
        }

        // all items in one row while the width is unbounded
        private int GetColumns(double width)
        {
            if (mItemSize.Width <= 0 || double.IsInfinity(width))
                return Math.Max(1, InternalChildren.Count);
            return Math.Max(1, (int)(width / mItemSize.Width));
        }
    }
}
