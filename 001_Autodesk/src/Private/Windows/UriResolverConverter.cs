using System;
using System.Globalization;
using System.Windows.Data;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Wraps a bound value into a resolver of the kind the subclass creates: a UriKey or a Uri
    /// names the content, anything else is the content itself.
    /// </summary>
    internal abstract class UriResolverConverter : IValueConverter
    {
        /// <summary>
        /// Creates the uri resolver object.
        /// </summary>
        protected abstract UriResolver CreateUriResolver();

        /// <summary>
        /// Null stays null, so a target without a value shows nothing.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            UriResolver resolver = CreateUriResolver();
            resolver.SetSource(value);
            return resolver;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
