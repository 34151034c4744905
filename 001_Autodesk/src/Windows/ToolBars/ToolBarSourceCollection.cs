using System;
using Autodesk.Private.Windows;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// The toolbars of a <see cref="ToolBarTraySource"/>. Each insert and each replacement is first
    /// offered to the tray's validation; an item it refuses stays out and its reason is thrown.
    /// </summary>
    [PublicApi]
    public class ToolBarSourceCollection : RibbonObservableCollection<ToolBarSource>
    {
        /// <summary>
        /// Raised before an item is inserted.
        /// </summary>
        internal event EventHandler<ValidateItemEventArgs> CanInsertItem;

        /// <summary>
        /// Raised before an item replaces another.
        /// </summary>
        internal event EventHandler<ValidateItemEventArgs> CanSetItem;

        /// <summary>
        /// The fewest toolbars the collection may hold; removing below it throws.
        /// </summary>
        internal int MinimumCount { get; set; }

        /// <summary>
        /// Returns the first toolbar with the given Id, or null when there is none or the id is
        /// empty.
        /// </summary>
        [PublicApi]
        public ToolBarSource Find(string id)
        {
            if (string.IsNullOrEmpty(id))
                return null;

            foreach (ToolBarSource source in this)
            {
                if (source != null && string.CompareOrdinal(source.Id, id) == 0)
                    return source;
            }
            return null;
        }

        protected override void InsertItem(int index, ToolBarSource item)
        {
            Validate(CanInsertItem, item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, ToolBarSource item)
        {
            Validate(CanSetItem, item);
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            CheckMinimum(Count - 1);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            CheckMinimum(0);
            base.ClearItems();
        }

        private void Validate(EventHandler<ValidateItemEventArgs> handler, ToolBarSource item)
        {
            ValidateItemEventArgs e = new ValidateItemEventArgs(item);
            if (handler != null)
                handler(this, e);
            e.ThrowException();
        }

        private void CheckMinimum(int newCount)
        {
            if (newCount < MinimumCount)
                throw new InvalidOperationException(string.Format("The toolbar tray must hold at least {0} toolbars.", MinimumCount));
        }
    }
}
