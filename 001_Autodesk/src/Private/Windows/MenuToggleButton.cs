namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A toggle button that opens a drop-down menu: its template binds the drop-down's IsOpen to
    /// IsChecked.
    /// </summary>
    internal class MenuToggleButton : KeyboardActivatableToggleButton
    {
    }
}
