using Autodesk.Windows;

namespace Autodesk.Internal.Windows.ToolBars
{
    /// <summary>
    /// The theme of a toolbar tray; <see cref="ToolBarThemes"/> holds the named ones and a
    /// <see cref="ToolBarThemeDictionary"/> maps names to them.
    /// </summary>
    [InternalUseOnly]
    public class ToolBarTheme
    {
    }
}
