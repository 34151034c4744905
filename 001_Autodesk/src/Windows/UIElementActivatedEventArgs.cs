using System;
using System.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Data of <see cref="ComponentManager.UIElementActivated"/>: the control that was clicked or
    /// activated by its key tip, and the item it shows.
    /// </summary>
    [PublicApi]
    public class UIElementActivatedEventArgs : EventArgs
    {
        internal UIElementActivatedEventArgs(UIElement ui, RibbonItem item)
        {
            UI = ui;
            Item = item;
        }

        /// <summary>
        /// Gets the control that was activated.
        /// </summary>
        [PublicApi]
        public UIElement UI { get; private set; }

        /// <summary>
        /// Gets the item the control shows; null when it shows none.
        /// </summary>
        [PublicApi]
        public RibbonItem Item { get; private set; }
    }
}
