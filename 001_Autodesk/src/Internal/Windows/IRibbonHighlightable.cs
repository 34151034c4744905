/*
 * Defines two enumerations with explicit numeric values, and an interface through which an object
 * exposes a read-write highlight state drawn from one of them.
 */
using System.Windows.Interop;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;
using System.Windows.Threading;
using System.Windows;
using Autodesk.Internal.Windows;
using System.Windows.Media.Animation;
using Autodesk.Windows;
using Autodesk.Internal.Windows.ToolBars;
using System.Windows.Controls;


namespace Autodesk.Internal.Windows
{
    public enum AdornerPosition
    {
        /// <summary>
        /// Zero, so an unset AdornerPosition field or property starts as Default.
        /// </summary>
        Default = 0,
        CenterTopLeft = 1,
        CenterTopRight = 2,
        CenterBottomLeft = 3,
        CenterBottomRight = 4,
        TopLeft = 5,
        TopRight = 6,
        BottomLeft = 7,
        BottomRight = 8

    }

    public enum HighlightMode
    {
        /// <summary>
        /// Zero, so an unassigned HighlightMode reads as None.
        /// </summary>
        None = 0,
        New = 1,
        Updated = 2
    }

    [PrivateUseOnly]
    public interface IRibbonHighlightable
    {
        [PublicApi]
        HighlightMode Highlight { get; set; }
    }

}
