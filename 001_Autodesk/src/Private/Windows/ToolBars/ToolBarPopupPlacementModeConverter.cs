using System;
using System.Globalization;
using System.Windows.Controls.Primitives;
// ReSharper disable once RedundantUsingDiffNameSpace
using System.Windows.Data;

using Autodesk.Internal.Windows.ToolBars;

namespace Autodesk.Private.Windows.ToolBars
{
    /// <summary>
    /// Converts an Autodesk.Internal.Windows.ToolBars.ToolBarPopupPlacementMode
    /// into a System.Windows.Controls.Primitives.PlacementMode
    /// </summary>
    [ValueConversion(typeof(ToolBarPopupPlacementMode), typeof(PlacementMode))]
    internal class ToolBarPopupPlacementModeConverter : IValueConverter
    {
        /// <summary>
        /// Converts the internal popup placement mode enum to the WPF placement mode enum
        /// </summary>
        /// <param name="value">The ToolBarPopupPlacementMode to convert</param>
        /// <param name="targetType">The type we're converting to</param>
        /// <param name="parameter">Additional parameters</param>
        /// <param name="culture">Language-specific attributes</param>
        /// <returns>The equivalent System.Windows.Controls.Primitives.PlacementMode</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value can only be ToolBarPopupPlacementMode.Bottom or ToolBarPopupPlacementMode.Top.  Any other value will throw this error.</exception>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only Bottom and Top are mapped; the cast throws InvalidCastException for null or a
            // non-enum value rather than the documented argument exception.
            if ((ToolBarPopupPlacementMode)value == ToolBarPopupPlacementMode.Bottom)
                return PlacementMode.Bottom;
            
            if ((ToolBarPopupPlacementMode)value == ToolBarPopupPlacementMode.Top)
                return PlacementMode.Top;
            
            // Any other placement value, including defined enum members besides Bottom and Top,
            // ends here, so bindings must only supply those two.
            throw new ArgumentOutOfRangeException("value", "The value must be ToolBarPopupPlacementMode.Bottom or Top");
        }

        /// <summary>
        /// Converts back as is normal
        /// </summary>
        /// <param name="value"><see cref="System.Windows.Controls.Primitives.PlacementMode"/> to convert from</param>
        /// <param name="targetType">The type we're converting to</param>
        /// <param name="parameter">Additional parameters</param>
        /// <param name="culture">Language-specific attributes</param>
        /// <returns>the ToolBarPopupPlacementMode that correspond to value.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">value can only be PlacementMode.Bottom or PlacementMode.Top.  Any other value will throw this error.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Mirrors Convert exactly so a two-way binding round-trips Bottom and Top; the
            // unboxing cast fails for null or another type.
            if ((PlacementMode) value == PlacementMode.Bottom)
                return ToolBarPopupPlacementMode.Bottom;
            
            if ((PlacementMode) value == PlacementMode.Top)
                return ToolBarPopupPlacementMode.Top;

            // WPF placements such as Left, Right or Mouse have no toolbar equivalent and are
            // rejected here instead of being approximated.
            throw new ArgumentOutOfRangeException("Value", "The value must be PlacementMode.Bottom or Top");
        }
    }
}
