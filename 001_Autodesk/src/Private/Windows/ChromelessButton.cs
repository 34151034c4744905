using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A button that shows only its content, without the button chrome.
    /// </summary>
    [PrivateUseOnly]
    public class ChromelessButton : Button
    {
    }
}
