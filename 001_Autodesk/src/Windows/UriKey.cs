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
        /// Constructs a UriKey for the entry key of the dictionary at uri.
        /// </summary>
        [PublicApi]
        public UriKey(Uri uri, string key)
        {
            Uri = uri;
            Key = key;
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
