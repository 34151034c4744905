using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents Ribbon minimize/restore button.
    /// </summary>
    /// <seealso cref="System.Windows.Controls.Button" />
    internal class RibbonMinimizeExecuteButton : KeyboardActivatableButton, IKeyTipPlacementTarget
    {
        /// <summary>
        /// Adjust/reposition the key tip information.
        /// </summary>
        /// <param name="dock">The panel titlebar dock</param>
        /// <param name="keyTipRect">The key tip rect.</param>
        /// <returns>
        /// The adjusted rect.
        /// </returns>
        public Rect AdjustKeyTipLocation(PanelTitleBarDock dock, Rect keyTipRect)
        {
            // The placement depends on the ribbon's own dock, not on the panel title bar dock
            // passed in.
            RibbonUtil.UnreferencedParameter(dock);

            // A copy is adjusted so the caller's rect stays unchanged; only Y is ever moved.
            var rect = new Rect(keyTipRect.Location, keyTipRect.Size);
            var ribbon = RibbonUtil.GetAncestor(this, typeof(RibbonControl)) as RibbonControl;

            // Outside a RibbonControl the key tip rect is returned unchanged.
            if (ribbon != null)
            {
                if (!ribbon.IsTruncated && ribbon.Dock == Internal.Windows.RibbonDock.Top && ribbon.AutoHideMode != Internal.Windows.RibbonAutoHideMode.HidePanelBar)
                {
                    // If we aren't truncated, we are in the Ribbon at the top and not hiding the panel bar, then 
                    // we always want the key tip to appear on the bottom so it doesn't overlap the first row of the ribbon.
                    rect.Y = (this.ActualHeight / 2d) + (this.FontSize / 2d);
                }
                else if (ribbon.Dock == Internal.Windows.RibbonDock.Left || ribbon.Dock == Internal.Windows.RibbonDock.Floating)
                {
                    // If we are in the Ribbon at the left (or floating???), then we want the key tip to appear more centered and
                    // below the button since the icon will be rotated centered past the 90 degree angle.
                    rect.Y = this.ActualHeight / 2d;
                }
            }

            return rect;
        }

        /// <summary>
        /// Get the transform.
        /// </summary>
        /// <param name="dock">The panel titlebar dock</param>
        /// <returns>
        /// The transform or null if no transform should be used.
        /// </returns>
        public Transform GetTransform(PanelTitleBarDock dock)
        {
            Transform transform = null;
            // With no RibbonControl ancestor, or with top docking, no transform is returned.
            var ribbon = RibbonUtil.GetAncestor(this, typeof(RibbonControl)) as RibbonControl;

            if (ribbon != null)
            {
                // return a transform to rotate the  icon if we are left docked (or floating???)
                switch (ribbon.Dock)
                {
                    case Internal.Windows.RibbonDock.Left:
                    case Internal.Windows.RibbonDock.Floating:
                        // Rotation is about the button centre, so the icon turns in place; Right
                        // docking uses the opposite angle.
                        transform = new RotateTransform(90, this.ActualWidth / 2, this.ActualHeight / 2);
                        break;
                    case Internal.Windows.RibbonDock.Right:
                        transform = new RotateTransform(-90, this.ActualWidth / 2, this.ActualHeight / 2);
                        break;
                }
            }

            return transform;
        }
    }
}
