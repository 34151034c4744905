namespace Autodesk.Windows
{
    /// <summary>
    /// The side of a panel its title bar sits on; key tips are placed relative to it.
    /// </summary>
    [PublicApi]
    public enum PanelTitleBarDock
    {
        /// <summary>
        /// Below the items, as in a ribbon docked at the top.
        /// </summary>
        Bottom,

        /// <summary>
        /// Above the items.
        /// </summary>
        Top
    }
}
