using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// An item that shows any content, for example a data template.
    /// </summary>
    [PublicApi]
    public class RibbonCompositeItem : RibbonItem
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Content"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ContentPropertyName = "Content";
        #endregion

        #region Private Data
        // this is backing data for the Content property
        private object mContent;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the content the item shows.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public object Content
        {
            get
            {
                return mContent;
            }
            set
            {
                if (mContent == value)
                    return;

                mContent = value;
                NotifyPropertyChanged(ContentPropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonCompositeItem item = source as RibbonCompositeItem;
            if (item == null)
                return;

            Content = item.Content;
        }
        #endregion
    }
}
