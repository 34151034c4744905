/*
 * Picks a themed background or border brush for a ribbon toggle button from its checked,
 * rolled-over and pressed state, as a WPF multi-value converter. The binding parameter chooses the
 * kind of brush, and the values array carries the button and its state flags. The brushes come
 * from the theme style properties looked up for that button. Conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Autodesk.Internal.Windows;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Converter to retrieve the correct background and border brush for a RibbonToggleButton.
    /// </summary>
    class RibbonToggleButtonBrushConverter : IMultiValueConverter
    {
        #region Public Methods

        /// <summary>
        /// values[0] is expected to be the ToggleButtonControl, values[1] its checked state (true,
        /// false or null), values[2] the roll-over flag and values[3] the pressed flag; a flag
        /// counts as set only when it is a boolean true.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool isBackgroundBrush;

            // Verify the parameter.
            switch ( parameter as string )
            {
                case "Background":
                    isBackgroundBrush = true;
                    break;
                case "Border":
                    isBackgroundBrush = false;
                    break;
                // Any other parameter, including null or a non-string, yields null instead of a
                // brush.
                default:
                    return null;
            }

            // If the first value is not a ToggleButtonControl, no brush is chosen and null is
            // returned.
            var toggleButton = values[0] as ToggleButtonControl;
            if ( toggleButton != null )
            {
                // Get the theme style.
                var style = RibbonItemStyle.GetItemStyleProperties( toggleButton );

                // Which brush depends on what should be returned.  The IsChecked and IsPressed
                // state are crucial to whether we are in Checked, Pressed, etc mode.
                var isChecked = values[ 1 ];
                if ( isChecked is bool && (bool)isChecked == true)
                {
                    // Pressed is tested before roll-over, so a button that is both pressed and
                    // hovered gets the pressed brush.
                    if ( values[ 3 ] is bool && (bool)values[ 3 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonCheckedPressedBackgroundBrush :
                            style.ToggleButtonCheckedPressedBorderBrush;
                    }
                    else if ( values[ 2 ] is bool && (bool)values[ 2 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonCheckedRollOverBackgroundBrush :
                            style.ToggleButtonCheckedRollOverBorderBrush;
                    }
                    else
                    {
                        return isBackgroundBrush ? style.ToggleButtonCheckedBackgroundBrush : 
                            style.ToggleButtonCheckedBorderBrush;
                    }
                }
                else if ( isChecked == null )
                {
                    // A null checked state is the indeterminate state of a three-state toggle,
                    // with its own pressed, roll-over and plain brushes.
                    if ( values[ 3 ] is bool && (bool)values[ 3 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonIndeterminatePressedBackgroundBrush :
                            style.ToggleButtonIndeterminatePressedBorderBrush;
                    }
                    else if ( values[ 2 ] is bool && (bool)values[ 2 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonIndeterminateRollOverBackgroundBrush :
                            style.ToggleButtonIndeterminateRollOverBorderBrush;
                    }
                    else
                    {
                        return isBackgroundBrush ? style.ToggleButtonIndeterminateBackgroundBrush : 
                            style.ToggleButtonIndeterminateBorderBrush;
                    }
                }
                else
                {
                    // This branch is reached for false and for any non-bool, non-null checked
                    // value, both treated as unchecked.
                    if ( values[ 3 ] is bool && (bool)values[ 3 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonPressedBackgroundBrush :
                            style.ToggleButtonPressedBorderBrush;
                    }
                    else if ( values[ 2 ] is bool && (bool)values[ 2 ] )
                    {
                        return isBackgroundBrush ? style.ToggleButtonRollOverBackgroundBrush :
                            style.ToggleButtonRollOverBorderBrush;
                    }
                    else
                    {
                        // An idle unchecked toggle falls back to the standard button brushes, so
                        // it looks like a plain button.
                        return isBackgroundBrush ? style.StandardButtonBackground : 
                            style.StandardButtonBorderBrush;
                    }
                }
            }

            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Only one-way bindings work; a two-way binding through this converter throws here.
            throw new NotSupportedException();
        }

        #endregion
    }
}
