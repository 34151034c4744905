using Autodesk.Private.Windows;
using System;
using System.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Represents a collection of <see cref="RibbonItem"/> objects.
    /// </summary>
    [PublicApi]
    public class RibbonItemCollection : RibbonObservableCollection<RibbonItem>, ICloneable
    {
        [PublicApi]
        public RibbonItemCollection Clone()
        {
            return (RibbonItemCollection)((ICloneable)this).Clone();
        }

        [PublicApi]
        public void CopyFrom( RibbonItemCollection source )
        {
            // Existing contents are discarded first. Items that do not implement ICloneable are
            // skipped, so the copy can hold fewer items than the source.
            Clear();
            foreach (RibbonItem item in source.Items)
            {
                ICloneable cloneable = item as ICloneable;
                if (cloneable != null)
                {
                    Add( (RibbonItem)cloneable.Clone() );
                }
            }
        }

        #region ICloneable Members
        object ICloneable.Clone()
        {
            // Creating the instance from GetType() keeps a derived collection's runtime type, so
            // any subclass needs a parameterless constructor.
            var newItemsCollection = (RibbonItemCollection)Activator.CreateInstance( GetType() );
            newItemsCollection.CopyFrom( this );
            return newItemsCollection;
        }

        #endregion

        internal RibbonItem Find( string id )
        {
            return RibbonUtil.FindItem(id, this);
        }

        #region Parent upkeep
        /// <summary>
        /// The item source whose Items this is. Its items get it as their Parent as soon as they
        /// are added, also while the collection is paused; a collection without an owner leaves
        /// Parent alone.
        /// </summary>
        internal IRibbonItemSource Owner { get; set; }

        protected override void InsertItem(int index, RibbonItem item)
        {
            AdoptItem(item);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, RibbonItem item)
        {
            RibbonItem oldItem = this[index];
            AdoptItem(item);
            base.SetItem(index, item);
            ReleaseItem(oldItem);
        }

        protected override void RemoveItem(int index)
        {
            RibbonItem oldItem = this[index];
            base.RemoveItem(index);
            ReleaseItem(oldItem);
        }

        protected override void ClearItems()
        {
            RibbonItem[] oldItems = new RibbonItem[Count];
            Items.CopyTo(oldItems, 0);
            base.ClearItems();
            foreach (RibbonItem item in oldItems)
                ReleaseItem(item);
        }

        private void AdoptItem(RibbonItem item)
        {
            if (Owner != null && item != null)
                item.Parent = Owner;
        }

        // An item already moved into another source keeps that source as its Parent.
        private void ReleaseItem(RibbonItem item)
        {
            if (Owner != null && item != null && item.Parent == Owner && !Items.Contains(item))
                item.Parent = null;
        }
        #endregion
    }
}
