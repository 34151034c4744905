using System.Windows.Controls;
using Autodesk.Private.Windows.Utils;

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
