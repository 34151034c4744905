namespace Autodesk.Windows
{
    /// <summary>
    /// A sub-panel whose items flow from row to row.
    /// </summary>
    [PublicApi]
    public class RibbonFlowPanel : RibbonRowPanel
    {
    }
}
