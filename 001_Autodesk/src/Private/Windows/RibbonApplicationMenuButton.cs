using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Media;

using System.Windows.Forms;

using Autodesk.Internal;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Toggle button that opens the application menu; key tip placement is delegated to the shared
    /// tab-bar helpers.
    /// </summary>
    class RibbonApplicationMenuButton : KeyboardActivatableToggleButton, IKeyTipPlacementTarget
    {
        #region IKeyTipPlacementTarget Members

        /// <summary>
        /// Adjusts the location of the KeyTip to account for specific Button positions.
        /// </summary>
        /// <param name="dock">The PanelTitleBarDock position of the key tip.</param>
        /// <param name="keyTipRect">The key tip rect, in unscaled Avalon units, as computed by the non-ribbon specific keytip code.</param>
        /// <returns>Adjusted key tip location rect.</returns>
        public Rect AdjustKeyTipLocation(PanelTitleBarDock dock, Rect keyTipRect)
        {
            // Shares the tab-bar placement rule with other buttons hosted there, so their key tips
            // line up.
            return RibbonUtil.AdjustKeyTipLocationForButtonInTabBar(dock, keyTipRect, this);
        }

        /// <summary>
        /// Returns a translation Matrix appropriate for adjusting the location of the contained key tips.
        /// </summary>
        /// <param name="dock">The PanelTitleBarDock position from which to return a Matrix.</param>
        /// <returns>A Matrix representing the required translation.</returns>
        public Transform GetTransform(PanelTitleBarDock dock)
        {
            // Translation for contained key tips depends on the dock side, keeping them aligned
            // with this button in the tab bar.
            return RibbonUtil.GetTransformForButtonInTabBar(dock, this);
        }

        #endregion
    }
}
