using System.Drawing;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;


using Autodesk.Internal.Windows;
using Autodesk.Windows;


namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Toggle button that opens the overflow list of ribbon tabs and places its own key tip within
    /// the tab bar.
    /// </summary>
    class RibbonTabOverFlowButton : KeyboardActivatableToggleButton, IKeyTipPlacementTarget
    {
        protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e)
        {
            // Base handling runs first, so Escape reaches the close logic only after the toggle
            // button has processed the key.
            base.OnKeyDown(e);

            // Handle ESC key to close button popup windows.
            if (e.Key == Key.Escape)
            {
                // Only a button templated inside a RibbonTabList can close the overflow; elsewhere
                // Escape does nothing here.
                RibbonTabList tabList = TemplatedParent as RibbonTabList;

                if (tabList != null)
                {
                    tabList.IsOverflowOpen = false;
                }
            }
        }

        #region IKeyTipPlacementTarget Members

        /// <summary>
        /// Adjusts the keyTip location to compensate for inconsistent truncation behavior.
        /// </summary>
        /// <param name="dock">The PanelTitleBarDock position of the key tip.</param>
        /// <param name="keyTipRect">The key tip rect, in unscaled Avalon units, as computed by the non-ribbon specific keytip code.</param>
        /// <returns>Adjusted key tip location rect.</returns>
        public Rect AdjustKeyTipLocation(PanelTitleBarDock dock, Rect keyTipRect)
        {
            RibbonUtil.UnreferencedParameter(dock);

            // Works on a copy so the caller's rect stays unchanged when no adjustment applies.
            Rect result = new Rect(keyTipRect.Location, keyTipRect.Size);

            RibbonControl ribbonControl = RibbonUtil.GetAncestor(this, typeof(RibbonControl)) as RibbonControl;

            // The vertical shift applies only to an untruncated ribbon docked at the top whose
            // panel bar is not hidden; in every other case the rect comes back unchanged.
            if( ribbonControl != null && !ribbonControl.IsTruncated && ribbonControl.Dock == RibbonDock.Top && ribbonControl.AutoHideMode != RibbonAutoHideMode.HidePanelBar)
            {
                // Centers the tip vertically, e.g. height 24 and font size 12 give Y = 12 + 6 =
                // 18.
                result.Y = this.ActualHeight/2 + FontSize/2;
            }

            return result;
        }

        /// <summary>
        /// Returns the transform of the key tip, as for the other buttons in the tab bar.
        /// </summary>
        /// <param name="dock">The PanelTitleBarDock position from which to return a Matrix.</param>
        /// <returns>A Matrix representing the required translation.</returns>
        public Transform GetTransform(PanelTitleBarDock dock)
        {
            return RibbonUtil.GetTransformForButtonInTabBar(dock, this);
        }

        #endregion
    }
}
