namespace Autodesk.Windows.ToolBars
{
    /// <summary>
    /// A button of a toolbar that runs its command when clicked.
    /// </summary>
    [PublicApi]
    public class ToolBarActionButton : RibbonButton
    {
    }
}
