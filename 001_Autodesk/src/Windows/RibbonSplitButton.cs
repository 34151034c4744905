using Autodesk.Private.Windows;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// A split button contains one command. Clicking the large part of the button
    /// invokes that command. Clicking the small part brings up the menu listing other available
    /// commands. (Commit or Make New in the AutoCAD Plan tab is an example).
    /// </summary>
    [PublicApi]
    public class RibbonSplitButton : RibbonListButton
    {
        /// <summary>
        /// The name of the <see cref="ListStyle"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ListStylePropertyName = "ListStyle";

        /// <summary>
        /// The name of the <see cref="ListImageSize"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ListImageSizePropertyName = "ListImageSize";

        // this is backing data for the ListStyle property
        private RibbonSplitButtonListStyle mnListStyle = RibbonSplitButtonListStyle.List;

        // this is backing data for the ListImageSize property
        private RibbonImageSize mnListImageSize = RibbonImageSize.Large;

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonSplitButton"/>.
        /// </summary>
        public RibbonSplitButton()
        {
            // Tells the shared list-button base which layout to use; the checklist and menu
            // buttons set their own style in the same place.
            ListButtonStyle = RibbonListButtonStyle.SplitButton;

            // we must sync our current item with our command since we have no settable current item
            IsSynchronizedWithCurrentItem = true;
            // Marks the button as having separate click and drop-down parts, so clicking the main
            // part runs the current command instead of opening the list.
            IsSplit = true;

            // Items are checked as they are added, so an invalid entry throws at insertion instead
            // of failing later when the list is shown.
            Items.CollectionChanged += Items_CollectionChanged;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the style that should be used to lay out the pull-out list.
        /// Available values are described in the <see cref="RibbonSplitButtonListStyle"/> enumeration.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonSplitButtonListStyle.List)]
        public RibbonSplitButtonListStyle ListStyle
        {
            get
            {
                return mnListStyle;
            }
            set
            {
                // Setting the same value again sends no PropertyChanged, so bindings are not
                // refreshed for nothing.
                if (mnListStyle == value)
                    return;

                mnListStyle = value;
                NotifyPropertyChanged(ListStylePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the size of the images used for items in the pull-out list.
        /// Available values are in the <see cref="RibbonImageSize"/> enumeration.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonImageSize.Large)]
        public RibbonImageSize ListImageSize
        {
            get
            {
                return mnListImageSize;
            }
            set
            {
                // As with ListStyle, an unchanged value raises no notification.
                if (mnListImageSize == value)
                    return;

                mnListImageSize = value;
                NotifyPropertyChanged(ListImageSizePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            // NOTE: we don't support CopyFrom/Clone for the Items collection
            base.CopyFrom(source);
            // The source may be a different kind of list button; then only the base properties are
            // copied and the list layout settings stay as they are.
            RibbonSplitButton item = source as RibbonSplitButton;
            if (item == null)
                return;

            ListStyle = item.ListStyle;
            ListImageSize = item.ListImageSize;
        }
        #endregion

        #region Private Methods
        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only additions are checked. A Reset or Remove has no NewItems, so clearing the
            // collection never throws.
            if (e.NewItems != null)
            {
                foreach (RibbonItem newItem in e.NewItems)
                {
                    // RibbonMenuItem derives from RibbonCommandItem, so menu items also pass this
                    // check. Anything else stops the loop at the first bad entry; the items before
                    // it in the same change are already in the collection.
                    if (newItem is RibbonCommandItem || newItem is RibbonSeparator)
                        continue;

                    throw new System.InvalidOperationException("Attempting to add invalid object in RibbonSplitButton.Items collection. Valid objects are RibbonCommandItem and RibbonSeparator.");
                }
            }
        }
        #endregion
    }
}
