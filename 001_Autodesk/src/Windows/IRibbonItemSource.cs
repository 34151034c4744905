namespace Autodesk.Windows
{
    /// <summary>
    /// Interface for objects which might provide RibbonItemCollection.
    /// </summary>
    public interface IRibbonItemSource
    {
        /// <summary>
        /// Collection which stores child RibbonItems.
        /// </summary>
        RibbonItemCollection Items { get; }
    }
}
