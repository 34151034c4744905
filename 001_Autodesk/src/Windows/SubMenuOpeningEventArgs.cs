using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// Tells which item of the application menu is opening its submenu.
    /// </summary>
    [PublicApi]
    public class SubMenuOpeningEventArgs : EventArgs
    {
        internal SubMenuOpeningEventArgs(ApplicationMenuItem item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets the item whose submenu opens; null when the item is not an ApplicationMenuItem.
        /// </summary>
        [PublicApi]
        public ApplicationMenuItem Item { get; private set; }
    }
}
