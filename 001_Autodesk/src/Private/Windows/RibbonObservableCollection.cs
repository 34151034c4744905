using System.Collections.ObjectModel;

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
    }
}
