namespace Autodesk.Windows
{
    /// <summary>
    /// A list shown as a gallery of item images.
    /// </summary>
    [PublicApi]
    public class RibbonGallery : RibbonList
    {
    }
}
