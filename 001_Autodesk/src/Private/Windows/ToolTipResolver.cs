using System;
using System.Linq;
using Autodesk.Windows;
using System.Collections.ObjectModel;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A private helper class to be used by the ribbon and other OUI
    /// classes. The class contains code that is common to resolving
    /// contenton a top level object
    /// </summary>
    internal class ToolTipResolver : UriResolver
    {
        /// <summary>
        /// Construct a default resolver
        /// </summary>
        public ToolTipResolver()
        {
        }

        /// <summary>
        /// Construct a resolver from a uri and the required key
        /// </summary>
        /// <param name="uri">The resource to use. If Null then no loading will take place</param>
        /// <param name="key">The key to search for within the resource. May not be null</param>
        public ToolTipResolver(Uri uri, string key) : base(uri, key)
        {
        }

        /// <summary>
        /// Construct from a UriKey
        /// </summary>
        /// <param name="uriKey">May not be null</param>
        public ToolTipResolver(UriKey uriKey) : base(uriKey)
        {
        }

        /// <summary>
        /// Construct from another Uri object
        /// </summary>
        /// <param name="uriObj">May not be null</param>
        public ToolTipResolver(UriResolver uriObj) : base(uriObj)
        {
        }

        /// <summary>
        /// Construct from an obj which may be a valid UIElement, Uri, UriKey or any other object
        /// </summary>
        /// <param name="content"></param>
        public ToolTipResolver(Object content)
            : base(content)
        {
        }

        /// <summary>
        /// Utility method (helper) that takes any object and returns a valid
        /// content resolver object. 
        /// The possible outputs are the obj itself if its a constant (such as 
        /// image or string; a uri based resolver if the input is a uri or uri 
        /// key or a content based resolver which has a static content object. 
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        internal static IContentResolver Create(Object obj)
        {
            // A null input yields no resolver at all, so callers must handle a null result rather
            // than an empty resolver.
            if (obj == null)
                return null;

            // An existing resolver is returned as is, not wrapped, so repeated calls on the result
            // give back the same instance.
            IContentResolver resolver = obj as IContentResolver;
            if (resolver != null)
                return resolver;

            ToolTipResolver res = new ToolTipResolver();

            // UriKey is tested before Uri so a keyed resource keeps its key; the Uri branch sets
            // no key.
            UriKey key = obj as UriKey;
            if (key != null)
            {
                res.Uri = key.Uri;
                res.Key = key.Key;
            }
            else
            {
                // Anything that is neither a resolver, a UriKey nor a Uri, including strings and
                // images, becomes static content.
                Uri uri = obj as Uri;
                if (uri != null)
                    res.Uri = uri;
                else
                {
                    // assume it's content
                    res.Content = obj;
                }
            }
            return res;
        }


        /// <summary>
        /// Extra sources come from the shared tooltip settings, so every tooltip resolver searches
        /// the same list and changes to it affect all of them.
        /// </summary>
        protected override Collection<Uri> AdditionalUriSources
        {
            get { return ComponentManager.ToolTipSettings.ContentSources; }
        }        
    }
}
