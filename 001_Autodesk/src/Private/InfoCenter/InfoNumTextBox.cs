using System.Windows.Forms;

namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// Simple text box class that only accepts numeric key presses.
    ///  Also has a maximum length of 2.
    /// </summary>
    class InfoNumTextBox : TextBox
    {
        public InfoNumTextBox()
            : base()
        {
            MaxLength = 2;
        }

        /// <summary>
        /// Handles pressing a key
        /// </summary>
        /// <param name="e">the key arguments</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Any key other than a digit, Backspace or Enter is turned into Enter and marked
            // handled, so it is never inserted and the base class only ever sees an allowed key.
            if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                /*Backspace*/ e.KeyChar != (char)Keys.Back &&
                /*Enter*/     e.KeyChar != (char)Keys.Enter)
            {
                e.KeyChar = (char)Keys.Enter; //if user entered something other than a number,
                e.Handled = true;       //force the event to register as Enter
            }

            // The base handler still runs for rewritten keys, so KeyPress listeners receive Enter
            // in place of the rejected character.
            base.OnKeyPress(e);
        }
    }
}
