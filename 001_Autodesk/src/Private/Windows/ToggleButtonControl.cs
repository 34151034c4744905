namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The toggle button that shows a ribbon toggle button; its brushes come from the item style
    /// of its place (see RibbonToggleButtonBrushConverter).
    /// </summary>
    internal class ToggleButtonControl : KeyboardActivatableToggleButton
    {
    }
}
