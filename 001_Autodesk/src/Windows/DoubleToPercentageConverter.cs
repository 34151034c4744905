using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;

namespace Autodesk.Windows
{
    /// <summary>
    /// Конвертирует дробное значение в строковое восприятие процента в формате xx%
    /// </summary>
    [ValueConversion(typeof(double), typeof(string))]
    [PrivateUseOnly]
    public class DoubleToPercentageConverter : IValueConverter
    {

        #region SolbeDexMembers
        #region IValueConverter

        ///<inheritdoc cref="IValueConverter.Convert(object, Type, object, CultureInfo)"/>
        [PrivateUseOnly]
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The "p" format multiplies by 100 and uses the culture's percent pattern, so 0.25
            // becomes 25% and 0.255 rounds to 26%. The cast throws if the bound value is null or
            // not a boxed double.
            return string.Format(culture, "{0:p0}", (double)value);
        }

        ///<inheritdoc cref="IValueConverter.ConvertBack(object, Type, object, CultureInfo)"/>
        [PrivateUseOnly]
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported; a two-way binding that writes back reaches this
            // throw.
            throw new NotImplementedException();
        }

        #endregion
        #endregion

    }
}
