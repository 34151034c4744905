using Autodesk.Private.Windows;
using System.Collections.Specialized;

namespace Autodesk.Windows
{
    /// <summary>
    /// A checklist button looks like any other list button with an arrow. The difference
    /// is that each item in the list is an individually selectable item. Many commands
    /// are on while others are off, so individual items appear checked or unchecked to
    /// indicate this. Clicking the button opens the list next to it. Choosing a command
    /// toggles its state. If the command maintains an exclusive state, for example one
    /// of the line locking modes in AutoCAD, then enabling one command disables the
    /// others. The checklist button itself does not have a state.
    /// </summary>
    [PublicApi]
    public class RibbonChecklistButton : RibbonListButton
    {
        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonChecklistButton"/>.
        /// </summary>
        public RibbonChecklistButton()
        {
            // Not synchronized and not split: the button has no state of its own, so clicking
            // anywhere on it only opens the list.
            ListButtonStyle = RibbonListButtonStyle.ChecklistButton;
            IsSynchronizedWithCurrentItem = false;
            IsSplit = false;

            Items.CollectionChanged += Items_CollectionChanged;
        }

        #endregion


        #region Protected Methods
        // make sure that our "Current" is not a RibbonMenuItem (we only want RibbonCommandItems)
        [PrivateUseOnly]
        protected override void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
            base.OnCurrentChanging(args);

            // A RibbonMenuItem can never become Current. The change is cancelled by putting back
            // the old value, not by throwing.
            if (args.NewValue is RibbonMenuItem)
                args.NewValue = Current;
        }
        #endregion

        #region Private Methods
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (RibbonItem newItem in e.NewItems)
                {
                    RibbonCommandItem commandItem = newItem as RibbonCommandItem;
                    // Separators pass here without being changed. Any other non-command item
                    // throws.
                    if (commandItem == null && !(newItem is RibbonSeparator))
                        throw new System.InvalidOperationException("Attempting to add invalid object in RibbonChecklistButton.Items collection. Valid objects are RibbonCommandItem and RibbonSeparator.");

                    // Plain command items are made checkable so that choosing one toggles it. Menu
                    // items are left as they are because they open submenus rather than holding an
                    // on/off state.
                    if (commandItem != null && !(commandItem is RibbonMenuItem))
                        commandItem.IsCheckable = true;
                }
            }
        }
        #endregion
    }
}
