using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// Provides data for a property that is about to change; a handler may replace the new value.
    /// </summary>
    [PublicApi]
    public class RibbonPropertyChangingEventArgs : EventArgs
    {
        private object mNewValue;

        /// <summary>
        /// Creates the arguments for a change to the given value.
        /// </summary>
        public RibbonPropertyChangingEventArgs(object newValue)
        {
            mNewValue = newValue;
        }

        /// <summary>
        /// Gets or sets the value the property is about to take; what it holds after the handlers
        /// ran is what the property takes.
        /// </summary>
        [PublicApi]
        public object NewValue
        {
            get { return mNewValue; }
            set { mNewValue = value; }
        }
    }
}
