using System;

namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// Carries an item that is about to enter a collection to the handlers that validate it. A
    /// handler that refuses the item records why in <see cref="Exception"/>; the collection then
    /// throws it and the item stays out.
    /// </summary>
    [PublicApi]
    public class ValidateItemEventArgs : EventArgs
    {
        internal ValidateItemEventArgs(object item)
        {
            Item = item;
        }

        /// <summary>
        /// Gets the item to validate.
        /// </summary>
        [PublicApi]
        public object Item { get; private set; }

        /// <summary>
        /// Gets or sets the reason the item is refused; null while it is valid.
        /// </summary>
        [PublicApi]
        public Exception Exception { get; set; }

        /// <summary>
        /// Gets whether no handler has refused the item.
        /// </summary>
        [PublicApi]
        public bool IsValid
        {
            get { return Exception == null; }
        }

        /// <summary>
        /// Throws the recorded reason, if a handler refused the item.
        /// </summary>
        [PublicApi]
        public void ThrowException()
        {
            if (Exception != null)
                throw Exception;
        }
    }
}
