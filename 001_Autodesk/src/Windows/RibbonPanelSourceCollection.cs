using System;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Collection class that derives from RibbonObservableCollection of RibbonPanelSource and 
    /// extensions like Clone, Copy and find.
    /// </summary>
    /// <remarks>
    /// This class used to maintain the state of RibbonPanelSources of a RibbonTab. 
    /// </remarks>
    [PublicApi]
    public class RibbonPanelSourceCollection : RibbonObservableCollection<RibbonPanelSource>, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Returns a copy of this RibbonObservableCollection as a cloned
        /// version of this object.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        object ICloneable.Clone()
        {
            // to support proper cloning on derived classes.
            var collection = (RibbonPanelSourceCollection)Activator.CreateInstance(GetType());
            // The instance comes from GetType() through a parameterless constructor, so a derived
            // collection clones to its own type, and that type must have such a constructor.
            collection.CopyFrom(this);
            return collection;
        }


        /// <summary>
        /// Returns a copy of this RibbonPanelSourceCollection as a cloned
        /// version of this object.
        /// </summary>
        /// <returns>A clone of this object.</returns>
        [PublicApi]
        public RibbonPanelSourceCollection Clone()
        {
            return (RibbonPanelSourceCollection)((ICloneable)this).Clone();
        }

        /// <summary>
        /// Copies the configuration of one RibbonPanelSourceCollection to another.
        /// </summary>
        /// <param name="source">The source RibbonPanelSourceCollection object to copy.</param>
        [PublicApi]
        public void CopyFrom(RibbonPanelSourceCollection source)
        {
            // Clearing first makes this a replacement, not a merge. Passing this collection as its
            // own source would empty it before the loop reads it, leaving it empty.
            Clear();
            foreach (var panelSource in source.Items)
            {
                // Items that do not implement ICloneable are skipped, so the copy can hold fewer
                // panel sources than the source.
                var cloneable = panelSource as ICloneable;
                if (cloneable != null)
                    Add((RibbonPanelSource)cloneable.Clone());
            }
        }

        #endregion

        /// <summary>
        /// Finds a RibbonPanelSource corresponding to the give id. If not found returns null.
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The found RibbonPanelSource object</returns>
        [PublicApi]
        public RibbonPanelSource Find(string id)
        {
            // A null or empty id returns null without searching, so a panel source with an empty
            // Id can never be found.
            if (string.IsNullOrEmpty(id))
                return null;

            foreach (var p in Items)
            {
                // Ordinal comparison is case-sensitive and culture-independent, so "Panel" and
                // "panel" do not match. The first match in collection order is returned.
                if (string.CompareOrdinal(p.Id, id) == 0)
                    return p;
            }
            return null;
        }
    }
}
