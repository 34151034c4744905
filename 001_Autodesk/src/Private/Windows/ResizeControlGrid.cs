/*
 * Turns left-button drags on elements inside this grid into resize commands. A single click
 * captures the mouse and runs StartResize, moves with the button held run UpdateSize, and release
 * runs EndResize and then drops capture. The event source is both the command parameter and the
 * command target.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

namespace Autodesk.Private.Windows
{
    internal class ResizeControlGrid : Grid
    {
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Double clicks are ignored, so only the first press of a click sequence starts a
            // resize.
            if (e.ClickCount == 1)
            {
                FrameworkElement source = e.Source as FrameworkElement;
                if (source != null)
                {
                    source.CaptureMouse();
                    ResizeControl.StartResize.Execute(source, source);
                    e.Handled = true;
                }
            }
        }
        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            FrameworkElement source = e.Source as FrameworkElement;
            // Only an element still holding mouse capture gets EndResize, which pairs it with the
            // capture taken on press.
            if ((source != null) && source.IsMouseCaptured)
            {
                ResizeControl.EndResize.Execute(source, source);
                source.ReleaseMouseCapture();
                e.Handled = true;
            }
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            FrameworkElement source = e.Source as FrameworkElement;
            if ((e.LeftButton == MouseButtonState.Pressed) && (source != null))
            {
                ResizeControl.UpdateSize.Execute(source, source);
                e.Handled = true;
            }
        }
    }
}
