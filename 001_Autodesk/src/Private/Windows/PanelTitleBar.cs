using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// The title bar of a panel view; its DataContext is the panel. A click on it opens the
    /// panel's slide-out.
    /// </summary>
    [PrivateUseOnly]
    public class PanelTitleBar : Control
    {
        /// <summary>
        /// The title shown.
        /// </summary>
        [PrivateUseOnly]
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(PanelTitleBar),
            new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Gets or sets the title shown.
        /// </summary>
        [PrivateUseOnly]
        public string Title
        {
            get
            {
                return (string)GetValue(TitleProperty);
            }
            set
            {
                SetValue(TitleProperty, value);
            }
        }

        /// <summary>
        /// Takes the press, so that a frame the panel floats in does not drag itself with it and
        /// the button-up comes to the title bar.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            e.Handled = true;
        }

        /// <summary>
        /// Opens the slide-out of the panel.
        /// </summary>
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            RibbonPanel panel = DataContext as RibbonPanel;
            if (panel != null)
            {
                panel.OpenSlideoutNow();
                e.Handled = true;
            }
        }
    }
}
