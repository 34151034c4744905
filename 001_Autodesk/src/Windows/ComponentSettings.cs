namespace Autodesk.Windows
{
    /// <summary>
    /// The settings of the ribbon components, reached through <see cref="ComponentManager.Settings"/>.
    /// </summary>
    [PublicApi]
    public class ComponentSettings
    {
        private readonly KeyTipManager mKeyTipManager = new KeyTipManager();

        /// <summary>
        /// Gets the key tip manager, which shows the key tips and runs what they name.
        /// </summary>
        [PublicApi]
        public KeyTipManager KeyTipManager
        {
            get
            {
                return mKeyTipManager;
            }
        }
    }
}
