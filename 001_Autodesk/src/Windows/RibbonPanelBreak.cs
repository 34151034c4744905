namespace Autodesk.Windows
{
    /// <summary>
    /// Divides the items of a panel: the items after it are shown in the panel's slide-out.
    /// </summary>
    [PublicApi]
    public class RibbonPanelBreak : RibbonItem
    {
    }
}
