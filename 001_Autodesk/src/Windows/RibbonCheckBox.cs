using Autodesk.Internal.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// A check box on the ribbon; its check mark shows <see cref="RibbonCommandItem.IsChecked"/>.
    /// </summary>
    [PublicApi]
    public class RibbonCheckBox : RibbonCommandItem
    {
        #region Bindings
        internal override RibbonItemBindings CreateBindings()
        {
            return StoreBindings(new RibbonCheckBoxBindings());
        }
        #endregion
    }
}
