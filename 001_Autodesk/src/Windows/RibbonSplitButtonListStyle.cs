namespace Autodesk.Windows
{
    /// <summary>
    /// The layouts of the pull-out list of a <see cref="RibbonSplitButton"/>.
    /// </summary>
    [PublicApi]
    public enum RibbonSplitButtonListStyle
    {
        /// <summary>
        /// A plain list.
        /// </summary>
        List
    }
}
