/*
 * Pairs a pinned flag with an integer pin order, both settable after construction.
 */
namespace Autodesk.Windows
{
    internal class PinnedState
    {
        public bool IsPinned { get; set; }

        public int PinOrder { get; set; }

        /// <summary>
        /// Chains to the other constructor: unpinned, pin order -1.
        /// </summary>
        public PinnedState() : this(false, -1)
        {

        }

        public PinnedState(bool isPinned, int pinOrder)
        {
            IsPinned = isPinned;
            PinOrder = pinOrder;
        }
    }
}
