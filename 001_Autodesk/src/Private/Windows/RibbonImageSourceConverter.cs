using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Markup;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Provides Resizable Image source markup extensions for ribbon specific components.
    /// </summary>
    internal class RibbonImageSourceConverter : TypeConverter
    {
        /// <summary>
        /// The overridden ConvertFrom method
        /// from the underlying TypeConverter class.
        /// This method attempts to create a RibbonImageSource object.
        /// </summary>
        /// <param name="context">serivce context</param>
        /// <param name="culture">specific locale</param>
        /// <param name="value">value to be passed under ImageSource tag</param>
        /// <returns>RibbonIamgeSource object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Get a value as a string. If it is possible to convert this value,
            // convert the value and return it as a RibbonImageSource object.
            string uriString = value as string;
            RibbonImageSource imageSource = null;

            try
            {
                // A string is parsed as relative or absolute. Any other value must already be a
                // Uri; null or another type throws here, because only UriFormatException is
                // caught.
                Uri uri = null;
                if (uriString != null)
                    uri = new Uri(uriString, UriKind.RelativeOrAbsolute);
                else
                    uri = (Uri)value;

                // A relative address is resolved against the markup's base URI when the parser
                // supplies one; otherwise it stays relative.
                if (!uri.IsAbsoluteUri)
                {
                    if (context != null)
                    {
                        IUriContext uriContext = (IUriContext)context.GetService(typeof(IUriContext));
                        if (uriContext != null && uriContext.BaseUri != null)
                        {
                            uri = new Uri(uriContext.BaseUri, uri.OriginalString);
                        }
                    }
                }
                // Parse failures give null rather than an exception, so a bad address leaves the
                // image unset.
                if (uri != null)
                {
                    imageSource = new RibbonImageSource(uri);
                }
            }
            catch (UriFormatException)
            {
                // could not convert . . will return a null
                // result.
            }
            return imageSource;
        }

    }
}
