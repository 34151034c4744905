using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Converts gradient brish direction based on the dcokposition of a ribbon.
    /// </summary>
    /// <remarks>
    /// This looks at the ribbon
    /// </remarks> 
    [Autodesk.Windows.PrivateUseOnly()]
    [ValueConversion(typeof(LinearGradientBrush), typeof(LinearGradientBrush))]
    public class GradientBrushOrientationConverter : IValueConverter
    {
        /// <summary>
        /// Converts gradient brush to a specific way based on the 
        /// The BackGroundBorderGradient normally has a StartPoint of 0,0 a EndPoint of 0,1. We want to make sure that we maintian that for the top case.
        /// When docked to the left, we want it to have a start point of 1, 0 and an endpoint of 0,0
        /// When docked to the right, we want it to have a start point of 0,0 and a endpoint of 1, 0
        /// </summary>
        /// <param name="value">The source data being passed.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>The converted value</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Before a ribbon exists, the input is passed through so the brush keeps its own
            // direction.
            if (value == null || ComponentManager.Ribbon == null)
            {
                return value;
            }

            LinearGradientBrush brush = value as LinearGradientBrush;
            // The brush is cloned so that a shared or frozen resource brush is never modified. A
            // value that is not a LinearGradientBrush is returned as is.
            brush = brush?.Clone();

            if (brush == null)
            {
                return value;
            }

            // Left dock: StartPoint (1,0) to EndPoint (0,0) gives a horizontal gradient running
            // right to left.
            if (ComponentManager.Ribbon.Dock == Internal.Windows.RibbonDock.Left)
            {
                brush.StartPoint = new Point(1, 0);
                brush.EndPoint = new Point(0, 0);
            }
            else if (ComponentManager.Ribbon.Dock == Internal.Windows.RibbonDock.Right)
            {
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(1, 0);
            }
            else
            {
                // Top, bottom and any other dock use the default vertical direction, (0,0) to
                // (0,1).
                brush.StartPoint = new Point(0, 0);
                brush.EndPoint = new Point(0, 1);
            }
            return brush;
        }

        /// <summary>
        /// ConvertBack Method
        /// </summary>
        /// <param name="value">The data that is being passed back as a result of the conversion.</param>
        /// <param name="targetType">The type of the binding source property</param>
        /// <param name="parameter">The cammeter parameter to use.</param>
        /// <param name="culture">The culture to use in the convertor.</param>
        /// <returns>The converted value</returns>
        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // The value is passed back unchanged; the direction change is not undone.
            return value;
        }
    }
}
