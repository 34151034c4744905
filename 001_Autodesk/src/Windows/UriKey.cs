using System;

namespace Autodesk.Windows
{
    /// <summary>
    /// Names content kept in a resource dictionary: the dictionary's URI and the entry's key.
    /// </summary>
    [PublicApi]
    public class UriKey
    {
        /// <summary>
        /// Constructs an empty UriKey, to be filled in markup.
        /// </summary>
        [PublicApi]
        public UriKey()
        {
        }

        /// <summary>
        /// Gets or sets the URI of the resource dictionary.
        /// </summary>
        [PublicApi]
        public Uri Uri { get; set; }

        /// <summary>
        /// Gets or sets the key of the entry.
        /// </summary>
        [PublicApi]
        public string Key { get; set; }
    }
}
