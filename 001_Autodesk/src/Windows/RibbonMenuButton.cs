using Autodesk.Private.Windows;
using System.Collections.Specialized;

namespace Autodesk.Windows
{
    /// <summary>
    /// A menu button looks like the other list buttons with its arrowhead. This 
    /// is the pattern of the Layers tool button. Clicking the button opens the list.
    /// Commands can be classes derived from RibbonMenuItem so that they can
    /// open further submenus. Unlike in the checked list, or the split button,
    /// a flyout menu normally does not retain a current command.
    /// </summary>
    [PublicApi]
    public class RibbonMenuButton : RibbonListButton
    {
        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonMenuButton"/>.
        /// </summary>
        public RibbonMenuButton()
        {
            ListButtonStyle = RibbonListButtonStyle.MenuButton;
            // A menu button keeps no current command, so it does not follow the selected item and
            // has no split part.
            IsSynchronizedWithCurrentItem = false;
            IsSplit = false;

            Items.CollectionChanged += Items_CollectionChanged;
        }
        #endregion

        #region Private Methods
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (RibbonItem newItem in e.NewItems)
                {
                    // Unlike the split and checklist buttons, a plain RibbonCommandItem is refused
                    // here. Only menu items, which can open submenus, and separators are accepted.
                    if (newItem is RibbonMenuItem || newItem is RibbonSeparator)
                        continue;

                    throw new System.InvalidOperationException("Attempting to add invalid object in RibbonMenuButton.Items collection. Valid objects are RibbonMenuItem and RibbonSeparator.");
                }
            }
        }
        #endregion
    }
}
