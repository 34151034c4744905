namespace Autodesk.Windows
{
    /// <summary>
    /// The components that a level of key tips can belong to.
    /// </summary>
    [PublicApi]
    public enum KeyTipComponent
    {
        /// <summary>
        /// The ribbon: the first level of key tips.
        /// </summary>
        Ribbon,

        /// <summary>
        /// The application menu and its sub menus.
        /// </summary>
        ApplicationMenu
    }
}
