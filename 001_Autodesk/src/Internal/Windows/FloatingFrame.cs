using System;
using System.Windows;
using System.Windows.Input;
using Autodesk.Private.Windows;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// A borderless window that floats over the host; a press on it where no control takes the
    /// mouse drags it along. It carries the generic resources, since it is outside the ribbon.
    /// </summary>
    [InternalUseOnly]
    public class FloatingFrame : Window
    {
        #region Nested Types
        /// <summary>
        /// Data of <see cref="DraggingStateChanged"/>.
        /// </summary>
        [InternalUseOnly]
        public class DraggingStateChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The frame is not dragged (any more).
            /// </summary>
            public const int NotDragging = 0;

            /// <summary>
            /// The frame is about to be dragged.
            /// </summary>
            public const int PreDragging = 1;

            internal DraggingStateChangedEventArgs(int state)
            {
                State = state;
            }

            /// <summary>
            /// Gets the new state: <see cref="NotDragging"/> or <see cref="PreDragging"/>.
            /// </summary>
            [InternalUseOnly]
            public int State { get; private set; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a frame that takes the size of its content.
        /// </summary>
        public FloatingFrame()
        {
            Resources.MergedDictionaries.Add(RibbonUtil.GenericResources);
            WindowStyle = WindowStyle.None;
            ResizeMode = ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowInTaskbar = false;
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised before the frame is dragged and after it is dropped.
        /// </summary>
        [InternalUseOnly]
        public event EventHandler<DraggingStateChangedEventArgs> DraggingStateChanged;
        #endregion

        #region Overrides
        /// <summary>
        /// Drags the frame while the left button stays down.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            if (e.Handled)
                return;

            OnDraggingStateChanged(DraggingStateChangedEventArgs.PreDragging);
            try
            {
                DragMove();
            }
            finally
            {
                OnDraggingStateChanged(DraggingStateChangedEventArgs.NotDragging);
            }
        }
        #endregion

        #region Private Methods
        private void OnDraggingStateChanged(int state)
        {
            EventHandler<DraggingStateChangedEventArgs> handler = DraggingStateChanged;
            if (handler != null)
                handler(this, new DraggingStateChangedEventArgs(state));
        }
        #endregion
    }
}
