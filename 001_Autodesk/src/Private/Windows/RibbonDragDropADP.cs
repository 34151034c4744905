using System.Diagnostics;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Usage records of ribbon customisation: clicks, keys, drags and resizes in drag and drop
    /// mode. Each record is written to <see cref="Trace"/> under the category "RibbonDragDrop".
    /// </summary>
    internal static class RibbonDragDropADP
    {
        #region Nested types
        public enum LoggableMouseClickType
        {
            Right,
        }

        public enum LoggableControlType
        {
            ControlOverlay,
            RibbonOverlay,
        }

        public enum LoggableEditState
        {
            Editing,
            Exploring,
        }

        public enum LoggableKeys
        {
            Shift,
            Alt,
            Ctrl,
            Esc,
        }

        /// <summary>
        /// Where a dragged item came from or went to.
        /// </summary>
        public class DragData
        {
            public string Name { get; set; }
            public string TabName { get; set; }
            public string PanelName { get; set; }
            public string SubPanelName { get; set; }
            public bool InSlideout { get; set; }
            /// <summary>
            /// The names left, above, right and below the dropped item.
            /// </summary>
            public string AdjacentItemNames { get; set; }

            public override string ToString()
            {
                return $"{Name} in {TabName}/{PanelName}/{SubPanelName}" + (InSlideout ? " (slide-out)" : "") +
                    (AdjacentItemNames != null ? $", next to {AdjacentItemNames}" : "");
            }
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Whether records are taken; the trace is always there.
        /// </summary>
        public static bool IsUsable
        {
            get { return true; }
        }
        #endregion

        #region Public interface
        public static void LogMouseClick(LoggableMouseClickType click, LoggableControlType control)
        {
            Write($"{click} click on {control}");
        }

        public static void LogKeyDown(LoggableEditState state, LoggableKeys key)
        {
            Write($"{key} pressed while {state}");
        }

        /// <summary>
        /// A resize starts with the item's name and size and ends with a null name and the new
        /// size.
        /// </summary>
        public static void LogResizeOperation(string name, string sizeInfo)
        {
            Write(name != null ? $"resize of {name} started at {sizeInfo}" : $"resize ended at {sizeInfo}");
        }

        /// <summary>
        /// A drag starts with its source, drops with its target, and ends with neither.
        /// </summary>
        public static void LogDragOperation(DragData start = null, DragData end = null)
        {
            if (start != null)
                Write($"drag of {start} started");
            else if (end != null)
                Write($"dropped {end}");
            else
                Write("drag ended");
        }
        #endregion

        #region Private Methods
        private static void Write(string message)
        {
            Trace.WriteLine(message, "RibbonDragDrop");
        }
        #endregion
    }
}
