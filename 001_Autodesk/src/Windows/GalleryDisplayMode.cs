namespace Autodesk.Windows
{
    /// <summary>
    /// Where a gallery shows its items when it is not shown in place (see RibbonItemStyle).
    /// </summary>
    [PublicApi]
    public enum GalleryDisplayMode
    {
        /// <summary>
        /// In a pop-up.
        /// </summary>
        Popup,

        /// <summary>
        /// In the slide-out of the panel.
        /// </summary>
        Slideout
    }
}
