namespace Autodesk.Windows
{
    /// <summary>
    /// A sub-panel whose items fold to smaller sizes when room runs short.
    /// </summary>
    [PublicApi]
    public class RibbonFoldPanel : RibbonRowPanel
    {
    }
}
