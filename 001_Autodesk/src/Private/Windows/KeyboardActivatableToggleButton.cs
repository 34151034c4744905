using System.Windows.Controls.Primitives;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents a toggle button inside the ribbon that receives keyboard activation.
    /// </summary>
    internal class KeyboardActivatableToggleButton : ToggleButton, IKeyboardActivatable 
    {

        /// <summary>
        /// Activates the toggle button
        /// </summary>
        public void Activate() 
        {
            // Going through OnClick lets the base ToggleButton flip its checked state before the
            // click is raised, so keyboard activation toggles exactly as a mouse click would.
            OnClick();
        }

        /// <summary>
        /// Raises the click and notifies the component manager.
        /// </summary>
        protected override void OnClick() 
        {
            // The base call updates IsChecked first, so the manager is notified after the new
            // state is set; a non-RibbonItem DataContext is passed as null.
            base.OnClick();
            // Fire the UIElementActivated event here for buttons clicked with the keyboard.
            ComponentManager.FireUIElementActivatedEvent (this, DataContext as RibbonItem);
        }
    }
}
