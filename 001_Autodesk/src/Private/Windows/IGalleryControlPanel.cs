using System.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A gallery items panel that lays its items out in rows of one height, so that a
    /// GalleryControlScrollViewer can snap its height to whole rows.
    /// </summary>
    internal interface IGalleryControlPanel
    {
        /// <summary>
        /// Gets whether the items have been measured, so that ItemHeight holds.
        /// </summary>
        bool HasValidItemSize { get; }

        /// <summary>
        /// Gets the size of all rows together.
        /// </summary>
        Size ItemsExtent { get; }

        /// <summary>
        /// Gets the height of one row.
        /// </summary>
        double ItemHeight { get; }
    }
}
