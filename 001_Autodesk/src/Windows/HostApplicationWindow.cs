using System.Windows.Forms;

namespace Autodesk.Windows
{
    /// <summary>
    /// The main window of the host program, handed in by the host. InfoCenter balloons are shown
    /// owned by it.
    /// </summary>
    [PublicApi]
    public static class HostApplicationWindow
    {
        /// <summary>
        /// Gets or sets the host program's main window; null when there is none, and balloons are
        /// then shown without an owner.
        /// </summary>
        [PublicApi]
        public static IWin32Window Window { get; set; }
    }
}
