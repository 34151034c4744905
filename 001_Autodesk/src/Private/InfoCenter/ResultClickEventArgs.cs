using System;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// Arguments of ResultItem.ResultClicked.
    /// </summary>
    internal class ResultClickEventArgs : EventArgs
    {
    }
}
