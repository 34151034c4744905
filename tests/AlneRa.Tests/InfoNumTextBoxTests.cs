/*
 * Checks which key presses InfoNumTextBox lets through, how it rewrites the rest, and its
 * two-character limit.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Private.InfoCenter;
using Xunit;

namespace AlneRa.Tests
{
    public class InfoNumTextBoxTests
    {
        [Fact]
        public void OnlyDigitsBackspaceAndEnterPass()
        {
            var box = new InfoNumTextBox();
            var seen = new List<KeyPressEventArgs>();
            box.KeyPress += (s, e) => seen.Add(e);
            // OnKeyPress is protected on TextBox; invoking it by reflection still dispatches to
            // the box's override, which raises KeyPress.
            MethodInfo press = typeof(TextBox).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);

            foreach (char c in new[] { '7', (char)8, (char)13, 'x' })
            {
                press.Invoke(box, new object[] { new KeyPressEventArgs(c) });
            }

            Assert.Equal(2, box.MaxLength);
            // The rejected 'x' reaches handlers as Enter (13) marked handled, while the digit,
            // backspace and Enter pass unchanged.
            Assert.Equal(new[] { '7', (char)8, (char)13, (char)13 }, seen.ConvertAll(e => e.KeyChar));
            Assert.Equal(new[] { false, false, false, true }, seen.ConvertAll(e => e.Handled));
        }
    }
}
