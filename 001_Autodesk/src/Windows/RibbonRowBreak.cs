namespace Autodesk.Windows
{
    /// <summary>
    /// Ends a row of items: the items after it start the next row.
    /// </summary>
    [PublicApi]
    public class RibbonRowBreak : RibbonItem
    {
    }
}
