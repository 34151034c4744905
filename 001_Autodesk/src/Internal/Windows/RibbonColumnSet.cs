using System;

using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Autodesk.Windows;
using Autodesk.Private.Windows;
using System.Collections;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Internal use only
    /// </summary>
    /// <exclude />
    internal class RibbonColumnSet
    {

        /// <summary>
        /// Wraps one column (a RibbonRowPanel) and tracks where each row begins in its flat Items
        /// list, so items can be addressed as [position in row, row] and inserted or removed while
        /// the later rows' start indices are kept in step.
        /// </summary>
        private class PanelInfo
        {
             public RibbonRowPanel AssocPanel               { get; set; }
             /// <summary>
             /// Set to the visual parent of the row panel's visual, or null when no visual is
             /// passed in; GetSubPanelVisuals walks this element's children.
             /// </summary>
             private FrameworkElement        AssocPanelVisual; // only is valid with some
             /// <summary>
             /// Derived value: one row per stored start index, so it only changes when
             /// RowStartIndices is rebuilt, extended or shortened.
             /// </summary>
             public int          RowCount                => RowStartIndices.Count;
             /// <summary>
             /// Row limit used by Insert: a row index at or beyond it appends a fresh row at the
             /// end of the column instead of addressing an existing row. InitializeWith raises it
             /// to the tallest column's row count in the set.
             /// </summary>
             public int          MaxRowCount             { get; set; } = DefaultRowCount;
             public int?         MaxRowSize              { get; set; } // The number of nibs, in one row, when the columns are "regular"
                                                                       // There is a "standard" column width that most columns in a
                                                                       // ribbon set are the same width.  Once a column breaks the
                                                                       // standard width, this concept no longer applies

             public int[]        SeparatorPlacement      { get; set; } = new int[DefaultRowCount];
             /// <summary>
             /// Entry 0 is always 0 and every later entry is the index just after a RibbonRowBreak,
             /// so the entries rise strictly. Example: items [A, B, break, C, break, D] give [0, 3,
             /// 5].
             /// </summary>
             public List<int>    RowStartIndices         { get; set; } // Measured by the num of items in AssocPanel

             public PanelInfo(RibbonRowPanel rp, FrameworkElement rpVisual)
             {
                 AssocPanel = rp;
                 // The visual parent is only looked up when a visual was supplied.
                 AssocPanelVisual = (rpVisual != null ? RibbonUtil.GetVisualParent(rpVisual) : null) as FrameworkElement;

                 // Row starts and the uniform row size are built at once, so a new PanelInfo can
                 // be indexed immediately.
                 Evaluate(rp);
             }

             /// <summary>
             /// Rebuilds all derived state from the current Items; used after code changes a
             /// column's Items directly, bypassing the bookkeeping in Insert and Remove.
             /// </summary>
             public void Evaluate() { Evaluate(AssocPanel); }

             private void Evaluate(RibbonRowPanel rp)
             {
                 // The list is rebuilt from scratch each time, so stale indices from earlier edits
                 // never survive.
                 RowStartIndices = new List<int>();
                 RowStartIndices.Add(0);

                 int rbpIndex = -1, 
                     fromIndex = 0;
                 do
                 {
                     // Each row break found adds the index after it as the next row's start; the
                     // search then resumes past that break, and the loop ends on the first
                     // negative result.
                     rbpIndex = rp.Items.FindByType<RibbonRowBreak>(fromIndex);
                     if (rbpIndex >= 0)
                     {
                         RowStartIndices.Add(rbpIndex + 1);
                     }

                     fromIndex = rbpIndex + 1;
                 }
                 while (rbpIndex >= 0);

                 // The size is measured before spacers are processed;
                 // ProcessRibbonSeparatorSpacers measures it again if it removes any.
                 MaxRowSize = GetRowSize();

                 // Spacers cannot be last in the column, or first. As such, all existing spacers are always
                 // processed when we evaluate the layout.
                 ProcessRibbonSeparatorSpacers();
             }


            /// <summary>
            /// Gets the size of a "regular" column, or null if there isn't one, because the columns are currently
            /// non-standard (e.g. not all the same length)
            /// </summary>
            private int? GetRowSize()
             {
                if (RowStartIndices != null)
                {
                    int end = AssocPanel.Items.Count + 1; // the conceptual end of the list
                    int size = -1;

                    // Rows end up working in reverse order, since the lower bound is the current size
                    for (int i = RowStartIndices.Count - 1; i >= 0; i--)
                    {
                        // For the last row end is Items.Count + 1, so the candidate is that row's
                        // item count; for earlier rows end is the next row's start, and the extra
                        // minus one leaves out the row break. Example: items [A, B, break, C, D,
                        // break, E, F] (8 items, starts 0, 3, 6) give 9-6-1 = 2, then 6-3-1 = 2,
                        // then 3-0-1 = 2, so the size is 2.
                        int candidateSize = end - RowStartIndices[i] - 1;
                        // The first row visited, which is the last row, fixes the size; every
                        // earlier row must then match it exactly.
                        if (size == -1)
                        {
                            size = candidateSize;

                            // Check all the items being candidates for the minimum to make sure
                            // they are the same type

                            // If the type doesn't match our rules for consistency,  it is removed
                            // in favor of a slightly less compact layout that remains consistent

                            int itemType = -1;
                            // Only the items of that last row are classified: a button showing
                            // text horizontally is type 0, one hiding its text is type 1, and
                            // other buttons stay -1, while non-buttons are ignored. Two buttons of
                            // different types discard the uniform size.
                            for (int j = RowStartIndices[i]; j < RowStartIndices[i] + size; j++)
                            {
                                RibbonButton btn = AssocPanel.Items[j] as RibbonButton;
                                int selectedItemType = -1;
                                if (btn != null)
                                {
                                    if (btn.ShowText && btn.Orientation == Orientation.Horizontal)
                                    {
                                        selectedItemType = 0;
                                    }
                                    else if (btn.ShowText == false)
                                    {
                                        selectedItemType = 1;
                                    }

                                    if (itemType == -1)
                                    {
                                        itemType = selectedItemType;
                                    }
                                    else if (itemType != selectedItemType)
                                    {
                                        size = -1;
                                        break;
                                    }
                                }
                            }

                            if (size == -1)
                            {
                                break;
                            }
                        }
                        else if (size != candidateSize)
                        {
                            // there's no standard column size, so we reset 
                            // the size to -1 and exit the loop
                            size = -1;
                            break;
                        }

                        // The current row's start becomes the exclusive end bound for the row
                        // above it.
                        end = RowStartIndices[i];
                    }

                    // A size of zero (the last row is empty) or any mismatch gives null, which
                    // marks the column as not uniform for Insert, Join and the backfill logic.
                    return size > 0 ? size : (int?)null;
                }
                return null;
            }

            /// <summary>
            /// Spacers cannot be placed at the bottom or top of a column.
            /// So, when calculating the layout of each column, we use this procedure
            /// to find and remove all separator spaces from each column
            /// </summary>
            private void ProcessRibbonSeparatorSpacers()
            {
                bool anySeparators = false;
                // Rows and their items are walked from the end, so each removal, which shifts the
                // following entries and row starts, only moves positions that were already
                // visited.
                for (int i = RowStartIndices.Count - 1; i >= 0; i--)
                {
                    int RowEndIndex = -1;
                    if (MaxRowSize.HasValue)
                    {
                        // With a uniform size the scan covers exactly that many items from the
                        // row's start.
                        RowEndIndex = RowStartIndices[i] + MaxRowSize.Value - 1;
                    }
                    else
                    {
                        // Without a uniform size the scan stops two before the next row's start,
                        // past the row break, and for the last two rows it runs to the end of
                        // Items.
                        RowEndIndex = i < RowStartIndices.Count - 2 ?
                            RowStartIndices[i + 1] - 2 :
                            AssocPanel.Items.Count - 1;
                    }
                    for (int j = RowEndIndex; j >= RowStartIndices[i]; j--)
                    {
                        RibbonSeparator item = AssocPanel.Items[j] as RibbonSeparator;
                        // Only separators styled as Spacer are removed; separators with any other
                        // style stay in place.
                        if (item != null && item.SeparatorStyle == RibbonSeparatorStyle.Spacer)
                        {
                            // Removed through PanelInfo.Remove, so later row starts move down by
                            // one or a placeholder takes the vacated index.
                            Remove(item);
                            anySeparators = true;
                        }
                    }
                }

                if (anySeparators)
                {
                    // Removing spacers changes row lengths, so the uniform size has to be measured
                    // again.
                    MaxRowSize = GetRowSize();
                }
            }

            private void UnprocessRibbonSeparatorSpacers()
            {
            }

            /// <summary>
            /// Changes the start indices "stored" for the rows after a given row index
            /// </summary>
            /// <param name="startRowIndex">The index after which we start modifying</param>
            /// <param name="value">The value by which to modify (i.e. 1 or -1)</param>
            private void UpdateRemainingRowStartIndices(int startRowIndex, int value)
             {
                 // Adds value to every start from startRowIndex on, inclusive; callers pass the
                 // row after the one they changed, e.g. UpdateRemainingRowStartIndices(y + 1, 1)
                 // after inserting into row y.
                 for (int i = startRowIndex; i < RowStartIndices.Count; i++)
                 {
                     RowStartIndices[i] = RowStartIndices[i] + value;
                 }
             }

             #region Items Access methods 

             private IEnumerable<FrameworkElement> GetSubPanelVisuals()
             {
                 // The container's children are scanned in order; nothing is yielded until the
                 // RibbonSubPanelStart marker whose RowPanel is this column has been seen.
                 int chCount = VisualTreeHelper.GetChildrenCount(this.AssocPanelVisual);
                 bool panelStarted = false;
                 for (int i = 0; i < chCount; i++)
                 {
                     FrameworkElement currentVisual = VisualTreeHelper.GetChild(this.AssocPanelVisual, i) as FrameworkElement;
                     if (panelStarted)
                     {
                         // Yielding stops at the first RibbonSubPanelEnd marker; neither marker is
                         // itself yielded.
                         if (currentVisual.DataContext is RibbonSubPanelEnd)
                             yield break;
                         yield return currentVisual;
                     }
                     else
                     {
                         RibbonSubPanelStart subPanelStart = currentVisual.DataContext as RibbonSubPanelStart;
                         panelStarted = subPanelStart != null && subPanelStart.RowPanel == this.AssocPanel;
                     }
                 }
                 yield break;
             }

             private FrameworkElement GetVisual(RibbonItem item)
             {
                 // Returns the first child between the markers whose DataContext is the item, or
                 // null when none matches.
                 return GetSubPanelVisuals().FirstOrDefault(x => x.DataContext == item);
             }

             public RibbonItem this[int x, int y]
             {
                 get
                 {
                     // A row outside the column gives null instead of throwing.
                     if (y >= this.RowCount || y < 0)
                         return null;

                     // For a non-final row the exclusive end is the index of its closing row
                     // break; for the final row it is Items.Count. Example: items [A, B, break, C,
                     // D] give [0, 1] -> start 3, end 5 -> C, and [2, 0] -> start 2, end 2 ->
                     // null.
                     int end = (y + 1) < this.RowCount ? this.RowStartIndices[y + 1] - 1 : AssocPanel.Items.Count,
                         start = this.RowStartIndices[y] + x;

                     if (start < end)
                         return AssocPanel.Items[start];
                     else
                         return null;
                 }
                 set
                 {
                     if (y >= this.RowCount)
                         return;

                     int end = (y + 1) < this.RowCount ? this.RowStartIndices[y + 1] - 1 : AssocPanel.Items.Count,
                         start = this.RowStartIndices[y] + x;

                     if (start < end)
                     {
                         // Remove then insert at the same index keeps the item count, so no row
                         // start changes; a position past the row's end is ignored.
                         AssocPanel.Items.RemoveAt(start);
                         AssocPanel.Items.Insert(start, value);
                     }
                 }
             }

             public int[] IndexOf(RibbonItem targetItem)
             {
                 // Row breaks advance the row and reset the column, and are not counted as
                 // columns, so the result uses the same [x, y] coordinates as the indexer. The
                 // first match gives {column, row}; an item not in this column gives null.
                 int row = 0, column = 0;              
                 foreach(RibbonItem item in AssocPanel.Items)
                 {
                     if (item is RibbonRowBreak)
                     {
                         ++row;
                         column = 0;
                     }
                     else
                     {
                         if (item == targetItem)
                         {
                             return new int[2] { column, row };
                         }
                         ++column;
                     }
                 }

                 return null;
             }

             public RibbonItem Insert(RibbonItem targetItem, RibbonItem item)
             {
                 // Uses the target's current position, so the target and the rest of its row move
                 // one place along; null when the target is not in this column.
                 int[] idx = IndexOf(targetItem);

                 if (idx != null)
                     return Insert(idx[0], idx[1], item);
                 return null;
             }

             /// <summary>
             /// Returns the item the column could not keep, possibly item itself, or null; the
             /// caller decides where a returned item goes.
             /// </summary>
             public RibbonItem Insert(int x, int y, RibbonItem item)
             {
                 RibbonItem removeItem = null;
                 // A row at or past MaxRowCount is handled in the last branch, which appends a new
                 // row while leaving MaxRowCount unchanged.
                 if (y < this.MaxRowCount)
                 {
                     if (y < RowCount)
                     {
                         // x == Int32.MaxValue means after the row's last item and is kept as is
                         // instead of being added to the row start, which would overflow.
                         int end = (y + 1) < this.RowCount ? RowStartIndices[y + 1] - 1 : AssocPanel.Items.Count,
                             start = x == Int32.MaxValue ? Int32.MaxValue : RowStartIndices[y] + x;

                         if (start < end)
                         {
                             RibbonItem startItem = AssocPanel.Items[start];
                             // A placeholder at the slot is simply replaced, so the row length and
                             // all row starts stay the same.
                             if (startItem is RibbonPlaceholder)
                             {
                                 AssocPanel.Items.RemoveAt(start);
                                 AssocPanel.Items.Insert(start, item);
                             }
                             else if (this.MaxRowSize == null)
                             {
                                 // Just insert the item and let it reside in the next row over as it likes
                                 if (start + 1 == end)
                                 {
                                     // In a non-uniform column, targeting the row's last slot
                                     // replaces that item and hands it back as displaced; any
                                     // other slot gets a plain insert that lengthens the row.
                                     removeItem = startItem;
                                     AssocPanel.Items.RemoveAt(start);
                                     AssocPanel.Items.Insert(start, item);
                                 }
                                 else
                                 {
                                     AssocPanel.Items.Insert(start, item);
                                     this.UpdateRemainingRowStartIndices(y + 1, 1);
                                 }
                             }
                             else
                             {
                                 int curSize = end - RowStartIndices[y];
                                 // curSize is the row's item count. Example: with MaxRowSize 2 and
                                 // a full row of 2, the item at end - 1 is taken out before the
                                 // insert at start, so the row stays at 2 items and no row start
                                 // moves.
                                 if (curSize + 1 > this.MaxRowSize)
                                 {
                                     removeItem = AssocPanel.Items[end - 1];
                                     AssocPanel.Items.RemoveAt(end - 1);
                                     AssocPanel.Items.Insert(start, item);
                                 }
                                 else
                                 {
                                     AssocPanel.Items.Insert(start, item);
                                     this.UpdateRemainingRowStartIndices(y + 1, 1);
                                 }
                             }
                         }
                         else
                         {
                             // The position lies past the row's last item; a trailing placeholder
                             // is filled first if there is one.
                             bool bInsertIntoEmpty = false;
                             if (end - 1 >= 0)
                             {
                                 // end - 1 is the row's last item, or the previous row's break
                                 // when this row is empty, in which case no placeholder is found.
                                 RibbonItem previousItem = AssocPanel.Items[end - 1];
                                 if (previousItem is RibbonPlaceholder)
                                 {
                                     AssocPanel.Items.RemoveAt(end - 1);
                                     AssocPanel.Items.Insert(end - 1, item);
                                     bInsertIntoEmpty = true;
                                 }
                             }

                             if (!bInsertIntoEmpty)
                             {
                                int curSize = end - RowStartIndices[y];

                               if (this.MaxRowSize != null && curSize >= this.MaxRowSize)
                               {
                                   // A full uniform row cannot grow, so the new item itself comes
                                   // back as displaced and nothing is inserted.
                                   removeItem = item;
                               }
                               else
                               {
                                   AssocPanel.Items.Insert(end, item);
                                   this.UpdateRemainingRowStartIndices(y + 1, 1);
                               }
                             }
                         }
                     }
                     else
                     {
                         // A row below the current last row but within MaxRowCount: empty rows are
                         // appended one break at a time, each start being the index just after its
                         // break, then the item goes at row y's start. Example: one row of 4 items
                         // and y = 2 give [A, B, C, D, break, break, item] with starts [0, 5, 6].
                         while (this.RowCount - 1 < y)
                         {
                             AssocPanel.Items.Add(new RibbonRowBreak());
                             RowStartIndices.Add(AssocPanel.Items.Count);
                         }
                         AssocPanel.Items.Insert(RowStartIndices[y], item);
                     }
                 }
                 else
                 {
                     AssocPanel.Items.Add(new RibbonRowBreak());
                     // Recording Items.Count after the break is added makes the start the index
                     // the item takes next.
                     RowStartIndices.Add(AssocPanel.Items.Count);
                     AssocPanel.Items.Add(item);
                 }
                 return removeItem;
             }

             public void Remove(RibbonItem targetItem)
             {
                 // Get row and column and remove the item from the appropriate RibbonRowPanel
                 int row = 0;
                 int foundIndex = -1;
                 // Rows are counted up to the first match, so after the list shrinks only rows
                 // after the item's row are shifted.
                 for (int index = 0; index < AssocPanel.Items.Count; ++index)
                 {
                     var item = AssocPanel.Items[index];
                     if (item is RibbonRowBreak)
                     {
                         ++row;
                     }
                     else if (item == targetItem)
                     {
                         foundIndex = index;
                         break;
                     }
                 }

                 if (foundIndex >= 0)
                 {
                     AssocPanel.Items.RemoveAt(foundIndex);

                     // After removing the item, we need to check to see if we're removing the last item on the row.
                     // If so, we need to replace the removed item with a placeholder.
                     if (AssocPanel.Items.Count == 0 || AssocPanel.Items[AssocPanel.Items.Count -1] is RibbonRowBreak)
                     {
                         // The test looks at the end of the whole list. When it holds, the
                         // placeholder takes the vacated index, restoring the item count, so the
                         // row starts need no update. A target that is not found changes nothing.
                         AssocPanel.Items.Insert(foundIndex, new RibbonPlaceholder());
                     }
                     else
                     {
                         // Otherwise every later row now starts one index earlier.
                         UpdateRemainingRowStartIndices(row+1, -1);
                     }
                 }
             }

             public void Join(PanelInfo otherPanel)
             {
                 // The merged size is the sum only when both columns are uniform, e.g. rows of 2
                 // and 3 items become rows of 5; otherwise the result is non-uniform.
                 if (MaxRowSize != null && otherPanel.MaxRowSize != null)
                     MaxRowSize = MaxRowSize + otherPanel.MaxRowSize;
                 else
                     MaxRowSize = null;

                 int otherInitItemCount = otherPanel.AssocPanel.Items.Count;
                 // The other column's rows are drained from last to first. Each pass removes
                 // everything from the row's start to the end of that list, which by then is only
                 // that row's items and the break that opened the row below, so each row's items
                 // land at the end of the same row here. Example: other rows [C] and [D] are
                 // appended to rows 0 and 1.
                 for (int rowIdx = otherPanel.RowCount - 1; rowIdx >= 0; rowIdx--)
                 {
                     int rowStartIdx = otherPanel.RowStartIndices[rowIdx];
                     do
                     {
                         // Last Item doesn't need a row break if it is last in the pane already
                         if (rowStartIdx == otherPanel.AssocPanel.Items.Count && otherPanel.AssocPanel.Items.Last() is RibbonRowBreak)
                             break;

                         // The item at the row's start index is always taken; removing it moves
                         // the next one into that slot.
                         RibbonItem item = otherPanel.AssocPanel.Items[rowStartIdx];

                         otherPanel.AssocPanel.Items.Remove(item);

                         //       Skip row breaks
                         if (!(item is RibbonRowBreak) && !(item is RibbonPlaceholder))
                         {
                             // Row breaks and placeholders of the other column are dropped; real
                             // items are appended at the end of the same row through
                             // Int32.MaxValue.
                             Insert(Int32.MaxValue, rowIdx, item);
                         }
                     }
                     while (rowStartIdx < otherPanel.AssocPanel.Items.Count);
                 }
             }

             public bool IsInLastRow(RibbonItem item)
             {
                 if (RowStartIndices != null)
                 {
                     // An item not in this column gives -1, which is below every row start, so the
                     // answer is false.
                     int itemIdx = AssocPanel.Items.IndexOf(item);

                     if (itemIdx >= RowStartIndices.Last())
                         return true;
                 }
                 return false;
             }

             public void RemoveEmptyLastRow()
             {
                 if (RowStartIndices != null)
                 {
                     // Only rows beyond DefaultRowCount are candidates, and they are taken from
                     // the bottom up.
                     while (RowStartIndices.Count > DefaultRowCount)
                     {
                         int lastRowIndex = RowStartIndices.Last();

                         // The first real item ends the whole method, so a row holding anything
                         // but placeholders is kept along with every row above it.
                         for (int i = lastRowIndex; i < AssocPanel.Items.Count; i++)
                         {
                             RibbonItem item = AssocPanel.Items[i];
                             if (!(item is RibbonPlaceholder))
                             {
                                 return;
                             }
                         }
                         // Deletion starts at the break that opens the last row and repeats at
                         // that index until the list ends there, removing the break and the row's
                         // placeholders.
                         int removedRowIdx = lastRowIndex - 1;
                         while (removedRowIdx >= 0 && removedRowIdx < AssocPanel.Items.Count)
                         {
                             AssocPanel.Items.RemoveAt(removedRowIdx);
                         }
                         // Row starts rise strictly, so removing by value drops exactly the last
                         // entry.
                         RowStartIndices.Remove(lastRowIndex);
                     }
                 }
             }

             public void Compact()
             {
                 if (RowStartIndices != null)
                 {
                     int index = -1;
                     // Placeholders are removed one at a time without adjusting row starts,
                     // because Evaluate rebuilds them afterwards.
                     while ((index = AssocPanel.Items.FindByType<RibbonPlaceholder>()) >= 0)
                     {
                         AssocPanel.Items.RemoveAt(index);
                     }
                     Evaluate();
                 }
             }

             public bool HasVisibleItems()
             {
                 return HasVisibleItems(this.AssocPanel.Items);
             }

             /// <summary>
             /// Placeholders and row breaks do not count as visible; any other item does. Split
             /// uses this on a plain list of items.
             /// </summary>
             public static bool HasVisibleItems(IEnumerable<RibbonItem> items)
             {
                 foreach (var item in items)
                 {
                     if (!(item is RibbonPlaceholder || item is RibbonRowBreak))
                         return true;
                 }
                 return false;
             }

             public bool? IsOnlyVisibleItem(RibbonItem item)
             {
                 // null when the item is not in this column; true when every other entry is a
                 // placeholder or a row break.
                 if (AssocPanel.Items.Contains(item))
                 {
                     foreach (var it in AssocPanel.Items)
                     {
                         if (!(it is RibbonPlaceholder || it is RibbonRowBreak) && it != item)
                         {
                             return false;
                         }
                     }

                     return true;
                 }
                 return null;
             }

            #endregion
        }


        /// <summary>
        /// Default row count of a column; FillColumns raises MaxRowCount to at least this, and
        /// RemoveEmptyLastRow never drops rows below it.
        /// </summary>
        public const int DefaultRowCount = 3;

        /// <summary>
        /// Columns kept in the same order as in ParentPanel.Items, keyed by their row panel; a
        /// column's position here is the column index used by the indexers and by the overflow and
        /// backfill logic.
        /// </summary>
        OrderedDictionary<RibbonRowPanel, PanelInfo> Panels;

        public RibbonPanel ParentPanel { get; private set; }

        /// <summary>
        /// Index in ParentPanel.Items of the set's first column; new columns are inserted at this
        /// index plus the column count, which relies on the columns sitting in one unbroken run
        /// there. It is -1 until InitializeWith sets it.
        /// </summary>
        public int IndexOfFirstSubPanel { get; private set; } = -1;

        public FrameworkElement ParentPanelVisual { get; private set; }

        /// <summary>
        /// Placeholders made by CreateTemporaryPlaceholder, kept until ClearTemporaryRibbonItems.
        /// </summary>
        private List<RibbonItem> TemporaryRibbonItems = new List<RibbonItem>();

        #region Initializers

        /// <summary>
        /// Private; instances come from InitializeWith, which also creates Panels.
        /// </summary>
        private RibbonColumnSet()
        {

        }

        #region InitializeWith


        /// <summary>
        /// Scans the panel's items once, and each maximal run of consecutive RibbonRowPanel items
        /// becomes one set. Example: [button, rp1, rp2, separator, rp3] give {rp1, rp2} with
        /// IndexOfFirstSubPanel 1 and {rp3} with 4. A null panel gives null; a panel without row
        /// panels gives an empty list.
        /// </summary>
        public static List<RibbonColumnSet> InitializeWith(RibbonPanel p, FrameworkElement pVisual)
        {
            if (p == null)
                return null;

            List<RibbonColumnSet> listResult = new List<RibbonColumnSet>();
            RibbonColumnSet colResult = null;

            for (int i = 0; i < p.Items.Count; i++)
            {
                RibbonRowPanel rp = p.Items[i] as RibbonRowPanel;

                if (rp != null)
                {
                    if (colResult == null)
                    {
                        colResult = new RibbonColumnSet() { ParentPanel = p, ParentPanelVisual = pVisual };
                        colResult.Panels = new OrderedDictionary<RibbonRowPanel, PanelInfo>();
                        colResult.IndexOfFirstSubPanel = i;
                    }
                    colResult.Panels.Add(rp, new PanelInfo(rp, RibbonUtil.FindVisualChildByDataContext(pVisual, rp)));
                }
                else if (colResult != null)
                {
                    // Any item that is not a row panel closes the current run.
                    listResult.Add(colResult);
                    colResult = null;
                }
            }
            // A run that reaches the end of the items is closed here.
            if (colResult != null && !listResult.Contains(colResult))
            {
                listResult.Add(colResult);
            }

            //
            // Evaluate all size changes before adding placeholders to make the column widths consistent
            //
            foreach (RibbonColumnSet x in listResult)
            {
                // Every set has at least one column, so Max always has input; each column then
                // gets the tallest column's row count as MaxRowCount.
                int maxRows = x.Panels.Max((k) => k.Value.RowCount);

                foreach (PanelInfo panInfo in x.Panels.Values)
                {
                    panInfo.MaxRowCount = maxRows;
                }
            }

            return listResult;
        }
        #endregion // InitializeWith

        public static RibbonColumnSet CreateFrom(RibbonRowPanel rp, RibbonPanel p, FrameworkElement pVisual)
        {
            if (rp == null)
                return null;

           // Rebuilds every set of the panel, with fresh PanelInfo objects, and returns the one
           // holding rp, or null when no set holds it.
           var allSets = InitializeWith(p, pVisual);

           if (allSets != null)
             return allSets.FirstOrDefault(x => x.Contains(rp));

            return null;
        }

        public static int CountRows(RibbonRowPanel rp)
        {
            if (rp != null)
            {
                // Rows are one more than the row breaks, e.g. two breaks mean three rows; a null
                // panel gives -1.
                int rowCount = rp.Items.Count((x) => x is RibbonRowBreak);

                return rowCount + 1;
            }
            else
            {
                return -1;
            }
        }

        #endregion // Initializers

        #region RibbonSetData Accessors

        /// <summary>
        /// -1 when Panels was never created.
        /// </summary>
        public int ColumnCount { get { return Panels == null ? -1 : Panels.Count; } }

        public RibbonRowPanel this[int i]
        {
            get
            {
                // Indices past the end clamp to the last column; negative ones give null.
                if (i >= Panels.Count)
                    return Panels.Last().Key;
                else if (i >= 0)
                    return Panels[i].Key;
                else
                    return null;
            }
        }

        /// <summary>
        /// Gets the ribbon item at the row/column index given
        /// </summary>
        /// <param name="p">The row panel indicating the column</param>
        /// <param name="x">The column index</param>
        /// <param name="y">The row index</param>
        public RibbonItem this[RibbonRowPanel p, int x, int y]
        {
            get
            {
                // Unknown columns and negative coordinates give null; other out-of-range positions
                // reach PanelInfo's indexer, which also returns null for them.
                if (!Panels.ContainsKey(p) || x < 0 || y < 0)
                    return null;

                PanelInfo pi = Panels[p];

                return pi[x, y];
            }
        }

        public RibbonItem this[RibbonItemIndex rii]
        {
            get
            {
                return this[rii.Panel, rii.X, rii.Y];
            }
        }

        public int IndexOf(RibbonRowPanel rp)
        {
            return Panels.IndexOf(rp);
        }

        /// <summary>
        /// Gets the index structure withing the set of the Ribbon item given
        /// </summary>
        /// <param name="item">The RibbonItem for the lookup</param>
        /// <returns>null if the RibbonItem is not a member of the set,
        /// otherwise, a RibbonItemIndex that points at it.</returns>
        public RibbonItemIndex IndexOf(RibbonItem item)
        {
            // Only an item whose parent is one of this set's columns can be found, so the item
            // must be non-null and attached.
            RibbonRowPanel rp = item.Parent as RibbonRowPanel;
            if ( rp != null && Panels.ContainsKey(rp))
            {
                int[] ints = Panels[rp].IndexOf(item);

                if (ints != null)
                {
                    return new RibbonItemIndex()
                    {
                        Panel = rp,
                        X = ints[0],
                        Y = ints[1]
                    };
                }
            }
            return null;
        }

        /// <summary>
        /// Position of an item: the column (Panel), the place within the row (X) and the row (Y).
        /// </summary>
        public class RibbonItemIndex
        {
            public RibbonRowPanel Panel;
            public int X;
            public int Y;

            public bool IsSameRowAndColumn(RibbonItemIndex other)
            {
                // Column here means the row panel, so this is true for any two positions in the
                // same row of the same panel, whatever their X.
                return (this.Panel == other.Panel &&
                        this.Y == other.Y);
            }

            public static bool operator ==(RibbonItemIndex a, RibbonItemIndex b)
            {
                // If both are null, or both are same instance, return true.
                if (object.ReferenceEquals(a, b))
                {
                    return true;
                }

                // If one is null, but not both, return false.
                if (((object)a == null) || ((object)b == null))
                {
                    return false;
                }

                // Equal only when panel, X and Y all match; GetHashCode mixes the same three
                // fields, so equal instances hash alike.
                return a.Panel == b.Panel &&
                       ((a.X == b.X) && (a.Y == b.Y));
            }
            public static bool operator !=(RibbonItemIndex a, RibbonItemIndex b)
            {
                return !(a == b);
            }
            public override bool Equals(object obj)
            {
                return this == (obj as RibbonItemIndex);
            }

            public override int GetHashCode()
            {
                // Y is shifted 16 bits so X and Y fall on different bits, e.g. (1, 0) hashes to 1
                // and (0, 1) to 65536.
                return (Panel?.GetHashCode() ?? 0) ^ X ^ (Y << 16);
            }
        }

        #endregion // RibbonSetData Accessors

        #region Modifycation Methods

        public void Insert(RibbonItem target, RibbonItem item, bool append, bool noDisplace, bool appendAsNewRow = false)
        {
            RibbonRowPanel containingPanel = target.Parent as RibbonRowPanel;
            // The target's parent must be a column of this set; otherwise nothing happens.
            if (containingPanel != null && Panels.ContainsKey(containingPanel))
            {
                int[] idx = Panels[containingPanel].IndexOf(target);

                if (appendAsNewRow)
                {
                    Panels[containingPanel].MaxRowCount++; // Uneven columns are allowed during drag and drop
                    // A row index of Int32.MaxValue is past every MaxRowCount, so PanelInfo.Insert
                    // appends a new last row holding the item; the target's position is not used
                    // here.
                    Insert(containingPanel, 0, Int32.MaxValue, item, noDisplace);
                }
                else
                {
                    // If append is false, we want to place directly before (before is true)
                    if (append && !(target is RibbonPlaceholder))
                    {
                        // Appending places the item after the target; for a placeholder target the
                        // item goes at the target's own position, where PanelInfo.Insert replaces
                        // the placeholder.
                        Insert(containingPanel, idx[0] + 1, idx[1], item, noDisplace);
                    }
                    else
                    {
                        Insert(containingPanel, idx[0], idx[1], item, noDisplace);
                    }
                }
            }
            return;

        }

        public void Insert(RibbonItemIndex rii, RibbonItem item, bool noDisplace = false)
        {
            Insert(rii.Panel, rii.X, rii.Y, item, noDisplace);
        }

        public void Insert(RibbonRowPanel rp, int x, int y, RibbonItem item, bool noDisplace = false)
        {

           // The parent and all column collections stay paused for the whole cascade, which may
           // touch several columns and add a new one.
           SuspendLayout();

           RecurseInsert(rp, x, y, item, noDisplace);

            ResumeLayout();

        }

        /// <summary>
        /// rp must be a column of this set, otherwise nothing happens; the item the column could
        /// not keep is routed onward by the branches below.
        /// </summary>
        public void RecurseInsert(RibbonRowPanel rp, int x, int y, RibbonItem item, bool noDisplace)
        {

            // Probably shouldn't fail here, but return something
            if (rp == null || !Panels.ContainsKey(rp)) return;

            PanelInfo valP      = Panels[rp];
            RibbonRowPanel overflowColumn = null;

            // removedItem is whatever PanelInfo.Insert could not keep, which is item itself when a
            // full uniform row was appended to.
            RibbonItem removedItem = valP.Insert(x, y, item);
            
            if (removedItem != null)
            {
                if (noDisplace)
                {
                    // With noDisplace, the pushed-out item stays in the same row, right after the
                    // inserted item, or after the row's last item when the item itself came back.
                    rp.Items.Insert(rp.Items.IndexOf(removedItem == item ? valP[x - 1, y] : item) + 1, removedItem);
                    // The direct Items insert bypasses PanelInfo's bookkeeping, so the column's
                    // row starts are rebuilt.
                    valP.Evaluate();
                }
                else if (rp != Panels.Keys.Last()) // Not last column in the item? Then remove the last element of that item and append it to the beginning of the next column (as a future placeholder, likely)
                {
                    // The displaced item goes to the start of the same row in the next column,
                    // which may push out that column's last item in turn, cascading right.
                    // Example: uniform rows of 2 in columns A and B; inserting into a full row of
                    // A pushes A's last item to the front of that row in B, B's last item is
                    // pushed out, and as B is last a new column receives it.
                    var insertRcp = Panels[Panels.IndexOf(rp) + 1];
                    RecurseInsert(insertRcp.Key, 0, y, removedItem, noDisplace);

                    insertRcp.Value.Evaluate();
                }
                else if (valP.MaxRowSize == null)
                {
                    // In a non-uniform last column the displaced item is put right after the new
                    // item, in the same row.
                    valP.Insert(x + 1, y, removedItem);
                    valP.Evaluate();
                    //   If this is the last panel and we have different row counts: then attempt to append as much as possible
                }
                else
                {
                    // Add a new column (empty), then remove the most recently added item (which is the same 
                    // as the bottom left item in the last column) and add it to the top of a new column.
                    overflowColumn = CreateColumn(valP.MaxRowCount, removedItem, y);
                    // The insertion index uses the column count from before the new column enters
                    // Panels, which puts it directly after the current last column.
                    ParentPanel.Items.Insert(IndexOfFirstSubPanel + this.Panels.Count, overflowColumn);
                }
            }

            if (overflowColumn != null)
            {
                ParentPanel.Items.ForceUpdate();
                // The new column's PanelInfo is built only after the column is in
                // ParentPanel.Items and the parent collection has been updated.
                Panels.Add(overflowColumn, new PanelInfo(overflowColumn, RibbonUtil.FindVisualChildByDataContext(ParentPanelVisual, overflowColumn)));
            }
        }


        public void Add(RibbonRowPanel rp)
        {
            
            // Only a row panel without a parent is taken; it is placed after the last column and
            // tracked without a visual.
            if(rp.Parent == null)
            {
                ParentPanel.Items.Insert(IndexOfFirstSubPanel + this.Panels.Count, rp);
                this.Panels.Add(rp, new PanelInfo(rp, null));
            }
        }

        /// <summary>
        /// Removes an item from the ribbon column structure, but tries to fill any vacated space with another item
        /// (so performs a recursive swap down the columns)
        /// </summary>
        public void Remove(RibbonItem target, bool preserveEmptyRow = false, bool preserveColumn = false, bool keepEmptyColumn = false)
        {
            SuspendLayout();

            RecurseRemove(target, preserveEmptyRow, preserveColumn, keepEmptyColumn);

            ResumeLayout();
        }

        void RecurseRemove(RibbonItem target, bool preserveEmptyRow, bool preserveColumn, bool keepEmptyColumn)
        {
            RibbonRowPanel containingPanel = target.Parent as RibbonRowPanel;
            if (containingPanel != null && Panels.ContainsKey(containingPanel))
            {
                PanelInfo pi = Panels[containingPanel];
                int[] idx = pi.IndexOf(target);

                // True when nothing follows the target in its row, i.e. the target is the row's
                // last item; non-uniform columns only pull an item back in that case.
                bool bIsNowEmpty = (pi[idx[0] + 1, idx[1]] == null);

                bool bRowRemoved = false;

                // Note: Sets the value -1 if not found
                int index = containingPanel.Items.IndexOf(target);

                pi.Remove(target);



                if (preserveColumn)
                {
                    // The last column has no neighbour to borrow from.
                    if (containingPanel == this.Panels.Keys.Last())
                    {
                        // If this is an otherwise empty row panel after removing the item, remove it
                        // It will be added back if appropriate when it is dragged back in.
                        if (!pi.HasVisibleItems() && !keepEmptyColumn)
                        {
                            ParentPanel.Items.Remove(pi.AssocPanel);
                            this.Panels.Remove(pi.AssocPanel);
                            // The flag makes the empty-row step below skip a column that is no
                            // longer in the set.
                            bRowRemoved = true;
                        }
                        else  if (pi.MaxRowSize.HasValue)
                        {
                            // A uniform last column keeps its row length by appending a
                            // placeholder to the row.
                            pi.Insert(Int32.MaxValue, idx[1], new RibbonPlaceholder());
                        }
                    }
                    else
                    {
                        // The next column's first item in the same row, or null when that row is
                        // empty or missing there.
                        var nextPanelEntry = this.Panels[this.Panels.IndexOf(containingPanel) + 1].Value;
                        RibbonItem nextItem = nextPanelEntry[0, idx[1]];

                        // Uniform columns always backfill: the next column's first item is removed
                        // there, recursively pulling from the column after it, and appended to
                        // this row; a placeholder is appended when there is none. Example: uniform
                        // rows of 2 in A, B, C; removing A's first item of row 0 moves B's first
                        // item to A's row end, C's first to B's row end, and C gets a placeholder.
                        if (pi.MaxRowSize.HasValue)
                        {
                            if (nextItem != null)
                            {
                                RecurseRemove(nextItem, preserveEmptyRow, preserveColumn, keepEmptyColumn);
                            }
                            else
                            {
                                nextItem = new RibbonPlaceholder();
                            }
                            pi.Insert(Int32.MaxValue, idx[1], nextItem);
                            pi.Evaluate();
                            nextPanelEntry.Evaluate();
                        }
                        else
                        {
                            // Non-uniform columns pull an item back only when the removed item
                            // ended its row.
                            if (bIsNowEmpty && nextItem != null)
                            {
                                RecurseRemove(nextItem, preserveEmptyRow, preserveColumn, keepEmptyColumn);
                                pi.Insert(Int32.MaxValue, idx[1], nextItem);

                                pi.Evaluate();
                                nextPanelEntry.Evaluate();
                            }
                        }

                    }
                }

                if (preserveEmptyRow && !bRowRemoved)
                {
                    // The three tests find a row left empty by the removal: the first row (a break
                    // now at index 0), the last row (the list now ends with a break), or a middle
                    // row (breaks on both sides of the vacated index). A temporary placeholder
                    // then keeps that row.
                    if ((index == 0 && containingPanel.Items[0] is RibbonRowBreak) ||
                    (index == containingPanel.Items.Count && containingPanel.Items.Last() is RibbonRowBreak) ||
                    ((containingPanel.Items[Math.Max(0, index - 1)] is RibbonRowBreak) && (containingPanel.Items[index] is RibbonRowBreak)))
                    {
                        containingPanel.Items.Insert(index, CreateTemporaryPlaceholder());
                        this.Panels[containingPanel].Evaluate();
                    }
                }
            }           
        }

        public void Remove(RibbonRowPanel rp)
        {
            // Drops the column from the set and from the parent panel without moving its items
            // anywhere.
            this.Panels.Remove(rp);
            this.ParentPanel.Items.Remove(rp);
        }

        public void Swap(RibbonItem a, RibbonItem b)
        {
            RibbonRowPanel prpA = a.Parent as RibbonRowPanel;
            RibbonRowPanel prpB = b.Parent as RibbonRowPanel;

            if (prpA != null && prpB != null && this.Contains(prpA) && this.Contains(prpB))
            {
                // Indices are taken before any change, and the remove and insert order keeps both
                // positions right even within one column. Example: [a, x, b] becomes [x, b], [x,
                // b, a], [x, a], then [b, x, a].
                int siA = prpA.Items.IndexOf(a);
                int siB = prpB.Items.IndexOf(b);

                prpA.Items.Remove(a);
                prpB.Items.Insert(siB, a);
                prpB.Items.Remove(b);
                prpA.Items.Insert(siA, b);

                // Both columns were edited directly, so both rebuild their row starts, the same
                // column twice when a and b share one.
                this.Panels[prpA].Evaluate();
                this.Panels[prpB].Evaluate();
            }
        }

        public bool Contains(RibbonRowPanel rp)
        {
            return this.Panels.Keys.Contains(rp);
        }

        /// <summary>
        /// Splits the given item and all items to the left of it into a new panel.
        /// </summary>
        /// <returns>A length two array, where the first item is the "old" row panel, and the second item is the new, split off panel</returns>
        public RibbonRowPanel[] Split(RibbonItem item, Point elemPt, double splitFactor = 1.0)
        {
            // null is returned when the item has no visual under the parent panel's visual.
            FrameworkElement itemVisual = RibbonUtil.FindVisualChildByDataContext(ParentPanelVisual, item);

            if (itemVisual != null)
            {
                // The point is converted to screen coordinates so it can be compared with each
                // item's screen rectangle.
                Point absPt = itemVisual.PointToScreen(elemPt);
                RibbonRowPanel sourcePanel = item.Parent as RibbonRowPanel;
                RibbonRowPanel destPanel = new RibbonRowPanel();

                List<RibbonItem> itemsToMove = new List<RibbonItem>();

                foreach (RibbonItem isrc in sourcePanel.Items)
                {
                    // Every row break and placeholder is collected; real items are collected by
                    // position below.
                    if (isrc is RibbonRowBreak 
                        || isrc is RibbonPlaceholder)
                    {
                        itemsToMove.Add(isrc);
                    }
                    else
                    {
                        FrameworkElement isrcVisual = RibbonUtil.FindVisualChildByDataContext(this.ParentPanelVisual, isrc);
                        // Items without a visual or with zero size stay in the source column.
                        if (isrcVisual != null && (isrcVisual.ActualHeight != 0 || isrcVisual.ActualWidth != 0))
                        {
                            Rect rect = new Rect(isrcVisual.PointToScreen(new Point(0,  0)), new Size(isrcVisual.ActualWidth, isrcVisual.ActualHeight));


                            // An item moves when the point lies left of its left edge plus
                            // splitFactor times its width; with the default 1.0 that is its right
                            // edge, so items containing the point or lying right of it move.
                            if (absPt.X < rect.Left + isrcVisual.ActualWidth * splitFactor )
                            {
                                itemsToMove.Add(isrc);
                            } 
                        }
                    }
                }


                // First, check if there is anything to shift.
                if (itemsToMove.Count == sourcePanel.Items.Count)
                {
                    // When everything would move there is nothing to split, and only the source
                    // column comes back.
                    return new RibbonRowPanel[1] { sourcePanel };
                }

                if (PanelInfo.HasVisibleItems(itemsToMove))
                {
                    // A copy is iterated because items are removed from sourcePanel during the
                    // loop.
                    foreach (RibbonItem ri in sourcePanel.Items.ToList())
                    {
                        if (ri is RibbonRowBreak)
                        {
                            // Each source row break becomes a row break in the destination as
                            // well, preceded by a temporary placeholder when that destination row
                            // got no items, so both columns keep the same row count; the source
                            // keeps its own breaks.
                            if (destPanel.Items.Count == 0 || destPanel.Items.Last() is RibbonRowBreak)
                            {
                                destPanel.Items.Add(CreateTemporaryPlaceholder());
                            }
                            destPanel.Items.Add(new RibbonRowBreak());
                        }
                        else if (itemsToMove.Contains(ri))
                        {

                            int sourceIndex = sourcePanel.Items.IndexOf(ri);

                            sourcePanel.Items.Remove(ri);
                            // Same empty-row test as in RecurseRemove, so a source row emptied by
                            // the move keeps a temporary placeholder.
                            if ((sourceIndex == 0 && sourcePanel.Items[0] is RibbonRowBreak) ||
                                (sourceIndex < sourcePanel.Items.Count && sourceIndex > 0 && sourcePanel.Items[sourceIndex] is RibbonRowBreak && sourcePanel.Items[sourceIndex - 1] is RibbonRowBreak) ||
                                (sourceIndex == sourcePanel.Items.Count && sourcePanel.Items[sourceIndex - 1] is RibbonRowBreak))
                            {
                                sourcePanel.Items.Insert(sourceIndex, CreateTemporaryPlaceholder());
                            }

                            destPanel.Items.Add(ri);
                        }
                    }

                    RibbonItem lastItem = destPanel.Items.LastOrDefault();
                    // A destination ending in a break gets a placeholder so its last row is not
                    // empty.
                    if (lastItem is RibbonRowBreak)
                    {
                        destPanel.Items.Add(CreateTemporaryPlaceholder());
                    }

                    // With breaks dropped, what is left are the moved items and placeholders.
                    itemsToMove.RemoveAll((x) => x is RibbonRowBreak);

                    if (itemsToMove.Count > 0)
                    {
                        int destIndex = this.ParentPanel.Items.IndexOf(sourcePanel) + 1;

                        this.ParentPanel.Items.Insert(destIndex, destPanel);

                        // The new column sits right after the source in both ParentPanel.Items and
                        // Panels and copies the source's MaxRowCount.
                        this.Panels.Insert(Panels.IndexOf(sourcePanel) + 1, new KeyValuePair<RibbonRowPanel, PanelInfo>(destPanel, new PanelInfo(destPanel, null) { MaxRowCount = Panels[sourcePanel].MaxRowCount }));

                        // The source was edited directly, so its rows are rebuilt; the
                        // destination's rows were built by its PanelInfo constructor.
                        this.Panels[sourcePanel].Evaluate();

                        return new RibbonRowPanel[2] { sourcePanel, destPanel };
                    }
                }

                // An empty array means the collected items held nothing visible, and the source
                // was left untouched.
                return new RibbonRowPanel[0];
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Creates a placeholder, which is always temporary if placed in a RibbonSet
        /// </summary>
        private RibbonPlaceholder CreateTemporaryPlaceholder()
        {
            RibbonPlaceholder placeholder = new RibbonPlaceholder();
            // Recorded so ClearTemporaryRibbonItems can remove the placeholder later or keep it.
            this.TemporaryRibbonItems.Add(placeholder);
            return placeholder;
        }

        /// <summary>
        /// Unites the provided RibbonColumnSet into this ribbon Column Set,
        /// appends all the panels of the provided set to the end of this set,
        /// and deletes the associated ribbon panel instance references (which is removed
        /// but otherwise not altered -- it may still be referenced)
        /// </summary>
        public void Join(RibbonColumnSet otherSet)
        {
            // The sets are joined only when the other set's first column sits one slot after this
            // set's first column in ParentPanel.Items.
            if (otherSet.IndexOfFirstSubPanel == this.IndexOfFirstSubPanel + 1)
            {
                PanelInfo lastColumn = this.Panels.LastValue();
                PanelInfo otherSetFirstColumn = otherSet.Panels.FirstValue();

                if (lastColumn != null && otherSetFirstColumn != null)
                {
                    // Only the two touching columns merge: the rows of the other set's first
                    // column are appended row by row to this set's last column, then that column
                    // leaves the other set and the parent panel.
                    lastColumn.Join(otherSetFirstColumn);

                    otherSet.Remove(otherSetFirstColumn.AssocPanel);
                }
            }
        }

        public void Join(RibbonRowPanel rp1, RibbonRowPanel rp2)
        {
            if (rp1 == null || rp2 == null)
                return;

            // Checks two panels in this set, and joins
            if (Panels.IndexOf(rp2) - Panels.IndexOf(rp1) == 1)
            {
                this.Panels[rp1].Join(this.Panels[rp2]);
                this.Panels.Remove(rp2);
                ParentPanel.Items.Remove(rp2);
            }

        }


        public void CompactColumns()
        { 
            // Walked from the end so RemoveAt does not shift columns not yet visited; a column
            // holding only placeholders and breaks is removed from the parent and from the set.
            for (int i = this.Panels.Count -1; i >= 0; i--)
            {
                if (!Panels[i].Value.HasVisibleItems())
                {
                    this.ParentPanel.Items.Remove(Panels[i].Value.AssocPanel);
                    this.Panels.RemoveAt(i);
                }
            }
        }

        public void Compact(int startColumn)
        {
            // The column count is read again on every pass, since removals with backfill can
            // delete the last column.
            for (int i = startColumn; i < Panels.Count; i++)
            {
                PanelInfo pi = Panels[i].Value;
                if (pi.MaxRowSize != null)
                {
                    // Taken as a snapshot because each Remove edits this list. In a uniform column
                    // every placeholder is removed with backfill, so items from later columns flow
                    // into the gaps and an emptied last column is deleted.
                    foreach (RibbonItem item in pi.AssocPanel.Items.Where((x) => x is RibbonPlaceholder).ToList())
                    {
                        this.Remove(item, true, true, false);
                    }                   
                }
                else
                {
                    // Non-uniform columns just lose their placeholders, without pulling items from
                    // other columns.
                    pi.Compact();
                }
            }
        }


        public static RibbonRowPanel CreateColumn(int rowCount, RibbonItem item = null, int? itemIndex = null)
        {
            RibbonRowPanel newPanel = new RibbonRowPanel();
            if (item == null || !itemIndex.HasValue)
            {
                // Without an item, placeholder-break pairs are added until 2 * rowCount - 1
                // entries are reached, then the trailing break is dropped. Example: rowCount 3
                // adds three pairs and ends as P, break, P, break, P.
                while (newPanel.Items.Count < rowCount * 2 - 1)
                {
                    newPanel.Items.Add(new RibbonPlaceholder());
                    newPanel.Items.Add(new RibbonRowBreak());
                }
                newPanel.Items.Remove(newPanel.Items.Last());
            }
            else
            {
                // Placeholders take the item's width, or RibbonButtonMinWidth when the width is
                // NaN or smaller.
                double w = double.IsNaN(item.Width) ? RibbonWidgetUIResource.RibbonButtonMinWidth : Math.Max(item.Width, RibbonWidgetUIResource.RibbonButtonMinWidth);
                // Placeholder rows fill the rows above itemIndex, then the item follows, then
                // placeholder rows down to rowCount. Example: rowCount 3 and itemIndex 1 give P,
                // break, item, break, P; an itemIndex at or past rowCount yields itemIndex + 1
                // rows.
                while (newPanel.Items.Count < itemIndex.Value * 2)
                {
                    newPanel.Items.Add(new RibbonPlaceholder() { Width = w });
                    newPanel.Items.Add(new RibbonRowBreak());
                }
                newPanel.Items.Add(item);
                while (newPanel.Items.Count < rowCount * 2 - 1)
                {
                    newPanel.Items.Add(new RibbonRowBreak());
                    newPanel.Items.Add(new RibbonPlaceholder() { Width = w });
                }
            }

            return newPanel;
        }

        /// <summary>
        /// Moves a RibbonItem [which must already be a member of p and must
        /// must be of RibbonItemSize.Large] and places that RibbonIem into a new,
        /// single-column RibbonSet
        /// </summary>
        /// <returns>A single column of the given item, or null if the item is a legacy
        /// large ribbon item and cannot belong to a ribbon set.</returns>
        public static RibbonColumnSet CreateFrom(RibbonItem a)
        {
            // Large items and vertical buttons never join a set; both give null.
            if (a.Size == RibbonItemSize.Large)
                return null;

            if (a is RibbonButton && (a as RibbonButton).Orientation == Orientation.Vertical)
            {
                return null;      
            }



            // We are storing it in our new column
            RibbonRowPanel rp = null;

            RibbonPanel p = null;
            // We're shifting panel order and placing it onto a new column by itself
            if (a.Parent is RibbonRowPanel)
            {
                // An item already in a row panel uses that panel's existing set.
                rp = a.Parent as RibbonRowPanel;
                p = rp.Parent as RibbonPanel;
            }
            else if (a.Parent is RibbonPanel)
            {
                // An item placed directly in the panel is swapped, at the same index, for a new
                // three-row column holding it in the first row.
                p = a.Parent as RibbonPanel;
                int index = p.Items.IndexOf(a);
                p.Items.Remove(a);
                rp = CreateColumn(DefaultRowCount, a, 0);
                p.Items.Insert(index, rp);
            }

            // No visual is passed, so the columns are tracked without visuals; when the parent is
            // neither kind rp stays null and the result is null.
            RibbonColumnSet columnSet = CreateFrom(rp, p, null);


            // Pads every column of the set to at least DefaultRowCount rows.
            columnSet?.FillColumns();


            return columnSet;
        }

        /// <summary>
        /// Adds placeholders to fill the size of each column to what is needed to be a ribbon set, if necessary.
        /// </summary>
        public void FillColumns()
        {
            foreach (var panelInfo in Panels.Values)
            {
                RibbonRowPanel rowPanel = panelInfo.AssocPanel;

                // MaxRowCount is raised to at least DefaultRowCount before comparing.
                panelInfo.MaxRowCount = Math.Max(DefaultRowCount, panelInfo.MaxRowCount);

                // Example: a one-row column [A] with MaxRowCount 3 grows to [A, break, P, break,
                // P, break] and then loses the trailing break, ending as three rows. A break is
                // only added first when the list does not already end with one.
                if (panelInfo.RowCount < panelInfo.MaxRowCount)
                {
                    // Minimum: 3 rows
                    while (rowPanel.Items.Count(x => x is RibbonRowBreak) < panelInfo.MaxRowCount)
                    {
                        if (!(rowPanel.Items.Last() is RibbonRowBreak))
                        {
                            rowPanel.Items.Add(new RibbonRowBreak());
                        }
                        rowPanel.Items.Add(new RibbonPlaceholder());
                        rowPanel.Items.Add(new RibbonRowBreak());
                    }
                    if (rowPanel.Items.Last() is RibbonRowBreak)
                        rowPanel.Items.Remove(rowPanel.Items.Last());

                    // Rows were added directly, so the row starts are rebuilt.
                    panelInfo.Evaluate();
                }
            }
        }

        public void ClearTemporaryRibbonItems(bool makePermanent)
        {
            if (!makePermanent)
            {
                foreach (RibbonItem item in TemporaryRibbonItems.ToList())
                {
                    if (item is RibbonPlaceholder)
                    {
                        // Each recorded placeholder is removed without backfill and without
                        // keeping its row.
                        Remove(item, false, false, false);
                    }
                    else
                    {
                        RibbonRowPanel parentPanel = item.Parent as RibbonRowPanel;
                        if (parentPanel != null && this.Panels.ContainsKey(parentPanel))
                        {
                            int[] idx = this.Panels[parentPanel].IndexOf(item);

                            if (idx[0] == 0)
                            {
                                int movePanelIdx = this.Panels.IndexOf(parentPanel) - 1;
                                if (movePanelIdx >= 0)
                                {
                                    this.Panels[parentPanel].Remove(item);
                                    // Insert before idx[1]
                                    this.Panels[movePanelIdx].Value.Insert(Int32.MaxValue, idx[1], item);
                                }
                            }
                            else
                            {
                                int movePanelIdx = this.Panels.IndexOf(parentPanel) + 1;
                                if (movePanelIdx < this.Panels.Count)
                                {
                                    this.Panels[parentPanel].Remove(item);
                                    // Insert after idx[1]
                                    this.Panels[movePanelIdx].Value.Insert(0, idx[1], item);
                                }
                            }

                        }
                    }
                }
            }
            // The list is emptied in both cases, so with makePermanent the placeholders stay in
            // their columns but are no longer tracked.
            TemporaryRibbonItems.Clear();
        }

        public bool IsInLastRow(RibbonItem item)
        {
            bool isLast = false;
            // True when the item lies in the last row of any column.
            foreach (var panelInfo in this.Panels.Values)
            {
                isLast = panelInfo.IsInLastRow(item);
                if (isLast)
                {
                    return true;
                }
            }
            return false;
        }

        public bool? IsOnlyVisibleItemInColumn(RibbonItem item)
        {
            bool? result = null;
            // Returns true as soon as one column holds the item as its only visible entry;
            // otherwise the answer from the final column is returned, which is null when the item
            // is not in that column.
            foreach (var panelInfo in this.Panels.Values)
            {
                result = panelInfo.IsOnlyVisibleItem(item);
                if (result != null && result.Value)
                    return true;
            }

            if (result != null)
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        public void RemoveEmptyLastRow()
        {
            foreach (var panelInfo in this.Panels.Values)
            {
                // Each column independently drops trailing placeholder-only rows above
                // DefaultRowCount.
                panelInfo.RemoveEmptyLastRow();
            }
        }

        #endregion // Modifycation Methods

        #region Pause and resume 

        public void SuspendLayout()
        {
            if (Panels != null)
            {
                // The parent is paused first, then every column; ResumeLayout releases the columns
                // first and the parent last. Nothing happens when Panels was never created.
                this.ParentPanel.Items.PauseCollectionChanged();
                foreach (RibbonRowPanel rp in Panels.Keys)
                {
                    rp.Items.PauseCollectionChanged();
                }
            }
        }

        public void ResumeLayout()
        {
            if (Panels != null)
            {
                foreach (RibbonRowPanel rp in Panels.Keys)
                {
                    rp.Items.UnpauseCollectionChanged(true);
                }
                this.ParentPanel.Items.UnpauseCollectionChanged(true);
            }
        }

        #endregion

        #region Helper operators


        public static bool operator !=(RibbonColumnSet a, RibbonColumnSet b)
        {
            return !(a == b);
        }
        public static bool operator ==(RibbonColumnSet a, RibbonColumnSet b)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Only the parent panel and the first column's index are compared, so sets built
            // separately over the same run, e.g. by two InitializeWith calls, compare equal.
            return (a.ParentPanel == b.ParentPanel &&
                   a.IndexOfFirstSubPanel == b.IndexOfFirstSubPanel);
        }
        public override bool Equals(object obj)
        {
            return this == (obj as RibbonColumnSet);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }
}
