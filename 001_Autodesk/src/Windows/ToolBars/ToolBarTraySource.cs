using System;
using Autodesk.Internal.Windows.ToolBars;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Describes a tray of toolbars: the toolbars it holds, between a fewest and a most, and its
    /// theme.
    /// </summary>
    [PublicApi]
    public class ToolBarTraySource
    {
        #region Private Data
        // the most toolbars the tray holds
        private readonly int mnMaximumCount;

        // this is backing data for the Items property
        private readonly ToolBarSourceCollection mItems = new ToolBarSourceCollection();
        #endregion

        #region Constructor
        /// <summary>
        /// Constructs a tray that holds at most maximumCount toolbars and refuses to lose toolbars
        /// below minimumCount.
        /// </summary>
        [PublicApi]
        public ToolBarTraySource(int maximumCount, int minimumCount)
        {
            mnMaximumCount = maximumCount;
            mItems.MinimumCount = minimumCount;
            mItems.CanInsertItem += OnCanInsertItem;
            mItems.CanSetItem += OnCanSetItem;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the toolbars of the tray.
        /// </summary>
        [PublicApi]
        public ToolBarSourceCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Gets or sets the theme of the tray.
        /// </summary>
        [PublicApi]
        public ToolBarTheme Theme { get; set; }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Validates a toolbar about to be inserted into Items: it must be given, and the tray must
        /// have room for it. A refusal is recorded in e.
        /// </summary>
        [InternalUseOnly]
        protected virtual void OnCanInsertItem(object sender, ValidateItemEventArgs e)
        {
            if (e.Item == null)
                e.Exception = new ArgumentNullException("item");
            else if (mItems.Count >= mnMaximumCount)
                e.Exception = new InvalidOperationException(string.Format("The toolbar tray holds at most {0} toolbars.", mnMaximumCount));
        }

        /// <summary>
        /// Validates a toolbar about to replace another in Items: it must be given. A refusal is
        /// recorded in e.
        /// </summary>
        [InternalUseOnly]
        protected virtual void OnCanSetItem(object sender, ValidateItemEventArgs e)
        {
            if (e.Item == null)
                e.Exception = new ArgumentNullException("item");
        }
        #endregion
    }
}
