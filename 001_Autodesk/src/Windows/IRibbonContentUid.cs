namespace Autodesk.Windows
{
    /// <summary>
    /// Interface for ribbon content that carries a unique identifier.
    /// </summary>
    public interface IRibbonContentUid
    {
        /// <summary>
        /// The unique identifier of the content.
        /// </summary>
        string UID { get; set; }
    }
}
