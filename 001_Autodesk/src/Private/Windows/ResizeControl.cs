using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// A content control the user resizes by dragging a grip, a ResizeControlGrid in its template:
    /// the grip runs StartResize, UpdateSize and EndResize, and the control's bottom-right corner
    /// follows the pointer.
    /// </summary>
    internal class ResizeControl : ContentControl
    {
        #region Commands

        public static readonly RoutedCommand StartResize = new RoutedCommand("StartResize", typeof(ResizeControl));
        public static readonly RoutedCommand UpdateSize = new RoutedCommand("UpdateSize", typeof(ResizeControl));
        public static readonly RoutedCommand EndResize = new RoutedCommand("EndResize", typeof(ResizeControl));

        #endregion

        #region Variables

        // the pointer and the size when the resize started
        private Point mStartPoint;
        private Size mStartSize;

        // set between StartResize and EndResize
        private bool mbIsResizing;

        #endregion

        static ResizeControl()
        {
            CommandManager.RegisterClassCommandBinding(typeof(ResizeControl), new CommandBinding(StartResize, OnStartResize));
            CommandManager.RegisterClassCommandBinding(typeof(ResizeControl), new CommandBinding(UpdateSize, OnUpdateSize));
            CommandManager.RegisterClassCommandBinding(typeof(ResizeControl), new CommandBinding(EndResize, OnEndResize));
        }

        #region Command handlers

        private static void OnStartResize(object sender, ExecutedRoutedEventArgs e)
        {
            ResizeControl control = (ResizeControl)sender;
            control.mStartPoint = Mouse.GetPosition(control);
            control.mStartSize = new Size(control.ActualWidth, control.ActualHeight);
            control.mbIsResizing = true;
            e.Handled = true;
        }

        /// <summary>
        /// Sizes the control by how far the pointer moved since the start, within its minimum and
        /// maximum size. Does nothing outside a resize.
        /// </summary>
        private static void OnUpdateSize(object sender, ExecutedRoutedEventArgs e)
        {
            ResizeControl control = (ResizeControl)sender;
            if (!control.mbIsResizing)
                return;

            Point point = Mouse.GetPosition(control);
            control.Width = Math.Min(control.MaxWidth, Math.Max(control.MinWidth, control.mStartSize.Width + point.X - control.mStartPoint.X));
            control.Height = Math.Min(control.MaxHeight, Math.Max(control.MinHeight, control.mStartSize.Height + point.Y - control.mStartPoint.Y));
            e.Handled = true;
        }

        private static void OnEndResize(object sender, ExecutedRoutedEventArgs e)
        {
            ((ResizeControl)sender).mbIsResizing = false;
            e.Handled = true;
        }

        #endregion
    }
}
