namespace Autodesk.Windows
{
    /// <summary>
    /// The kinds of <see cref="RibbonListButton"/>.
    /// </summary>
    [PublicApi]
    public enum RibbonListButtonStyle
    {
        /// <summary>
        /// A <see cref="RibbonSplitButton"/>.
        /// </summary>
        SplitButton,

        /// <summary>
        /// A <see cref="RibbonMenuButton"/>.
        /// </summary>
        MenuButton,

        /// <summary>
        /// A <see cref="RibbonChecklistButton"/>.
        /// </summary>
        ChecklistButton
    }
}
