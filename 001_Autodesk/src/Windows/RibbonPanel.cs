using System;
using System.ComponentModel;
using System.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// A panel of a ribbon tab: a titled group of items. Items after a
    /// <see cref="RibbonPanelBreak"/> go to the panel's slide-out.
    /// </summary>
    [PublicApi]
    public class RibbonPanel : IRibbonItemSource, IRibbonContentUid, INotifyPropertyChanged
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="UID"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string UIDPropertyName = "UID";

        /// <summary>
        /// The name of the <see cref="IsAnonymous"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsAnonymousPropertyName = "IsAnonymous";

        /// <summary>
        /// The name of the <see cref="DragDropTouched"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string DragDropTouchedPropertyName = "DragDropTouched";

        /// <summary>
        /// The name of the <see cref="IsPinned"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsPinnedPropertyName = "IsPinned";

        /// <summary>
        /// The name of the <see cref="IsFloating"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsFloatingPropertyName = "IsFloating";

        /// <summary>
        /// The name of the <see cref="ResizeStyle"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string ResizeStylePropertyName = "ResizeStyle";
        #endregion

        #region Private Data
        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems;

        // this is backing data for the UID property
        private string mUid;

        // this is backing data for the IsAnonymous property
        private bool mbIsAnonymous;

        // this is backing data for the DragDropTouched property
        private bool mbDragDropTouched;

        // this is backing data for the IsPinned property
        private bool mbIsPinned;

        // this is backing data for the IsFloating property
        private bool mbIsFloating;

        // this is backing data for the ResizeStyle property
        private RibbonResizeStyles mnResizeStyle = RibbonResizeStyles.None;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonPanel"/>.
        /// </summary>
        public RibbonPanel()
        {
            mItems = new RibbonItemCollection { Owner = this };
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the items of the panel.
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
        /// Gets or sets the unique identifier that ribbon customization records the panel under.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string UID
        {
            get
            {
                return mUid;
            }
            set
            {
                if (mUid == value)
                    return;

                mUid = value;
                NotifyPropertyChanged(UIDPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the panel is anonymous; the panels menu offers no anonymous
        /// panel.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsAnonymous
        {
            get
            {
                return mbIsAnonymous;
            }
            set
            {
                if (mbIsAnonymous == value)
                    return;

                mbIsAnonymous = value;
                NotifyPropertyChanged(IsAnonymousPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether ribbon customization changed the layout of the panel.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool DragDropTouched
        {
            get
            {
                return mbDragDropTouched;
            }
            set
            {
                if (mbDragDropTouched == value)
                    return;

                mbDragDropTouched = value;
                NotifyPropertyChanged(DragDropTouchedPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the slide-out of the panel is pinned: it then stays open until it
        /// is unpinned.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsPinned
        {
            get
            {
                return mbIsPinned;
            }
            set
            {
                if (mbIsPinned == value)
                    return;

                mbIsPinned = value;
                NotifyPropertyChanged(IsPinnedPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets whether the panel is torn off the ribbon: the ribbon then shows it in a
        /// floating frame at <see cref="InitialFloatingLocation"/>, and takes it back when this is
        /// set to false.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsFloating
        {
            get
            {
                return mbIsFloating;
            }
            set
            {
                if (mbIsFloating == value)
                    return;

                mbIsFloating = value;
                NotifyPropertyChanged(IsFloatingPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the screen location, in device independent units, of the floating frame
        /// that <see cref="IsFloating"/> opens.
        /// </summary>
        [PublicApi]
        public Point InitialFloatingLocation { get; set; }

        /// <summary>
        /// Gets or sets how the ribbon may shrink the items of the panel.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonResizeStyles.None)]
        public RibbonResizeStyles ResizeStyle
        {
            get
            {
                return mnResizeStyle;
            }
            set
            {
                if (mnResizeStyle == value)
                    return;

                mnResizeStyle = value;
                NotifyPropertyChanged(ResizeStylePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Raised after a property of the panel changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Opens the slide-out of the panel at once, in the view that shows the panel.
        /// </summary>
        [PublicApi]
        public void OpenSlideoutNow()
        {
            RequestSlideOut(true);
        }

        /// <summary>
        /// Unpins the slide-out of the panel and closes it.
        /// </summary>
        [PublicApi]
        public void UnpinAndCloseSlideOut()
        {
            IsPinned = false;
            RequestSlideOut(false);
        }
        #endregion

        #region Internal interface
        /// <summary>
        /// Raised by <see cref="OpenSlideoutNow"/> (true) and <see cref="UnpinAndCloseSlideOut"/>
        /// (false); the panel view that shows the panel opens or closes its slide-out.
        /// </summary>
        internal event EventHandler<bool> SlideOutRequested;

        private void RequestSlideOut(bool open)
        {
            EventHandler<bool> handler = SlideOutRequested;
            if (handler != null)
                handler(this, open);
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
