using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The tab bar of the ribbon: a <see cref="RibbonTabButton"/> for each tab, and an overflow
    /// button whose list shows all tabs when the ribbon is too narrow for them.
    /// </summary>
    [PrivateUseOnly]
    public class RibbonTabList : ItemsControl
    {
        /// <summary>
        /// Whether the overflow list is open.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty IsOverflowOpenProperty = DependencyProperty.Register("IsOverflowOpen", typeof(bool), typeof(RibbonTabList),
            new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Gets or sets whether the overflow list is open.
        /// </summary>
        [PrivateUseOnly]
        public bool IsOverflowOpen
        {
            get
            {
                return (bool)GetValue(IsOverflowOpenProperty);
            }
            set
            {
                SetValue(IsOverflowOpenProperty, value);
            }
        }
    }
}
