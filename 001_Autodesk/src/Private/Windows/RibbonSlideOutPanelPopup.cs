using System.Windows;
using System.Windows.Controls.Primitives;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The slide-out of a panel view: a popup below the panel with the items after its panel
    /// break. It closes on a click elsewhere unless the panel is pinned or it is kept open.
    /// </summary>
    [PrivateUseOnly]
    public class RibbonSlideOutPanelPopup : Popup
    {
        /// <summary>
        /// Whether the slide-out stays open whatever is clicked, as while an item is dragged out
        /// of it.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty KeepOpenProperty = DependencyProperty.Register("KeepOpen", typeof(bool), typeof(RibbonSlideOutPanelPopup),
            new FrameworkPropertyMetadata(false, OnKeepOpenChanged));

        /// <summary>
        /// Gets or sets whether the slide-out stays open whatever is clicked.
        /// </summary>
        [PrivateUseOnly]
        public bool KeepOpen
        {
            get
            {
                return (bool)GetValue(KeepOpenProperty);
            }
            set
            {
                SetValue(KeepOpenProperty, value);
            }
        }

        // while kept open the popup stays open; afterwards StaysOpen follows the panel's pin again
        private static void OnKeepOpenChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RibbonSlideOutPanelPopup popup = (RibbonSlideOutPanelPopup)d;
            if ((bool)e.NewValue)
                popup.StaysOpen = true;
            else
                popup.ClearValue(StaysOpenProperty);
        }
    }
}
