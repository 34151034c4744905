using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Markup;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Provides video element uri conversion for ribbon specific components.
    /// </summary>
    internal class RibbonVideoElementConverter : TypeConverter
    {
        /// <summary>
        /// The overridden ConvertFrom method
        /// from the underlying TypeConverter class.
        /// This method attempts to create a Uri object.
        /// </summary>
        /// <param name="context">serivce context</param>
        /// <param name="culture">specific locale</param>
        /// <param name="value">value to be passed under the video tag</param>
        /// <returns>Uri object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Get a value as a string. If it is possible to convert this value,
            // convert the value and return it as a Uri object.
            string uriString = value as string;

            Uri uri = null;

            try
            {
                // The string is parsed as relative or absolute. Any other value is cast to Uri, so
                // null or a wrong type throws, since only UriFormatException is caught.
                if (uriString != null)
                    uri = new Uri(uriString, UriKind.RelativeOrAbsolute);
                else
                    uri = (Uri)value;


                if (!uri.IsAbsoluteUri)
                {
                    if (context != null)
                    {
                        IUriContext uriContext = (IUriContext)context.GetService(typeof(IUriContext));
                        if (uriContext != null && uriContext.BaseUri != null)
                        {
                            // When the base authority contains "application", the relative path is
                            // resolved against this assembly's folder instead of the base URI.
                            if (uriContext.BaseUri.Authority.Contains("application"))
                            {
                                uri = GetSiteOfOrigionUri(uri);
                            }
                            else
                            {
                                // Otherwise the relative path is combined with the markup's base
                                // URI; with no context or base URI it is returned still relative.
                                uri = new Uri(uriContext.BaseUri, uri.OriginalString);
                            }
                        }
                    }
                }
            }
            catch (UriFormatException)
            {
                // A malformed address yields null instead of an exception.
                uri = null;
                // could not convert . . will return a null
                // result.
            }
            
            return uri;
        }

        /// <summary>
        /// Combines the directory of the executing assembly with the relative path into a file URI.
        /// If that fails for any reason, the relative URI is returned unchanged.
        /// </summary>
        private Uri GetSiteOfOrigionUri(Uri uri)
        {
            try
            {
                string executingFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
                string binaryLocation = System.IO.Path.GetDirectoryName(executingFilePath);
                Uri siteOfOrigionUri = new Uri(System.IO.Path.Combine(binaryLocation, uri.OriginalString));
                return siteOfOrigionUri;
            }
            catch
            {
                return uri;
            }
        }
    }
}
