using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// An item of the application menu. The menu lists its items by group, with the pinned items
    /// first as the group "Pinned".
    /// </summary>
    [PublicApi]
    public class ApplicationMenuItem : RibbonMenuItem
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="GroupName"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string GroupNamePropertyName = "GroupName";

        /// <summary>
        /// The name of the <see cref="IsPinned"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsPinnedPropertyName = "IsPinned";

        /// <summary>
        /// The name of the <see cref="PinOrder"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string PinOrderPropertyName = "PinOrder";

        /// <summary>
        /// The name of the <see cref="IsSplit"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsSplitPropertyName = "IsSplit";
        #endregion

        #region Private Data
        // the group the menu lists pinned items under
        private const string PinnedGroupName = "Pinned";

        // this is backing data for the GroupName property
        private string mGroupName = string.Empty;

        // this is backing data for the IsPinned and PinOrder properties
        private readonly PinnedState mPinnedState = new PinnedState();

        // this is backing data for the IsSplit property
        private bool mbIsSplit;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the group the menu lists the item under while it is not pinned.
        /// </summary>
        [PublicApi]
        [DefaultValue("")]
        public string GroupName
        {
            get
            {
                return mGroupName;
            }
            set
            {
                if (mGroupName == value)
                    return;

                mGroupName = value;
                NotifyPropertyChanged(GroupNamePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the item is pinned to the top of the menu.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsPinned
        {
            get
            {
                return mPinnedState.IsPinned;
            }
            set
            {
                if (mPinnedState.IsPinned == value)
                    return;

                mPinnedState.IsPinned = value;
                NotifyPropertyChanged(IsPinnedPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the place of the item among the pinned items; -1 while it has none.
        /// </summary>
        [PublicApi]
        [DefaultValue(-1)]
        public int PinOrder
        {
            get
            {
                return mPinnedState.PinOrder;
            }
            set
            {
                if (mPinnedState.PinOrder == value)
                    return;

                mPinnedState.PinOrder = value;
                NotifyPropertyChanged(PinOrderPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether clicking the item runs it while its arrow opens the submenu.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsSplit
        {
            get
            {
                return mbIsSplit;
            }
            set
            {
                if (mbIsSplit == value)
                    return;

                mbIsSplit = value;
                NotifyPropertyChanged(IsSplitPropertyName);
            }
        }

        /// <summary>
        /// The group the menu lists the item under: "Pinned" while it is pinned, else its
        /// <see cref="GroupName"/>.
        /// </summary>
        internal string GroupNameInternal
        {
            get
            {
                return IsPinned ? PinnedGroupName : GroupName;
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            ApplicationMenuItem item = source as ApplicationMenuItem;
            if (item == null)
                return;

            GroupName = item.GroupName;
            IsPinned = item.IsPinned;
            PinOrder = item.PinOrder;
            IsSplit = item.IsSplit;
        }
        #endregion
    }
}
