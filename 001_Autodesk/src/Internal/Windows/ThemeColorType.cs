using System.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Which theme to use for the ribbon and other BelneTor controls
    /// </summary>
    [Autodesk.Windows.PrivateUseOnly]
    public enum ThemeColorType
    {
        /// <summary>
        /// Dark theme, traditional AutoCAD look
        /// </summary>
        Dark,

        /// <summary>
        /// Light theme, ribbon style
        /// </summary>
        Light,
    }
}
