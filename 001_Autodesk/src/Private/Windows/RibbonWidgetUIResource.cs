using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The sizes, in device independent units, of the smallest ribbon controls; the item
    /// templates of the generic resources are built on them and the drag and drop rules estimate
    /// item sizes with them.
    /// </summary>
    [PrivateUseOnly]
    internal static class RibbonWidgetUIResource
    {
        /// <summary>
        /// The height of a standard button: a 16 unit image with 3 units around it. Three rows of
        /// them make the height of a panel.
        /// </summary>
        public const double RibbonButtonMinHeight = 22;

        /// <summary>
        /// The width of a standard button without text.
        /// </summary>
        public const double RibbonButtonMinWidth = 22;

        /// <summary>
        /// The room between the image and the text of a horizontal button.
        /// </summary>
        public const double HorizontalButtonTextMargin = 4;

        /// <summary>
        /// The least room the text of a button takes.
        /// </summary>
        public const double RibbonLabelWidth = 20;

        /// <summary>
        /// The width of a split list button without text: the button and its drop-down arrow.
        /// </summary>
        public const double RibbonListButtonWithSplitSize = 35;

        /// <summary>
        /// The width of a list button that is not split, without text: the button with its arrow.
        /// </summary>
        public const double RibbonListButtonWithNotSplitSize = 31;
    }
}
