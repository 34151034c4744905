namespace Autodesk.Windows
{
    /// <summary>
    /// Gives content that may have to be looked up first, such as a tool tip kept in a resource
    /// dictionary.
    /// </summary>
    [PublicApi]
    public interface IContentResolver
    {
        /// <summary>
        /// Gets the content, looked up on first use.
        /// </summary>
        object Content { get; }
    }
}
