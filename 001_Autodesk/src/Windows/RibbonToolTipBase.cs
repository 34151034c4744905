using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// The base of the tool tip models: a tool tip content that tells its views when a property
    /// changes.
    /// </summary>
    [PublicApi]
    public class RibbonToolTipBase : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised after a property of the tool tip changed.
        /// </summary>
        [PublicApi]
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for the named property.
        /// </summary>
        protected void NotifyPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
