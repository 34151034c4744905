using System.Windows.Controls;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Represents a checkbox inside the ribbon that receives keyboard activation.
    /// </summary>
    internal class KeyboardActivatableCheckBox : CheckBox, IKeyboardActivatable 
    {
        /// <summary>
        /// Activates the check box
        /// </summary>
        public void Activate() 
        {
            // Calling OnClick directly runs the same path as a mouse click, so keyboard activation
            // toggles the check and notifies the component manager.
            OnClick();
        }

        /// <summary>
        /// Raises the click and notifies the component manager.
        /// </summary>
        protected override void OnClick() 
        {
            // The base click updates the checked state before the manager is notified; a
            // DataContext that is not a RibbonItem is passed as null.
            base.OnClick();
            // Fire the UIElementActivated event here for buttons clicked with the keyboard.
            ComponentManager.FireUIElementActivatedEvent (this, DataContext as RibbonItem);
        }
    }

}
