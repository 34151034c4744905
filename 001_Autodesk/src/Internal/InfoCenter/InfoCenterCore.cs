/*
 * Declares a delegate type for methods that take one LiveUpdateResultItem and return nothing, so
 * such methods can be passed or invoked indirectly.
 */
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Threading;
using Autodesk.Internal.InfoCenter;
using Autodesk.Private.InfoCenter;
using Autodesk.Windows;
using Timer = System.Timers.Timer;

namespace Autodesk.Internal.InfoCenter
{
    #region delegates

    internal delegate void ChangeLiveUpdateButtonDelegate(LiveUpdateResultItem item);

    #endregion

}
