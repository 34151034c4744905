/*
 * Holds the font family and size shared by components, starting from the system menu font, and
 * raises PropertyChanged only when a setter gets a different value, so bound controls follow
 * changes to either one.
 */
using System.Windows.Media;
using System.ComponentModel;
using System.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    [PrivateUseOnly]
    public sealed class ComponentFontSettings : INotifyPropertyChanged
    {
        public ComponentFontSettings()
        {
        }

        /// <summary>
        /// Read once when each instance is built, so later changes to the system menu font do not
        /// reach an existing instance.
        /// </summary>
        private FontFamily _ComponentFontFamily = SystemFonts.MenuFontFamily;

        public FontFamily ComponentFontFamily
        {
            get { return _ComponentFontFamily; }
            set
            {
                if (_ComponentFontFamily != value)
                {
                    _ComponentFontFamily = value;
                    NotifyPropertyChanged("ComponentFontFamily");
                }
            }
        }

        double _ComponentFontSize = SystemFonts.MenuFontSize;

        public double ComponentFontSize
        {
            get { return _ComponentFontSize; }
            set
            {
                if (_ComponentFontSize != value)
                {
                    _ComponentFontSize = value;
                    NotifyPropertyChanged("ComponentFontSize");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(string propertyName)
        {
            // The null check skips raising when nobody listens; the name passed must match the
            // property so that bindings refresh.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
