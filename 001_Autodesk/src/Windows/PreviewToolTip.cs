using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Interop;
using System.ComponentModel;
using System.Collections.ObjectModel;

using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Represents a preview tool tip that displays a collection of items.
    /// </summary>
    [PublicApi]
    public class PreviewToolTip : RibbonToolTipBase
    {
        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this progressive image
        /// tooltip displays partially rendered images.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        [PublicApi]
        public bool IsProgressive
        {
            get
            {
                return mbIsProgressive;
            }
            set
            {
                // Assigning the current value raises no PropertyChanged event, so bindings are not
                // refreshed needlessly.
                if (mbIsProgressive == value)
                    return;

                mbIsProgressive = value;
                // The event fires only after the backing field is updated, so handlers that read
                // IsProgressive see the new value.
                NotifyPropertyChanged(IsProgressivePropertyName);
            }
        }

        /// <summary>
        /// The setter replaces the whole collection and raises a change for Items. Adding or
        /// removing items instead raises only the collection's own CollectionChanged event. Null
        /// can be assigned and is stored as given.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<object> Items
        {
            get
            {
                return mItems;
            }
            set
            {
                // Reference comparison, so reassigning the same collection instance raises no
                // event.
                if (mItems == value)
                    return;

                mItems = value;
                NotifyPropertyChanged(ItemsPropertyName);
            }
        }
        #endregion

        #region Public Constants
        /// <summary>
        /// The property name for PreviewToolTip.IsProgressive
        /// </summary>
        [PublicApi]
        public static readonly string IsProgressivePropertyName =
            "IsProgressive";

        /// <summary>
        /// The property name for PreviewToolTip.Items
        /// </summary>
        [PublicApi]
        public static readonly string ItemsPropertyName =
            "Items";
        #endregion
     
        #region Private Data
        /// <summary>
        /// backing store for IsProgressive property
        /// </summary>
        private bool mbIsProgressive = true;

        /// <summary>
        /// backing store for Items property
        /// </summary>
        private ObservableCollection<object> mItems = new ObservableCollection<object>();

        #endregion
    }
}
