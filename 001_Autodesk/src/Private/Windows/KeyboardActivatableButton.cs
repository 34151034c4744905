using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents a button inside the ribbon that receives keyboard activation.
    /// </summary>
    internal class KeyboardActivatableButton : Button, IKeyboardActivatable 
    {
        /// <summary>
        /// Activates the button
        /// </summary>
        public void Activate() 
        {
            // Calling OnClick directly runs the same path as a mouse click, so keyboard activation
            // also raises Click, runs the command and notifies the component manager.
            OnClick();
        }

        /// <summary>
        /// Raises the click and notifies the component manager.
        /// </summary>
        protected override void OnClick() 
        {
            // The base click runs before the manager is notified, so handlers see the click first;
            // DataContext may not be a RibbonItem, in which case null is passed.
            base.OnClick();
            // Fire the UIElementActivated event here for buttons clicked with the keyboard.
            ComponentManager.FireUIElementActivatedEvent (this, DataContext as RibbonItem);
        }
    }
}
