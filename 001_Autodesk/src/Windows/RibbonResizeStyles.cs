using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// How the ribbon may shrink the items of a panel when room runs short.
    /// </summary>
    [PublicApi]
    [Flags]
    public enum RibbonResizeStyles
    {
        /// <summary>
        /// No restriction.
        /// </summary>
        None = 0,

        /// <summary>
        /// The text of the items stays shown.
        /// </summary>
        NeverHideText = 1,

        /// <summary>
        /// The images of the items keep their size.
        /// </summary>
        NeverChangeImageSize = 2
    }
}
