using System.Windows;
using System.Windows.Controls.Primitives;
using Autodesk.Private.Windows;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// The floating frame of a panel torn off the ribbon; its DataContext is the panel, shown by
    /// a <see cref="RibbonPanelControl"/>. Its dock button gives the panel back to the ribbon.
    /// </summary>
    [InternalUseOnly]
    public class RibbonPanelFrame : FloatingFrame
    {
        /// <summary>
        /// Creates the frame of the panel.
        /// </summary>
        internal RibbonPanelFrame(RibbonPanel panel)
        {
            Style = RibbonUtil.GetGenericResourceStrict(typeof(RibbonPanelFrame)) as Style;
            DataContext = panel;
            Content = new RibbonPanelControl();
        }

        /// <summary>
        /// Takes the dock button from the template.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            ButtonBase dockButton = GetTemplateChild("PART_DockButton") as ButtonBase;
            if (dockButton != null)
                dockButton.Click += (sender, e) => ((RibbonPanel)DataContext).IsFloating = false;
        }
    }
}
