using Autodesk.Internal.Windows;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// The base of the buttons that open a list of items: split, menu and checklist buttons.
    /// </summary>
    [PublicApi]
    public class RibbonListButton : RibbonButton, IRibbonItemSource
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="ListButtonStyle"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ListButtonStylePropertyName = "ListButtonStyle";

        /// <summary>
        /// The name of the <see cref="IsSynchronizedWithCurrentItem"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsSynchronizedWithCurrentItemPropertyName = "IsSynchronizedWithCurrentItem";

        /// <summary>
        /// The name of the <see cref="IsSplit"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsSplitPropertyName = "IsSplit";

        /// <summary>
        /// The name of the <see cref="Current"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string CurrentPropertyName = "Current";
        #endregion

        #region Private Data
        // this is backing data for the ListButtonStyle property
        private RibbonListButtonStyle mnListButtonStyle = RibbonListButtonStyle.SplitButton;

        // this is backing data for the IsSynchronizedWithCurrentItem property
        private bool mbIsSynchronizedWithCurrentItem;

        // this is backing data for the IsSplit property
        private bool mbIsSplit;

        // this is backing data for the Current property
        private object mCurrent;

        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonListButton"/>.
        /// </summary>
        public RibbonListButton()
        {
            mItems = new RibbonItemCollection { Owner = this };
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets which kind of list button this is.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonListButtonStyle.SplitButton)]
        public RibbonListButtonStyle ListButtonStyle
        {
            get
            {
                return mnListButtonStyle;
            }
            set
            {
                if (mnListButtonStyle == value)
                    return;

                mnListButtonStyle = value;
                NotifyPropertyChanged(ListButtonStylePropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether an item that runs becomes <see cref="Current"/>.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsSynchronizedWithCurrentItem
        {
            get
            {
                return mbIsSynchronizedWithCurrentItem;
            }
            set
            {
                if (mbIsSynchronizedWithCurrentItem == value)
                    return;

                mbIsSynchronizedWithCurrentItem = value;
                NotifyPropertyChanged(IsSynchronizedWithCurrentItemPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the button has separate parts: the main part runs the current
        /// item and the arrow opens the list.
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
        /// Gets or sets the current item, the one the button shows and the main part runs. The new
        /// value goes through <see cref="OnCurrentChanging"/> first; with a Current binding set,
        /// the value is read from and written to the binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public object Current
        {
            get
            {
                object value;
                if (RibbonListButtonBindings.TryGetCurrent(this, out value))
                    return value;
                return mCurrent;
            }
            set
            {
                RibbonPropertyChangingEventArgs args = new RibbonPropertyChangingEventArgs(value);
                OnCurrentChanging(args);
                value = args.NewValue;

                if (RibbonListButtonBindings.TrySetCurrent(this, value))
                    return;
                if (mCurrent == value)
                    return;

                mCurrent = value;
                NotifyPropertyChanged(CurrentPropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            // NOTE: like the split button, the Items collection and Current are not copied
            base.CopyFrom(source);
            RibbonListButton item = source as RibbonListButton;
            if (item == null)
                return;

            ListButtonStyle = item.ListButtonStyle;
            IsSynchronizedWithCurrentItem = item.IsSynchronizedWithCurrentItem;
            IsSplit = item.IsSplit;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Called before <see cref="Current"/> changes; an override may replace args.NewValue.
        /// </summary>
        protected virtual void OnCurrentChanging(RibbonPropertyChangingEventArgs args)
        {
        }
        #endregion

        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonListButtonBindings());
        }
        #endregion
    }
}
