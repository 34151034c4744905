using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The text of an item in a ComboBoxControl's drop-down; the drop-down panel measures item
    /// texts by it.
    /// </summary>
    internal class ComboBoxItemText : TextBlock
    {
    }
}
