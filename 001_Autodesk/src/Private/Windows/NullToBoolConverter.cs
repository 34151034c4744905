/*
 * Turns a bound value into true when it is not null and false when it is. It works for one-way
 * bindings only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Converts an object to boolean based on if it's null or not
    /// </summary>
    [Autodesk.Windows.PrivateUseOnly()]
    public class NullToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return false;
            }

            return true;
        }

        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not supported, so a two-way binding using this converter throws
            // here.
            throw new NotSupportedException();
        }
    }
}
