using System.Windows;
using System.Windows.Media;

namespace Autodesk.Windows
{
    /// <summary>
    /// A control that places its own key tip; the key tip layout asks it before showing the tip.
    /// </summary>
    [PublicApi]
    public interface IKeyTipPlacementTarget
    {
        /// <summary>
        /// Returns the rect of the key tip, in the control's coordinates, adjusted from the one the
        /// layout computed.
        /// </summary>
        Rect AdjustKeyTipLocation(PanelTitleBarDock dock, Rect keyTipRect);

        /// <summary>
        /// Returns the transform of the key tip, or null when it needs none.
        /// </summary>
        Transform GetTransform(PanelTitleBarDock dock);
    }
}
