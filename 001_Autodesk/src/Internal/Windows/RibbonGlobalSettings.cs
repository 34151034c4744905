using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// A static class of global settings for the Ribbon.
    /// </summary>
    [PublicApi]
    public static class RibbonGlobalSettings
    {
        /// <summary>
        /// A bool that determines whether ribbon panels, -sections, and -items,
        /// should use our new "parent property" mechanism for binding
        /// properties from ribbon panels to ribbon panel sections, then into the ribbon panel items.
        /// If this is set to true, the user controls on the RibbonPanelItem will be able to access
        /// properties of the RibbonPanelSection and RibbonPanel objects that are in their containment tree.
        /// This will also enable XAML support for using property bindings to panel-, section-, and item- properties.
        /// </summary>
        [PublicApi]
        public static bool RibbonItem_EnableParentProperty = false;
    }
}
