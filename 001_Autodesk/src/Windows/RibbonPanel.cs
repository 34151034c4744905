using System.ComponentModel;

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
        #endregion

        #region Public interface
        /// <summary>
        /// Raised after a property of the panel changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;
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
