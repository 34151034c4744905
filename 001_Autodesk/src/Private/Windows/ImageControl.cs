using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// An image part of a control template that the control looks up by name to follow the mouse
    /// over it (see WebservicesLoginButtonControl).
    /// </summary>
    internal class ImageControl : Image
    {
    }
}
