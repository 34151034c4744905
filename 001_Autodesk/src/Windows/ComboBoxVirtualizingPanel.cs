using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    // A virtualizing stack panel used for combo box drop-downs. Since it's a stack panel, controls
    // inside it which try to stretch to fill its width (such as combo box text) won't stretch on their own,
    // so when the panel is loaded it widens itself to fit the longest visible ribbon item text.
    internal class ComboBoxVirtualizingPanel : VirtualizingStackPanel
    {
        public ComboBoxVirtualizingPanel()
        {
            // When this panel is first loaded, do our custom resizing logic
            this.Loaded += ComboBoxVirtualizingPanel_Loaded;
        }

        private void ComboBoxVirtualizingPanel_Loaded(object sender, RoutedEventArgs e)
        {
            // This code will be hit every time the drop-down is expanded, so remove the event listener
            // to prevent the logic from running multiple times when the drop-down is re-opened.
            this.Loaded -= ComboBoxVirtualizingPanel_Loaded;

            // Without a ComboBoxControl ancestor there is no ItemsSource to measure against, so
            // the panel keeps its natural width.
            ComboBoxControl comboBox = RibbonUtil.GetAncestor(this, typeof(ComboBoxControl), true) as ComboBoxControl;

            if (null == comboBox || this.Children.Count == 0)
                return;
            
            // Starts empty so the first non-empty item text is always longer and gets picked; the
            // loop then stops at that one item.
            string smallestString = string.Empty;
            bool foundError = false;
            ComboBoxItemText subControl = null;

            // Take the first non-empty text out of the ComboBoxItemText objects
            foreach (UIElement element in this.Children)
            {
                ComboBoxItem item = element as ComboBoxItem;
                if (null != item)
                {
                    // The last item visited leaves its text control in subControl, and its font
                    // and actual width drive all the measuring below.
                    subControl = RibbonUtil.GetDescendantByType(item, typeof(ComboBoxItemText)) as ComboBoxItemText;
                    if (null == subControl)
                    {
                        // A ComboBoxItem without a text control means the template is not the
                        // expected one, so no resizing is attempted at all.
                        foundError = true;
                        break;
                    }
                    
                    if (!string.IsNullOrEmpty(subControl.Text) &&
                        subControl.Text.Length > smallestString.Length)
                    {
                        smallestString = subControl.Text;
                        break;
                    }
                }
            }

            if (foundError)
                return;

            // Find the longest string out of all the other RibbonItem's text values
            string biggestString = string.Empty;
            // Only visible items that show text count, because hidden labels never need room in
            // the list.
            foreach (var entry in comboBox.ItemsSource)
            {
                RibbonItem ribbonItem = entry as RibbonItem;
                if (null != ribbonItem &&
                    ribbonItem.IsVisible &&
                    ribbonItem.ShowText &&
                    !string.IsNullOrEmpty(ribbonItem.Text) &&
                    ribbonItem.Text.Length > biggestString.Length)
                {
                    biggestString = ribbonItem.Text;
                }
            }

            // Determine how large the text in this drop-down is, then widen the panel
            // so that the largest RibbonItem's text fits
            if (smallestString != null &&
                biggestString != null &&
                smallestString.Length < biggestString.Length)
            {
                // FormattedText needs pixels per DIP so the measured widths match what is rendered
                // on high-DPI screens.
                DpiScale dpi = VisualTreeHelper.GetDpi(this);
                double dpiScale = dpi.PixelsPerDip;
                FormattedText formattedSmallerText = new FormattedText(smallestString,
                                                                       CultureInfo.CurrentCulture,
                                                                       System.Windows.FlowDirection.LeftToRight,
                                                                       new Typeface(subControl.FontFamily,
                                                                                    subControl.FontStyle,
                                                                                    subControl.FontWeight,
                                                                                    subControl.FontStretch),
                                                                       subControl.FontSize,
                                                                       subControl.Foreground,
                                                                       dpiScale);
                
                FormattedText formattedLargerText = new FormattedText(biggestString,
                                                                       CultureInfo.CurrentCulture,
                                                                       System.Windows.FlowDirection.LeftToRight,
                                                                       new Typeface(subControl.FontFamily,
                                                                                    subControl.FontStyle,
                                                                                    subControl.FontWeight,
                                                                                    subControl.FontStretch),
                                                                       subControl.FontSize,
                                                                       subControl.Foreground,
                                                                       dpiScale);

                // The width of the text not including the actual text itself
                double paddingWidth = subControl.ActualWidth - formattedSmallerText.Width;

                // Don't reduce the size of the panel width,
                // only extend it if the visible text width is only going to get larger.
                if (paddingWidth < formattedLargerText.Width - formattedSmallerText.Width)
                {
                    // The panel grows by the longest text width minus the whole control width,
                    // e.g. 150 - 120 = 30, so only the overflow is added.
                    this.Width = this.ActualWidth + (formattedLargerText.Width - subControl.ActualWidth);
                }
            }
        }
    }
}
