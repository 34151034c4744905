using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents a banner UI element that is inserted in the ribbon 
    /// to render an "empty ribbon" experience
    /// </summary>
    internal class EmptyRibbonBanner
    {
    }
}
