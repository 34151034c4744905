using System;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// The kept state of a panel of a tab; <see cref="RibbonPanelSourceCollection"/> holds, copies
    /// and finds them by <see cref="Id"/>.
    /// </summary>
    [PublicApi]
    public class RibbonPanelSource : INotifyPropertyChanged, ICloneable
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="Id"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string IdPropertyName = "Id";
        #endregion

        #region Private Data
        // this is backing data for the Id property
        private string mId;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets the identifier of the panel source.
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
        #endregion

        #region Public interface
        /// <summary>
        /// Copies the settings of the source to this panel source.
        /// </summary>
        [PublicApi]
        public virtual void CopyFrom(RibbonPanelSource source)
        {
            Id = source.Id;
        }

        /// <summary>
        /// Creates a panel source of the same type through its parameterless constructor and
        /// copies this one into it with <see cref="CopyFrom"/>.
        /// </summary>
        object ICloneable.Clone()
        {
            RibbonPanelSource panelSource = (RibbonPanelSource)Activator.CreateInstance(GetType());
            panelSource.CopyFrom(this);
            return panelSource;
        }

        /// <summary>
        /// Raised after a property of the panel source changed.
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
