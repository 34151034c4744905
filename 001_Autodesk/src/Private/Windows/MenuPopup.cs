using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    #region Popup

    /// <summary>
    /// Wrapper class for Popup control.
    /// </summary>
    internal class MenuPopup : Popup
    {
        #region Properties

        /// <summary>
        /// Gets or sets an object that Ribbon will try to set keyboard focus on when menu pops up.
        /// </summary>
        [Browsable(false)]
        internal UIElement KeyboardFocusableElement
        {
            get { return (UIElement) GetValue(KeyboardFocusableElementProperty); }
            set { SetValue(KeyboardFocusableElementProperty, value); }
        }

        internal static readonly DependencyProperty KeyboardFocusableElementProperty =
            DependencyProperty.Register(nameof(KeyboardFocusableElement), typeof(UIElement),
                                        typeof(MenuPopup),
                                        new FrameworkPropertyMetadata(null,
                            FrameworkPropertyMetadataOptions.None, OnKeyboardFocusableElementPropertyChanged));

        internal static readonly DependencyProperty ParentListBoxItemProperty =
            DependencyProperty.Register(nameof(ParentListBoxItem), typeof(MenuListBoxItem),
                                        typeof(MenuPopup),
                                        new FrameworkPropertyMetadata(null,
                                                FrameworkPropertyMetadataOptions.None));

        /// <summary>
        /// Gets or sets menu list box item that owns the popup.
        /// </summary>
        [Browsable(false)]
        internal MenuListBoxItem ParentListBoxItem
        {
            get { return (MenuListBoxItem) GetValue(ParentListBoxItemProperty); }
            set { SetValue(ParentListBoxItemProperty, value); }
        }

        #endregion Properties

        #region Methods

        private static void OnKeyboardFocusableElementPropertyChanged(DependencyObject obj,
                                                                      DependencyPropertyChangedEventArgs args)
        {
            ((MenuPopup)obj).OnKeyboardFocusableElementPropertyChanged(args);
        }
       
        /// <summary>
        /// Setup keyboard focus when KeyboardFocusableElement is set.
        /// </summary>
        /// <param name="args">Event args</param>
        private void OnKeyboardFocusableElementPropertyChanged(DependencyPropertyChangedEventArgs args)
        {
            RibbonUtil.UnreferencedParameter(args);
            // Focus is only moved when the element can take it and does not already hold it, so
            // re-setting the property while focus is inside leaves the caret where it is.
            if (KeyboardFocusableElement == null || KeyboardFocusableElement.Visibility != Visibility.Visible ||
                KeyboardFocusableElement.IsKeyboardFocusWithin)
                return;

            // Dispatch setting the keyboard focus so that it happens after the popup has been rendered
            Dispatcher.BeginInvoke(
                new Action(
                    delegate
                    {
                        Keyboard.Focus(KeyboardFocusableElement);
                    }));            
        }

        /// <summary>
        /// On popup opened.
        /// </summary>
        /// <param name="e">EventArgs</param>
        [Autodesk.Windows.PrivateUseOnly()]
        protected override void OnOpened(EventArgs e)
        {
            base.OnOpened(e);

            // Dispatch setting the keyboard focus so that it happens after the popup has been rendered
            Dispatcher.BeginInvoke(
                new Action(
                    delegate
                    {
                        if (KeyboardFocusableElement != null && KeyboardFocusableElement.IsKeyboardFocusWithin==false)
                        {
                            Keyboard.Focus(KeyboardFocusableElement);
                        }
                    }));            
        }

        /// <summary>
        /// Escape is handled on key down so the press does not reach and close an outer menu as
        /// well.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Escape)             
            {
                if (IsOpen)
                {
                    CloseSubMenu();
                    e.Handled = true;                    
                }
            }
        }
        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            string key = e.Text;
            if (string.IsNullOrEmpty(key))
            {
                return;
            }

            // while key tips are on, the text stops here, so that the pop-up of an outer menu does
            // not type it again
            if (ComponentManager.AreKeyTipsActive)
                e.Handled = true;

            // first handle as full key tip 
            ComponentManager.Settings.KeyTipManager.ProcessKey(key[0]);
        }
       
        /// <summary>
        /// Left closes the submenu on key up, so the matching key down has already been routed to
        /// the focused item inside the popup.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (e.Key == Key.Left)
            {
                if (IsOpen)
                {
                    CloseSubMenu();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Nothing happens without a parent item; the popup itself is not closed here, only through
        /// the parent's IsSubMenuOpen.
        /// </summary>
        private void CloseSubMenu()
        {
            if (ParentListBoxItem != null)
            {
                ParentListBoxItem.IsSubMenuOpen = false;
                // Focus returns to the owning item so that keyboard navigation carries on in the
                // parent menu.
                Keyboard.Focus(ParentListBoxItem);
                // Key tips step up one level only while they are shown, to match the submenu that
                // just closed.
                if (ComponentManager.AreKeyTipsActive)
                    ComponentManager.Settings.KeyTipManager.MoveKeyTipLevelUp();
            }
        }

        #endregion Methods
    }

    #endregion Popup
}
