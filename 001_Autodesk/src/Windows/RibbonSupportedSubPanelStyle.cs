using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// The kinds of sub-panel a button may be resized in.
    /// </summary>
    [PublicApi]
    [Flags]
    public enum RibbonSupportedSubPanelStyle
    {
        /// <summary>
        /// None: the button is not resized.
        /// </summary>
        None = 0,

        /// <summary>
        /// A <see cref="RibbonFlowPanel"/>.
        /// </summary>
        RibbonFlowPanel = 1,

        /// <summary>
        /// A <see cref="RibbonFoldPanel"/>.
        /// </summary>
        RibbonFoldPanel = 2
    }
}
