namespace Autodesk.Windows
{
    /// <summary>
    /// The kinds of <see cref="RibbonSeparator"/>.
    /// </summary>
    [PublicApi]
    public enum RibbonSeparatorStyle
    {
        /// <summary>
        /// A visible separator line.
        /// </summary>
        Line,

        /// <summary>
        /// Empty space between items.
        /// </summary>
        Spacer
    }
}
