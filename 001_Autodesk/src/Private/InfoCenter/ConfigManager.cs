namespace Autodesk.Private.InfoCenter
{
    /// <summary>
    /// The InfoCenter settings store that the settings panels load from and save to (see
    /// PanelConfiguration).
    /// </summary>
    internal class ConfigManager
    {
    }
}
