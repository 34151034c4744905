using System;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// The application menu (<see cref="ComponentManager.ApplicationMenu"/>): its items, whether it
    /// is open, and the notice that an item opens its submenu, so that the host can fill it first.
    /// </summary>
    [PublicApi]
    public class ApplicationMenu : INotifyPropertyChanged
    {
        #region Private Data
        // this is backing data for the IsOpen property
        private bool mbIsOpen;

        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems = new RibbonItemCollection();
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether the menu is open.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool IsOpen
        {
            get { return mbIsOpen; }
            set
            {
                if (mbIsOpen == value)
                    return;

                mbIsOpen = value;
                NotifyPropertyChanged(nameof(IsOpen));
            }
        }

        /// <summary>
        /// Gets the items of the menu: application menu items and separators.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonItemCollection Items
        {
            get { return mItems; }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised before an item of the menu opens its submenu.
        /// </summary>
        [PublicApi]
        public event EventHandler<SubMenuOpeningEventArgs> SubMenuOpening;

        /// <summary>
        /// Raised after a property of the menu changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Internal interface
        /// <summary>
        /// Raises <see cref="SubMenuOpening"/> for the item.
        /// </summary>
        internal void RaiseSubMenuOpeningEvent(ApplicationMenuItem item)
        {
            EventHandler<SubMenuOpeningEventArgs> handler = SubMenuOpening;
            if (handler != null)
                handler(this, new SubMenuOpeningEventArgs(item));
        }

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
