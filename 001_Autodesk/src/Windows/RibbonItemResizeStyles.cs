using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// How the ribbon layout may resize an item.
    /// </summary>
    [PublicApi]
    [Flags]
    public enum RibbonItemResizeStyles
    {
        /// <summary>
        /// No restriction: the layout may resize the item.
        /// </summary>
        None = 0,

        /// <summary>
        /// The item keeps its size.
        /// </summary>
        NoResize = 1
    }
}
