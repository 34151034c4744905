using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The combo box of a RibbonCombo; its drop-down is a ComboBoxVirtualizingPanel, which widens
    /// itself to the longest item text.
    /// </summary>
    internal class ComboBoxControl : ComboBox
    {
    }
}
