using System;

namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// Arguments of a click on an InfoCenter balloon.
    /// </summary>
    internal class BalloonFunctionClickedEventArgs : EventArgs
    {
    }
}
