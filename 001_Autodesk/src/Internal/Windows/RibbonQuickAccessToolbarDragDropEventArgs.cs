using System;
using System.Collections.Generic;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Arguments for the ribbon quick access toolbar drag drop operation
    /// </summary>
    [Autodesk.Windows.InternalUseOnly]
    public class RibbonQuickAccessToolbarDragDropEventArgs : EventArgs
    {
        /// <summary>
        /// The payload list is kept as passed, not copied, so later changes by the caller show
        /// through Payload.
        /// </summary>
        private List<Tuple<string,string>> mPayload;
        private Autodesk.Windows.RibbonItemCollection mItems;
        /// <summary>
        /// Creates a new instance of this class.
        /// </summary>
        /// <param name="payload">
        /// data being sent in the drop
        /// </param>
        [Autodesk.Windows.InternalUseOnly]
        public RibbonQuickAccessToolbarDragDropEventArgs(List<Tuple<string,string>> payload)
        {
            mPayload = payload;
            // Items always starts as an empty collection, never null, so handlers can add the
            // ribbon items they build from the drop without checking for null first.
            mItems = new Autodesk.Windows.RibbonItemCollection();
        }

        /// <summary>
        /// Payload being sent in the drag and drop operation
        /// </summary>
        [Autodesk.Windows.InternalUseOnly]
        public List<Tuple<string,string>> Payload {  get { return mPayload; } }

        /// <summary>
        /// Ribbon items contained in the drop
        /// </summary>
        [Autodesk.Windows.InternalUseOnly]
        public Autodesk.Windows.RibbonItemCollection Items {  get { return mItems; } }
    }
}
