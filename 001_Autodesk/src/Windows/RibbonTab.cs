using System.ComponentModel;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// A tab of the ribbon.
    /// </summary>
    [PublicApi]
    public class RibbonTab : INotifyPropertyChanged
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Id"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IdPropertyName = "Id";

        /// <summary>
        /// The name of the <see cref="Name"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string NamePropertyName = "Name";

        /// <summary>
        /// The name of the <see cref="IsActive"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IsActivePropertyName = "IsActive";
        #endregion

        #region Private Data
        // this is backing data for the Id property
        private string mId;

        // this is backing data for the Name property
        private string mName;

        // this is backing data for the IsActive property
        private bool mbIsActive;

        // this is backing data for the Panels property
        private readonly RibbonObservableCollection<RibbonPanel> mPanels = new RibbonObservableCollection<RibbonPanel>();
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the identifier of the tab; <see cref="RibbonTabCollection"/> finds tabs by it.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Id
        {
            get
            {
                return mId;
            }
            set
            {
                if (mId == value)
                    return;

                mId = value;
                NotifyPropertyChanged(IdPropertyName);
            }
        }

        /// <summary>
        /// Gets or sets the name of the tab.
        /// </summary>
        [PublicApi]
        [DefaultValue(null)]
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                if (mName == value)
                    return;

                mName = value;
                NotifyPropertyChanged(NamePropertyName);
            }
        }

        /// <summary>
        /// Gets the panels of the tab, in the order the ribbon shows them.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonObservableCollection<RibbonPanel> Panels
        {
            get
            {
                return mPanels;
            }
        }

        /// <summary>
        /// Gets or sets whether the tab is the one the ribbon shows; setting it to true makes the
        /// tab the ribbon's active tab.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsActive
        {
            get
            {
                return mbIsActive;
            }
            set
            {
                if (mbIsActive == value)
                    return;

                mbIsActive = value;
                NotifyPropertyChanged(IsActivePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Raised after a property of the tab changed.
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
