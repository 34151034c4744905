/*
 * A base for panel settings, with empty virtual registry load and save hooks and a helper that
 * raises PropertyChanged for a named property.
 */
using System;
using System.ComponentModel;
using Autodesk.Private.InfoCenter;

namespace Autodesk.Internal.InfoCenter
{
    internal class PanelConfiguration : INotifyPropertyChanged
    {
        public virtual void LoadFromRegistry(ConfigManager cmr)
        {
        }

        public virtual void SaveToRegistry(ConfigManager cmr)
        {
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected internal void NotifyPropertyChanged(String propertyName)
        {
            // The local copy avoids a race if the last handler unsubscribes between the null check
            // and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
