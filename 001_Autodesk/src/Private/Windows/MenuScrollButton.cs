/*
 * A repeat button for menu scrolling that fires Click on hover. It also runs an attached command
 * when the left mouse button is released over it.
 */
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace Autodesk.Private.Windows
{
    #region MenuScrollButton

    internal class MenuScrollButton : RepeatButton
    {
        #region Properties

        public ICommand PressCommand
        {
            get { return (ICommand)GetValue(PressCommandProperty); }
            set { SetValue(PressCommandProperty, value); }
        }

        #endregion

        #region C'tor

        public MenuScrollButton()
        {
            // Hover mode raises Click as soon as the pointer is over the button, without needing a
            // press.
            ClickMode = ClickMode.Hover;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The default is null. With no command bound, a mouse-up does nothing beyond the base
        /// RepeatButton behaviour.
        /// </summary>
        public static readonly DependencyProperty PressCommandProperty = DependencyProperty.Register(nameof(PressCommand),
                                                                                                     typeof(ICommand),
                                                                                                     typeof(
                                                                                                         MenuScrollButton
                                                                                                         ), new PropertyMetadata(null));

        #endregion Properties

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);

            if (PressCommand != null)
            {
                // The routed event's source is handed to the command as its parameter.
                PressCommand.Execute(e.Source);
            }
        }
    }

    #endregion MenuScrollButton
}
