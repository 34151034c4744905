using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Resolves content that is given directly or named by a URI: with a key, the entry of that
    /// key in the resource dictionary at the URI or, failing that, in the dictionaries at
    /// <see cref="AdditionalUriSources"/>; without a key, the component the URI names.
    /// </summary>
    internal class UriResolver : IContentResolver
    {
        #region Private Data
        // the dictionaries loaded so far, by URI, shared by all resolvers
        private static readonly Dictionary<Uri, ResourceDictionary> mDictionaries = new Dictionary<Uri, ResourceDictionary>();

        private Uri mUri;
        private string mKey;
        private object mContent;

        // set once the content was looked up
        private bool mbResolved;
        #endregion

        #region Constructors
        /// <summary>
        /// Construct an empty resolver.
        /// </summary>
        public UriResolver()
        {
        }

        /// <summary>
        /// Construct a resolver of the entry key in the dictionary at uri.
        /// </summary>
        public UriResolver(Uri uri, string key)
        {
            mUri = uri;
            mKey = key;
        }

        /// <summary>
        /// Construct a resolver of the entry a UriKey names.
        /// </summary>
        public UriResolver(UriKey uriKey)
            : this(uriKey.Uri, uriKey.Key)
        {
        }

        /// <summary>
        /// Construct a resolver of what another resolver names or holds.
        /// </summary>
        public UriResolver(UriResolver uriObj)
        {
            mUri = uriObj.mUri;
            mKey = uriObj.mKey;
            mContent = uriObj.mContent;
            mbResolved = uriObj.mbResolved;
        }

        /// <summary>
        /// Construct a resolver from a UriKey, a Uri or, for anything else, the content itself.
        /// </summary>
        public UriResolver(object content)
        {
            SetSource(content);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the URI of the dictionary or component; null loads nothing.
        /// </summary>
        public Uri Uri
        {
            get { return mUri; }
            set { mUri = value; mbResolved = false; }
        }

        /// <summary>
        /// Gets or sets the key of the entry.
        /// </summary>
        public string Key
        {
            get { return mKey; }
            set { mKey = value; mbResolved = false; }
        }

        /// <summary>
        /// Gets the content, looked up on first use; or sets it directly.
        /// </summary>
        public object Content
        {
            get
            {
                if (!mbResolved)
                {
                    mContent = Resolve();
                    mbResolved = true;
                }
                return mContent;
            }
            set
            {
                mContent = value;
                mbResolved = true;
            }
        }

        /// <summary>
        /// Gets the URIs of further dictionaries searched for the key; none here.
        /// </summary>
        protected virtual Collection<Uri> AdditionalUriSources
        {
            get { return null; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes what a UriKey or a Uri names or, for anything else, the content itself.
        /// </summary>
        internal void SetSource(object source)
        {
            UriKey uriKey = source as UriKey;
            if (uriKey != null)
            {
                Uri = uriKey.Uri;
                Key = uriKey.Key;
            }
            else if (source is Uri)
                Uri = (Uri)source;
            else
                Content = source;
        }

        private object Resolve()
        {
            if (mKey == null)
                return mUri != null ? Application.LoadComponent(mUri) : null;

            List<Uri> sources = new List<Uri>();
            if (mUri != null)
                sources.Add(mUri);
            if (AdditionalUriSources != null)
                sources.AddRange(AdditionalUriSources);

            foreach (Uri source in sources)
            {
                ResourceDictionary dictionary;
                if (!mDictionaries.TryGetValue(source, out dictionary))
                {
                    dictionary = new ResourceDictionary();
                    dictionary.Source = source;
                    mDictionaries[source] = dictionary;
                }
                if (dictionary.Contains(mKey))
                    return dictionary[mKey];
            }
            return null;
        }
        #endregion
    }
}
