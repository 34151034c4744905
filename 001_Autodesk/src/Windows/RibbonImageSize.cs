namespace Autodesk.Windows
{
    /// <summary>
    /// The image sizes of ribbon items.
    /// </summary>
    [PublicApi]
    public enum RibbonImageSize
    {
        /// <summary>
        /// The standard, small image.
        /// </summary>
        Standard,

        /// <summary>
        /// The large image.
        /// </summary>
        Large
    }
}
