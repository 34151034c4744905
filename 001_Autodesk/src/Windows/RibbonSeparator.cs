using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// A separator between items: a line or empty space.
    /// </summary>
    [PublicApi]
    public class RibbonSeparator : RibbonItem
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="SeparatorStyle"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string SeparatorStylePropertyName = "SeparatorStyle";
        #endregion

        #region Private Data
        // this is backing data for the SeparatorStyle property
        private RibbonSeparatorStyle mnSeparatorStyle = RibbonSeparatorStyle.Line;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether the separator is a line or a spacer.
        /// </summary>
        [PublicApi]
        [DefaultValue(RibbonSeparatorStyle.Line)]
        public RibbonSeparatorStyle SeparatorStyle
        {
            get
            {
                return mnSeparatorStyle;
            }
            set
            {
                if (mnSeparatorStyle == value)
                    return;

                mnSeparatorStyle = value;
                NotifyPropertyChanged(SeparatorStylePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonSeparator item = source as RibbonSeparator;
            if (item == null)
                return;

            SeparatorStyle = item.SeparatorStyle;
        }
        #endregion
    }
}
