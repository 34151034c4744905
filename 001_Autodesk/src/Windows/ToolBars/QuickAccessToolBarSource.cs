namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Describes the quick access toolbar, the one toolbar of a
    /// <see cref="QuickAccessToolBarTraySource"/>.
    /// </summary>
    [PublicApi]
    public class QuickAccessToolBarSource : ToolBarSource
    {
    }
}
