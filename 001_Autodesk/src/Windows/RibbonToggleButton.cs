using Autodesk.Internal.Windows;
using System.ComponentModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// A button that stays pressed or released; <see cref="CheckState"/> holds which.
    /// </summary>
    [PublicApi]
    public class RibbonToggleButton : RibbonButton
    {
        #region Public Constants
        /// <summary>
        /// The name of the <see cref="CheckState"/> property, as it would appear in PropertyChanged events.
        /// </summary>
        [PublicApi]
        public static readonly string CheckStatePropertyName = "CheckState";
        #endregion

        #region Private Data
        // this is backing data for the CheckState property
        private bool? mbCheckState = false;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether the button is pressed (true), released (false) or undetermined
        /// (null). With a CheckState binding set, the value is read from and written to the
        /// binding.
        /// </summary>
        [PublicApi]
        [DefaultValue(false)]
        public bool? CheckState
        {
            get
            {
                bool? value;
                if (RibbonToggleButtonBindings.TryGetCheckState(this, out value))
                    return value;
                return mbCheckState;
            }
            set
            {
                if (RibbonToggleButtonBindings.TrySetCheckState(this, value))
                    return;
                if (mbCheckState == value)
                    return;

                mbCheckState = value;
                NotifyPropertyChanged(CheckStatePropertyName);
            }
        }
        #endregion

        #region Public interface
        /// <inheritdoc/>
        [PublicApi]
        public override void CopyFrom(RibbonItem source)
        {
            base.CopyFrom(source);
            RibbonToggleButton item = source as RibbonToggleButton;
            if (item == null)
                return;

            CheckState = item.CheckState;
        }
        #endregion

        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonToggleButtonBindings());
        }
        #endregion
    }
}
