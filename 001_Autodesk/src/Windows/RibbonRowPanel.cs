using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// A sub-panel: its items are laid out in rows, each row ended by a
    /// <see cref="RibbonRowBreak"/>.
    /// </summary>
    [PublicApi]
    public class RibbonRowPanel : RibbonItem, IRibbonItemSource
    {
        #region Private Data
        // this is backing data for the Items property
        private readonly RibbonItemCollection mItems;
        #endregion

        #region Constructor
        /// <summary>
        /// Create a new instance of a <see cref="RibbonRowPanel"/>.
        /// </summary>
        public RibbonRowPanel()
        {
            mItems = new RibbonItemCollection { Owner = this };
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the items of the sub-panel.
        /// </summary>
        [PublicApi]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RibbonItemCollection Items
        {
            get
            {
                return mItems;
            }
        }
        #endregion
    }
}
