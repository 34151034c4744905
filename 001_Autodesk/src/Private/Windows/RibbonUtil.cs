using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
    /// <summary>
    /// Helpers shared by the ribbon classes.
    /// </summary>
    [PrivateUseOnly]
    public static class RibbonUtil
    {
        /// <summary>
        /// Finds the first item with the given Id in the collection or, depth first, in the Items
        /// of the item sources it holds. Returns null when there is none or the id is empty.
        /// </summary>
        public static RibbonItem FindItem(string id, RibbonItemCollection items)
        {
            if (string.IsNullOrEmpty(id) || items == null)
                return null;

            foreach (RibbonItem item in items)
            {
                if (item == null)
                    continue;
                if (string.CompareOrdinal(item.Id, id) == 0)
                    return item;

                IRibbonItemSource source = item as IRibbonItemSource;
                RibbonItem found = source != null ? FindItem(id, source.Items) : null;
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
