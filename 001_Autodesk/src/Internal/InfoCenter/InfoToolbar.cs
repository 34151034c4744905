using System.Windows;
using System.Windows.Media;
using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;
using Autodesk.Private.Windows.ToolBars;
using Autodesk.Windows;

namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// The toolbar of the InfoCenter; it follows the theme of the components
    /// (ComponentManager.CurrentTheme).
    /// </summary>
    internal class InfoToolbar : ToolBarControl
    {
        public InfoToolbar()
        {
            Style = (Style)RibbonUtil.GetGenericResourceStrict(typeof(InfoToolbar));
            ApplyTheme();
            ComponentManager.InfoCenterThemeUpdateRequested += (sender, e) => ApplyTheme();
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

        private void ApplyTheme()
        {
            bool dark = ComponentManager.CurrentTheme == ThemeColorType.Dark;
            Background = dark ? Brushes.DimGray : Brushes.WhiteSmoke;
            Foreground = dark ? Brushes.White : Brushes.Black;
        }
    }
}
