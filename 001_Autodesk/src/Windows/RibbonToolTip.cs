namespace Autodesk.Windows
{
    /// <summary>
    /// The tool tip of a ribbon item or button.
    /// </summary>
    [PublicApi]
    public class RibbonToolTip : RibbonToolTipBase
    {
    }
}
