using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    [PrivateUseOnly]
    /// <summary>
    /// Draws a blue outline around the selected ribbon item in edit mode
    ///</summary>
    public class SelectedItemAdorner : Adorner
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="adornedElement">The element being adorned.</param>
        [PrivateUseOnly]
        public SelectedItemAdorner(UIElement adornedElement) : base(adornedElement)
        {
        }

        /// <summary>
        /// Called when this adorner needs rendering.
        /// </summary>
        /// <param name="drawingContext">Drawing context to use.</param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (AdornedElement == null)
            {
                return;
            }

            RibbonItem item = null;
            // Non-FrameworkElement targets have no DataContext, so item stays null and the method
            // returns below.
            FrameworkElement adorned = AdornedElement as FrameworkElement;
            if (adorned != null)
            {
                item = adorned.DataContext as RibbonItem;
            }

            // Only items flagged for editing get an outline; any other data context draws nothing.
            if (item == null || !item.IsSelectedForEditing)
            {
                return;
            }

            Rect rect = new Rect(adorned.DesiredSize);

            // DesiredSize can be zero when the element was never measured or was collapsed; each
            // axis then falls back separately to its rendered size, so a 0x30 desired size with
            // ActualWidth 80 gives an 80x30 outline.
            if (rect.Width == 0)
            {
                rect.Width = adorned.ActualWidth;
            }
            if (rect.Height == 0)
            {
                rect.Height = adorned.ActualHeight;
            }
            // The 2-unit pen is centred on the rectangle edge, so half the outline falls outside
            // the element's bounds.
            Pen pen = new Pen(new SolidColorBrush(Colors.Blue), 2);
            drawingContext.DrawRectangle(null, pen, rect);
        }
    }
}
