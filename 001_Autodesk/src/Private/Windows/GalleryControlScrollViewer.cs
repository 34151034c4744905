/*
 * A scroll viewer for gallery drop-downs that sizes its viewport height to whole rows of items and
 * scrolls one line per wheel event. Measuring finds the gallery panel inside the content and reads
 * its item height and items extent. It then sets the height either to the fixed Rows count or down
 * to the largest whole number of rows that fits the constraint.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;
using System.Windows.Input;
namespace Autodesk.Private.Windows
{
    internal class GalleryControlScrollViewer :ScrollViewer
    {
        internal Boolean UseSpecialScrollBar
        {
            get
            {
                return (Boolean)this.GetValue(UseSpecialScrollBarProperty);
            }
            set
            {
                this.SetValue(UseSpecialScrollBarProperty, value);
            }
        }

        public static readonly DependencyProperty UseSpecialScrollBarProperty = DependencyProperty.Register("UseSpecialScrollBar", typeof(Boolean), typeof(GalleryControlScrollViewer), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.None, null));

        public Int32 Rows
        {
            get
            {
                return (Int32)this.GetValue(RowsProperty);
            }
            set
            {
                this.SetValue(RowsProperty, value);
            }
        }

        /// <summary>
        /// Zero means no fixed row count, so the height is fitted to the constraint instead; a
        /// change re-measures and re-arranges this viewer and its parent.
        /// </summary>
        public static readonly DependencyProperty RowsProperty = DependencyProperty.Register("Rows", typeof(Int32), typeof(GalleryControlScrollViewer), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentArrange, null));

        protected override Size MeasureOverride(Size constraint)
        {

            Size measureSize = constraint;

            FrameworkElement content = Content as FrameworkElement;
            if (content == null)
                return base.MeasureOverride(constraint);

            IGalleryControlPanel panel = RibbonUtil.GetDescendantByType(content, typeof(IGalleryControlPanel)) as IGalleryControlPanel;
            // This first measure lays out the content, so the panel's item size and the content's
            // desired size are ready for the row calculation below.
            if (panel == null || !panel.HasValidItemSize)
                base.MeasureOverride(constraint);

            if (panel == null)
                panel = RibbonUtil.GetDescendantByType(content, typeof(IGalleryControlPanel)) as IGalleryControlPanel; //we need to do this again since measuring might apply the template...
            if (panel != null)
            {
                // offsetY is the part of the content's desired height that lies beyond the items'
                // extent, and it is added back on top of the rows.
                Double offsetY = Math.Max(content.DesiredSize.Height - panel.ItemsExtent.Height, 0);

                // With Rows 3, ItemHeight 20 and offsetY 10, the measured height becomes 70.
                if (Rows > 0)
                    measureSize.Height = panel.ItemHeight * Rows + offsetY;
                else if (!double.IsInfinity(measureSize.Height))
                {
                    //round down to the nearest multiple of ItemHeight
                    Int32 rows = Math.Max(0, (Int32)Math.Floor((measureSize.Height - offsetY) / panel.ItemHeight));
                    // For example, a height of 75 with offsetY 10 and ItemHeight 20 gives floor(65
                    // / 20) = 3 rows and a height of 70; an infinite height is left unchanged.
                    measureSize.Height = panel.ItemHeight * rows + offsetY;
                }
            }

            return base.MeasureOverride(measureSize);
        }

        /// <summary>
        /// Each wheel event scrolls exactly one line whatever the size of its delta, and the base
        /// handler is not called.
        /// </summary>
        protected override void OnMouseWheel(MouseWheelEventArgs e)
        {
            if (e.Delta < 0)
                LineDown();
            else
                LineUp();
        }
    }
}
