/*
 * Plugs a ToolTipResolver into the base UriResolverConverter, which requests its resolver through
 * CreateUriResolver.
 */
using System.Windows;

namespace Autodesk.Private.Windows
{
    internal class ToolTipResolverConverter : UriResolverConverter
    {
        #region UriResolverConverter overrides

        /// <devdoc>
        /// Creates the uri resolver object.
        /// </devdoc>
        protected override UriResolver CreateUriResolver()
        {
            return new ToolTipResolver();
        }

        #endregion UriResolverConverter overrides
    }
}
