using System.Collections;
using System.Collections.Specialized;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Collection-changed arguments that can also carry the removed items of a Reset, which the
    /// base class refuses to hold.
    /// </summary>
    [Autodesk.Windows.PrivateUseOnly]
    public class RibbonNotifyCollectionChangedEventArgs : NotifyCollectionChangedEventArgs
    {
        private IList mRemovedItems;

        /// <summary>
        /// Creates the arguments for the action; the removed items may be null.
        /// </summary>
        public RibbonNotifyCollectionChangedEventArgs(NotifyCollectionChangedAction action, IList removedItems)
            : base(action)
        {
            mRemovedItems = removedItems;
        }

        /// <summary>
        /// The items removed by the change, or null when there were none.
        /// </summary>
        public IList RibbonRemovedItems
        {
            get { return mRemovedItems; }
        }
    }
}
