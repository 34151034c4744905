using System.Collections.Specialized;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// A command of a menu; its own <see cref="Items"/> open as a submenu.
    /// </summary>
    [PublicApi]
    public class RibbonMenuItem : RibbonCommandItem, IRibbonItemSource
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="HasItems"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string HasItemsPropertyName = "HasItems";
        #endregion

        #region Private Data
        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonMenuItem"/>.
        /// </summary>
        public RibbonMenuItem()
        {
            mItems = new RibbonItemCollection { Owner = this };
            mItems.CollectionChanged += Items_CollectionChanged;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the items of the submenu.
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
        /// Gets whether the item has a submenu.
        /// </summary>
        [PublicApi]
        public bool HasItems
        {
            get
            {
                return mItems.Count > 0;
            }
        }
        #endregion

        #region Private Methods
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NotifyPropertyChanged(HasItemsPropertyName);
        }
        #endregion
    }
}
