using System.Windows;
using Autodesk.Private.Windows;
using Autodesk.Private.Windows.ToolBars;

namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// The toolbar of the InfoCenter.
    /// </summary>
    internal class InfoToolbar : ToolBarControl
    {
        public InfoToolbar()
        {
            Style = (Style)RibbonUtil.GetGenericResourceStrict(typeof(InfoToolbar));
        }

        /// <summary>
        /// Lays the toolbar out again after one of its items was shown or hidden, so that the
        /// items take their new widths and those that no longer fit go to the overflow.
        /// </summary>
        internal void UpdateWidths()
        {
            UIElement panel = RibbonUtil.GetDescendantByType(this, typeof(ToolBarControlPanel)) as UIElement;
            if (panel != null)
                panel.InvalidateMeasure();
            InvalidateMeasure();
        }
    }
}
