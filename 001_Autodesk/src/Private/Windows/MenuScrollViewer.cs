/*
 * A scroll viewer that reports whether more content lies above or below the visible area. It does
 * this through two bool properties that are recomputed on every scroll change, so templates can
 * bind to them.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    #region MenuScrollViewer

    internal class MenuScrollViewer : ScrollViewer
    {

        /// <summary>
        /// Changing either flag re-arranges this viewer and re-measures and re-arranges its parent.
        /// That way, scroll buttons shown or hidden by these flags take effect in layout.
        /// </summary>
        public static readonly DependencyProperty CanScrollUpProperty =
           DependencyProperty.Register(nameof(CanScrollUp), typeof(bool), typeof(MenuScrollViewer),
                                       new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public static readonly DependencyProperty CanScrollDownProperty =
           DependencyProperty.Register(nameof(CanScrollDown), typeof(bool), typeof(MenuScrollViewer),
                                       new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsParentMeasure | FrameworkPropertyMetadataOptions.AffectsParentArrange));

        public bool CanScrollUp
        {
            get { return (bool)GetValue(CanScrollUpProperty); }
            set { SetValue(CanScrollUpProperty, value); }
        }

        public bool CanScrollDown
        {
            get { return (bool)GetValue(CanScrollDownProperty); }
            set { SetValue(CanScrollDownProperty, value); }
        }

        protected override void OnScrollChanged(ScrollChangedEventArgs e)
        {
            base.OnScrollChanged(e);
            // Example: with a ScrollableHeight of 120, an offset of 0 gives CanScrollUp false and
            // CanScrollDown true, and an offset of 120 gives the reverse. Content that fits leaves
            // ScrollableHeight at 0, so both flags are false.
            CanScrollUp = VerticalOffset > 0;
            CanScrollDown = VerticalOffset < ScrollableHeight;
        }
    }

        #endregion MenuScrollViewer
}
