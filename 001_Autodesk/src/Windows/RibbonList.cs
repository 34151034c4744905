using Autodesk.Internal.Windows;
using System.ComponentModel;
using System.Windows.Data;

namespace Autodesk.Windows
{
    /// <summary>
    /// An item that lists other items and keeps one of them as <see cref="Current"/>.
    /// </summary>
    [PublicApi]
    public class RibbonList : RibbonItem, IRibbonItemSource
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Current"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string CurrentPropertyName = "Current";
        #endregion

        #region Private Data
        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems;

        // this is backing data for the Current property
        private object mCurrent;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonList"/>.
        /// </summary>
        public RibbonList()
        {
            mItems = new RibbonItemCollection { Owner = this };
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the items of the list.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonItemCollection Items
        {
            get
            {
                return mItems;
            }
        }

        /// <summary>
        /// Gets the view of <see cref="Items"/> that the list shows by default.
        /// </summary>
        [PublicApi]
        public ICollectionView ItemsView
        {
            get
            {
                return CollectionViewSource.GetDefaultView(mItems);
            }
        }

        /// <summary>
        /// Gets or sets the current item. With a Current binding set, the value is read from and
        /// written to the binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public object Current
        {
            get
            {
                object value;
                if (RibbonListBindings.TryGetCurrent(this, out value))
                    return value;
                return mCurrent;
            }
            set
            {
                if (RibbonListBindings.TrySetCurrent(this, value))
                    return;
                if (mCurrent == value)
                    return;

                mCurrent = value;
                NotifyPropertyChanged(CurrentPropertyName);
            }
        }
        #endregion

        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonListBindings());
        }
        #endregion
    }
}
