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

        #region ICloneable Members##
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
    }
}
