/*
 * Provides a named dictionary type mapping string keys to ToolBarTheme values, adding nothing
 * beyond the base Dictionary behaviour.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Threading;
using Autodesk.Internal.InfoCenter;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows.ToolBars
{
    internal class ToolBarThemeDictionary : Dictionary<string, ToolBarTheme>
    {
        public ToolBarThemeDictionary()
            : base()
        {
        }
    }
}
