namespace Autodesk.Private.Windows.ToolBars
{
    // We need this class to get keyboard interactions to work when the
    // ToolBar Customize button is displayed in an overflow popup.
    // Overflow popups are primitive in order to clamp the width and height
    // of the popup (TOOLBAR-3622). When a popup is primitive, it can't have
    // a focus scope, which hinders keyboard interactions.
    // When the ToolBarCustomizeButton's ToolBar is displayed in the underflow
    // popup, we want keyboard focus to be within that popup. This class
    // allows us to do that
    internal class ToolBarCustomizeButtonListBox : RibbonListButtonListBox
    {
        /// <summary>
        /// Gets called when the template is applied
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The template must be applied before the ancestor walk, since the popup ancestor is
            // only reachable once this list box is in the visual tree.
            base.OnApplyTemplate();

            // When no list button popup is found, nothing is changed and the list box keeps
            // default focus behaviour.
            RibbonListButtonPopup popup = RibbonUtil.GetAncestor(this, typeof(RibbonListButtonPopup), true) as RibbonListButtonPopup;
            if (popup != null)
            {
                // give keyboard focusability to the parent list button popup
                // so that we can have focus within the popup without having to 
                // define a focus scope element.
                popup.KeyboardFocusableElement = this;
            }
        }
    }
}
