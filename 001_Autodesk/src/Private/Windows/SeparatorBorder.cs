/*
 * A Border that carries one flag, IsSeparatorSuppressed, which defaults to false.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// This type will show a separator when this IsSeparatorSuppressed=False.
    /// </summary>
    internal class SeparatorBorder : Border
    {
        /// <summary>
        /// AffectsMeasure means a change to the flag invalidates the border's measure, so layout
        /// runs again whenever the flag changes.
        /// </summary>
        internal static readonly DependencyProperty IsSeparatorSuppressedProperty =
            DependencyProperty.Register(
                "IsSeparatorSuppressed",
                typeof(bool),
                typeof(SeparatorBorder),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsMeasure));

        internal bool IsSeparatorSuppressed
        {
            get { return (bool)GetValue(IsSeparatorSuppressedProperty); }
            set { SetValue(IsSeparatorSuppressedProperty, value); }
        }
    }
}
