/*
 * Turns a theme name given as a string into a TabTheme. It looks in the standard themes first,
 * then in the custom themes.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using Autodesk.Internal.Windows;

namespace Autodesk.Private.Windows
{
    internal class TabThemeConverter : TypeConverter
    {
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string name = value as string;
            if (!string.IsNullOrEmpty(name))
            {
                TabTheme theme = null;

                // Standard themes are checked first, so a custom theme registered under a standard
                // name is never returned here.
                if (TabThemes.StandardThemes.TryGetValue(name, out theme))
                {
                    return theme;
                }

                if (TabThemes.CustomThemes.TryGetValue(name, out theme))
                {
                    return theme;
                }

                // An unknown non-empty name throws instead of returning null.
                throw new InvalidOperationException(string.Format(
                                                                  "Tab theme '{0}' is not found in TabThemes.Themes collection. Please note theme names are case sensitive.",
                                                                  name));
            }

            // Null, empty strings and non-string values pass through unconverted.
            return value;
        }
    }
}
