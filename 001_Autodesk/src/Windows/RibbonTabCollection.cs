using System;
using System.Collections.ObjectModel;
using System.Windows.Markup;
using System.Windows;

using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Collection class for Autodesk.Windows.RibbonTab objects
    /// </summary>
    [PublicApi]
    public class RibbonTabCollection : RibbonObservableCollection<RibbonTab>
    {
        #region Methods
        /// <summary>
        /// Finds RibbonTab by Id
        /// </summary>
        /// <param name="id">The Id of RibbonTab to search in collection</param>
        /// <returns>Return null if RibbonTab is not found.
        /// Otherwise, return RibbonTab whose Id is equal to id.</returns>
        internal RibbonTab Find(string id)
        {
            // Scans in collection order and returns the first match, so if two tabs share an Id,
            // later ones are never found.
            foreach (RibbonTab tabTemp in Items)
            {
                // Ordinal comparison is case-sensitive and culture-independent. A null id matches
                // only a tab whose Id is also null.
                if (String.CompareOrdinal(tabTemp.Id, id) == 0)
                    return tabTemp;
            }
 
            // Also reached when the collection is empty.
            return null;
        }
        #endregion
    }
}
