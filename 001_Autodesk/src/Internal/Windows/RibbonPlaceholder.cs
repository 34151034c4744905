using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Autodesk.Windows;
using Autodesk.Private.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// A place holder item that is used when dragdrop is being done
    /// </summary>
    public class RibbonPlaceholder : RibbonCompositeItem
    {
        public RibbonDragDropTheme CurrentTheme { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        public RibbonPlaceholder()
            : base()
        {
            Content = RibbonUtil.GetGenericResourceStrict("RibbonPlaceholder") as DataTemplate;
            MinHeight = 0;
            MinWidth = 0;

            // Without a source item to copy, the placeholder takes the smallest button size.
            this.Width = RibbonWidgetUIResource.RibbonButtonMinWidth;
            this.Height = RibbonWidgetUIResource.RibbonButtonMinHeight;
            // The theme is copied from the shared drag-drop overlay at construction time, so later
            // theme changes are not picked up here.
            CurrentTheme = RibbonDragDropOverlay.CurrentTheme;
        }
    }
}
