using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using Autodesk.Internal.Windows.ToolBars;
using Autodesk.Private.Windows.ToolBars;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Describes a toolbar: its items, its height and how it offers its overflow and customize
    /// pop-ups. A <see cref="ToolBarControl"/> shows it as its DataContext.
    /// </summary>
    [PublicApi]
    public class ToolBarSource : INotifyPropertyChanged
    {
        #region Private Data
        // this is backing data for the Id property
        private string mId;

        // this is backing data for the Height property
        private double mHeight = double.NaN;

        // this is backing data for the IsCustomizeButtonVisible property
        private bool mbIsCustomizeButtonVisible = true;

        // this is backing data for the AreCustomizeVisibilityItemPositionsFixed property
        private bool mbAreCustomizeVisibilityItemPositionsFixed;

        // this is backing data for the HasCustomizeCommand property
        private bool mbHasCustomizeCommand = true;

        // this is backing data for the OverflowPopupPlacement property
        private ToolBarPopupPlacementMode mnOverflowPopupPlacement = ToolBarPopupPlacementMode.Bottom;

        // this is backing data for the CustomizeMenuPlacement property
        private ToolBarPopupPlacementMode mnCustomizeMenuPlacement = ToolBarPopupPlacementMode.Bottom;

        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems = new RibbonItemCollection();

        // the key tips the items had before the toolbar gave them its own
        private readonly Dictionary<RibbonItem, string> mRibbonItemKeyTips = new Dictionary<RibbonItem, string>();
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the identifier of the toolbar; a tray finds its toolbars by it.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get { return mId; }
            set
            {
                if (mId == value)
                    return;

                mId = value;
                NotifyPropertyChanged(nameof(Id));
            }
        }

        /// <summary>
        /// Gets or sets the height of the toolbar; NaN sizes it to its items.
        /// </summary>
        [PublicApi]
        public double Height
        {
            get { return mHeight; }
            set
            {
                if (mHeight.Equals(value))
                    return;

                mHeight = value;
                NotifyPropertyChanged(nameof(Height));
            }
        }

        /// <summary>
        /// Gets or sets whether the toolbar shows its customize button.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool IsCustomizeButtonVisible
        {
            get { return mbIsCustomizeButtonVisible; }
            set
            {
                if (mbIsCustomizeButtonVisible == value)
                    return;

                mbIsCustomizeButtonVisible = value;
                NotifyPropertyChanged(nameof(IsCustomizeButtonVisible));
            }
        }

        /// <summary>
        /// Gets or sets whether the customize menu lists the items in their fixed order.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool AreCustomizeVisibilityItemPositionsFixed
        {
            get { return mbAreCustomizeVisibilityItemPositionsFixed; }
            set
            {
                if (mbAreCustomizeVisibilityItemPositionsFixed == value)
                    return;

                mbAreCustomizeVisibilityItemPositionsFixed = value;
                NotifyPropertyChanged(nameof(AreCustomizeVisibilityItemPositionsFixed));
            }
        }

        /// <summary>
        /// Gets or sets whether the customize menu offers a customize command.
        /// </summary>
        [PublicApi]
        [DefaultValue(true)]
        public bool HasCustomizeCommand
        {
            get { return mbHasCustomizeCommand; }
            set
            {
                if (mbHasCustomizeCommand == value)
                    return;

                mbHasCustomizeCommand = value;
                NotifyPropertyChanged(nameof(HasCustomizeCommand));
            }
        }

        /// <summary>
        /// Gets or sets where the overflow pop-up opens.
        /// </summary>
        [PublicApi]
        [DefaultValue(ToolBarPopupPlacementMode.Bottom)]
        public virtual ToolBarPopupPlacementMode OverflowPopupPlacement
        {
            get { return mnOverflowPopupPlacement; }
            set
            {
                if (mnOverflowPopupPlacement == value)
                    return;

                mnOverflowPopupPlacement = value;
                NotifyPropertyChanged(nameof(OverflowPopupPlacement));
            }
        }

        /// <summary>
        /// Gets or sets where the customize menu opens.
        /// </summary>
        [PublicApi]
        [DefaultValue(ToolBarPopupPlacementMode.Bottom)]
        public virtual ToolBarPopupPlacementMode CustomizeMenuPlacement
        {
            get { return mnCustomizeMenuPlacement; }
            set
            {
                if (mnCustomizeMenuPlacement == value)
                    return;

                mnCustomizeMenuPlacement = value;
                NotifyPropertyChanged(nameof(CustomizeMenuPlacement));
            }
        }

        /// <summary>
        /// Gets the items of the toolbar.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonItemCollection Items
        {
            get { return mItems; }
        }

        /// <summary>
        /// Raised after a property of the toolbar changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Key tips
        /// <summary>
        /// Numbers the items the toolbar shows, in the bar or in its overflow, as their key tips
        /// (1, 2, ...), keeping the key tips they had for <see cref="RestoreRibbonItemKeyTip"/>.
        /// </summary>
        internal void ApplyToolBarKeyTip(ToolBarControl toolBar, bool inOverflow)
        {
            int number = 0;
            foreach (RibbonItem item in GetShownItems(toolBar, inOverflow))
            {
                if (!mRibbonItemKeyTips.ContainsKey(item))
                    mRibbonItemKeyTips[item] = item.KeyTip;
                item.KeyTip = (++number).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Gives the items the toolbar shows, in the bar or in its overflow, back the key tips they
        /// had before <see cref="ApplyToolBarKeyTip"/>.
        /// </summary>
        internal void RestoreRibbonItemKeyTip(ToolBarControl toolBar, bool inOverflow)
        {
            foreach (RibbonItem item in GetShownItems(toolBar, inOverflow))
            {
                string keyTip;
                if (mRibbonItemKeyTips.TryGetValue(item, out keyTip))
                {
                    item.KeyTip = keyTip;
                    mRibbonItemKeyTips.Remove(item);
                }
            }
        }

        private IEnumerable<RibbonItem> GetShownItems(ToolBarControl toolBar, bool inOverflow)
        {
            if (inOverflow)
                return new List<RibbonItem>(toolBar.OverflowItems);

            List<RibbonItem> shown = new List<RibbonItem>();
            foreach (RibbonItem item in mItems)
            {
                if (item != null && item.IsVisible && !toolBar.OverflowItems.Contains(item))
                    shown.Add(item);
            }
            return shown;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the named property.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
    }
}
