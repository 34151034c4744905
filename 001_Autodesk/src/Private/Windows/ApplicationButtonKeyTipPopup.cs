/*
 * Popup whose left click opens the application menu held by ComponentManager, after the base popup
 * has handled the click.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    internal class ApplicationButtonKeyTipPopup : Popup
    {
        static ApplicationButtonKeyTipPopup()
        {
            // Keys the default style lookup on this type instead of Popup, so a theme style
            // written for it gets applied.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationButtonKeyTipPopup), new FrameworkPropertyMetadata(typeof(ApplicationButtonKeyTipPopup)));            
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            ComponentManager.ApplicationMenu.IsOpen = true;
        }
    }
}
