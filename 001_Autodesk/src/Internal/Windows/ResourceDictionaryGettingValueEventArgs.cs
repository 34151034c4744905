using System;
using System.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// This class contains the resource dictionary with one of it's keys being retrieved.
    /// This gives you the resource dictionary along with key and value being retrieved.
    /// </summary>
    [Autodesk.Windows.InternalUseOnly]
    public sealed class ResourceDictionaryGettingValueEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the resource dictionary.
        /// </summary>
        public ResourceDictionary ResourceDictionary { get; internal set; }

        /// <summary>
        /// Gets the key being retrieved.
        /// </summary>
        public object Key { get; internal set; }

        /// <summary>
        /// Gets or sets the value being retrieved.
        /// </summary>
        public object Value { get; set; }
    }
}
