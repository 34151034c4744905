using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// A pop-up that the toggle button showing it opens and closes: the toggle tells it when it was
    /// checked or unchecked.
    /// </summary>
    [PublicApi]
    public interface IRibbonPopup
    {
        /// <summary>
        /// The toggle was checked: the pop-up opens.
        /// </summary>
        void OnOpened(EventArgs e);

        /// <summary>
        /// The toggle was unchecked: the pop-up closes.
        /// </summary>
        void OnClosed(EventArgs e);
    }
}
