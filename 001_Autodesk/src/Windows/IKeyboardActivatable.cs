namespace Autodesk.Windows
{
    /// <summary>
    /// A control that a key tip can activate as a click would.
    /// </summary>
    [PublicApi]
    public interface IKeyboardActivatable
    {
        /// <summary>
        /// Activates the control.
        /// </summary>
        void Activate();
    }
}
