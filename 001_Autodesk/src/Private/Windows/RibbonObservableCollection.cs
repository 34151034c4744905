using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Autodesk.Private.Windows
{
	[Autodesk.Windows.PrivateUseOnly]
    public class RibbonObservableCollection<T> : ObservableCollection<T>
	{
        /// <summary>
        /// Clears like the base collection, but the Reset event also carries the items that were
        /// removed.
        /// </summary>
        protected override void ClearItems()
        {
            Collection<T> items = null;
            // Copy before Items.Clear, since the items are gone after it; an empty collection
            // leaves items null.
            if (Items.Count > 0)
            {
                items = new Collection<T>();
                foreach (T currentItem in base.Items)
                {
                    items.Add(currentItem);
                }
            }
            this.CheckReentrancy();
            Items.Clear();
            this.OnPropertyChanged("Count");
            this.OnPropertyChanged("Item[]");
            this.OnCollectionChanged(new RibbonNotifyCollectionChangedEventArgs(
                System.Collections.Specialized.NotifyCollectionChangedAction.Reset, items));
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region Pausing and lookup
        // the number of PauseCollectionChanged calls not yet matched by an unpause
        private int mPauseCount;

        // set when CollectionChanged was held back by a pause
        private bool mbChangedWhilePaused;

        /// <summary>
        /// Holds back CollectionChanged until the matching <see cref="UnpauseCollectionChanged"/>.
        /// Pauses nest: the events flow again when the last one ends.
        /// </summary>
        public void PauseCollectionChanged()
        {
            mPauseCount++;
        }

        /// <summary>
        /// Ends one pause. When the last pause ends and the collection changed meanwhile, one Reset
        /// is raised if notify is true.
        /// </summary>
        public void UnpauseCollectionChanged(bool notify)
        {
            if (mPauseCount == 0 || --mPauseCount > 0)
                return;

            bool changed = mbChangedWhilePaused;
            mbChangedWhilePaused = false;
            if (changed && notify)
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Raises a Reset so that the views of this collection rebuild; while paused it is held
        /// back like any other change.
        /// </summary>
        public void ForceUpdate()
        {
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        /// <summary>
        /// Returns the index of the first item of type TItem at or after startIndex, or -1 when
        /// there is none.
        /// </summary>
        public int FindByType<TItem>(int startIndex = 0)
        {
            for (int i = startIndex; i < Count; i++)
            {
                if (Items[i] is TItem)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Raises the event unless a pause holds it back.
        /// </summary>
        protected override void OnCollectionChanged(NotifyCollectionChangedEventArgs e)
        {
            if (mPauseCount > 0)
            {
                mbChangedWhilePaused = true;
                return;
            }
            base.OnCollectionChanged(e);
        }
        #endregion
    }
}
