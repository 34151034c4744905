using System.Windows;
using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Shows an application menu, <see cref="Menu"/>, inside its pop-up: its items in a MenuListBox.
    /// </summary>
    internal class MenuControl : Control
    {
        /// <summary>
        /// The menu shown; the application menu of ComponentManager unless set otherwise.
        /// </summary>
        public static readonly DependencyProperty MenuProperty =
            DependencyProperty.Register("Menu", typeof(ApplicationMenu), typeof(MenuControl),
                new FrameworkPropertyMetadata(null));

        public MenuControl()
        {
            Menu = ComponentManager.ApplicationMenu;
        }

        /// <summary>
        /// Gets or sets the menu shown.
        /// </summary>
        public ApplicationMenu Menu
        {
            get { return (ApplicationMenu)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }
    }
}
