namespace Autodesk.Windows
{
    /// <summary>
    /// The sizes a ribbon item can take.
    /// </summary>
    [PublicApi]
    public enum RibbonItemSize
    {
        /// <summary>
        /// The ordinary, small size.
        /// </summary>
        Standard,

        /// <summary>
        /// The large size, with the large image.
        /// </summary>
        Large
    }
}
