using System.Windows;
namespace Autodesk.Internal.InfoCenter
{
    /// <summary>
    /// Argument says whether a live update exists.
    /// </summary>
    internal delegate void ChangeExchangeButtonStatusDelegate(bool hasLiveUpdate);

    /// <summary>
    /// One update item plus its balloon display settings.
    /// </summary>
    internal delegate void SetExchangeButtonBalloonDelegate(Private.InfoCenter.LiveUpdateResultItem item, int displayDuration, float opacity, bool enableFading);

    /// <summary>
    /// The user closed the balloon that is the sender.
    /// </summary>
    internal delegate void BalloonClickedCloseEventHandler(object sender);
}
