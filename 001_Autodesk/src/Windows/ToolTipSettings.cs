using System;
using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// The tool tip settings shared by the ribbon components.
    /// </summary>
    [PublicApi]
    public class ToolTipSettings
    {
        private readonly Collection<Uri> mContentSources = new Collection<Uri>();

        /// <summary>
        /// Gets the resource dictionaries, besides its own, in which a tool tip resolver looks its
        /// key up.
        /// </summary>
        [PublicApi]
        public Collection<Uri> ContentSources
        {
            get
            {
                return mContentSources;
            }
        }
    }
}
