using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// A grey place holder item that is used when dragging
    /// </summary>
    internal class RibbonDragDropPlaceholder : RibbonCompositeItem
    {		
        public RibbonDragDropTheme CurrentTheme { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="baseElement">base element which is the initial item the mouse clicked</param>
        public RibbonDragDropPlaceholder(FrameworkElement baseElement)
            : base()
        {
            Content = Private.Windows.RibbonUtil.GetGenericResourceStrict("RibbonDragDropPlaceholder") as DataTemplate;

            // Zeroing the minimums lets the explicit Width and Height below take effect even when
            // they are smaller than the inherited minimum sizes.
            this.MinHeight = 0;
            this.MinWidth = 0;
            // Measures the inner RibbonItemControl when one exists, because the outer element may
            // include extra chrome; otherwise it falls back to the grabbed element itself.
            var grabControl = Private.Windows.RibbonUtil.FindVisualChild<RibbonItemControl>(baseElement) ?? baseElement;

            // A separator is thin and short, so its own height would leave a sliver; using the
            // button minimum height keeps the drop target a usable size.
            if (baseElement.DataContext is RibbonSeparator) // When grabbing a separator, use the height of a button
            {
                Width = grabControl.ActualWidth;
                Height = Private.Windows.RibbonWidgetUIResource.RibbonButtonMinHeight;
            }
            else // Match the size of what we are grabbing
            {
                Width = grabControl.ActualWidth;
                Height = grabControl.ActualHeight;
            }

            // The placeholder keeps the grabbed size while dragging and is never resized by the
            // ribbon layout.
            ResizeStyle = RibbonItemResizeStyles.NoResize;
        }
    }
}
