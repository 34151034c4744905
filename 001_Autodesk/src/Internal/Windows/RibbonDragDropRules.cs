using System;
using System.Linq;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;

using Autodesk.Windows;
using Autodesk.Private.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// This class defines the rules applied to ribbon drag&drop and resizing operations
    /// </summary>
    internal static class RibbonDragDropRules
    {
        [Flags]
        private enum DropPositioning
        {
            None  = 0,
            Above = 1,
            Below = 2,
            Left  = 4,
            Right = 8,
        }
        /// <summary>
        /// DropPositioning is a value that stuffs into a bitfield which enumerates logical
        /// actions based on where the drop is made.  Combinations of the enum can indicate,
        /// above/below for up-down movement, and left/right for across movement
        /// </summary>
        /// <param name="targetElem"></param>
        /// <param name="elemPt"></param>
        /// <returns></returns>
        private static DropPositioning GetPositioning(FrameworkElement targetElem, Point elemPt)
        {
            var position = DropPositioning.None;
            
            // A 5 pixel band at the top and bottom selects Above or Below; elsewhere the vertical
            // part stays None. Left or Right is always added, so the result is never None for a
            // valid element.
            if (elemPt.Y < 5.0)
                position = DropPositioning.Above;
            else if (elemPt.Y > targetElem.ActualHeight - 5.0)
                position = DropPositioning.Below;
            // The horizontal half is decided by the centre line, e.g. on a 60 wide element X = 29
            // gives Left and X = 30 gives Right.
            if (elemPt.X < targetElem.ActualWidth / 2.0)
                return position | DropPositioning.Left;
            else
                return position | DropPositioning.Right;
        }

        /// <summary>
        /// Determines if a UI element is likely to be a large/column ribbon item, regardless
        /// of whether the UI element is a RibbonItem or something else that appears to be large
        /// (even though it may not be large)
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        private static bool IsLargeRibbonItem(FrameworkElement elem)
        {
            var rb = elem.DataContext as RibbonButton;
            if (rb != null)
            {
                return IsLargeRibbonButton(rb);
            }
            // Without a RibbonButton the size is guessed from height: at least 2.5 times the
            // minimum button height counts as large, e.g. 55 against a minimum of 22.
            return elem.ActualHeight / RibbonWidgetUIResource.RibbonButtonMinHeight >= 2.5;
        }
        /// <summary>
        /// Determine if the supplied ribbon button is a large column style button
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private static bool IsLargeRibbonButton(RibbonButton btn)
        {
            // Only the full large layout counts: large size alone, without text or with horizontal
            // orientation, is not treated as a large column button.
            return btn.Size == RibbonItemSize.Large && btn.ShowText && btn.Orientation == Orientation.Vertical;
        }
        /// <summary>
        /// Determine if the supplied draft ribbon button has a different layout state from the
        /// button's current layout and return the results
        /// </summary>
        /// <param name="btn"></param>
        /// <returns></returns>
        private static bool HasButtonSizeChanged(RibbonButton btn, DesiredSizeParameters desiredSize)
        {
            // All three layout properties must match for the size to count as unchanged.
            if (btn.ShowText == desiredSize.ShowText && btn.Size == desiredSize.Size && btn.Orientation == desiredSize.Orientation)
                return false;
            return true;
        }
        /// <summary>
        /// Develop all sub-collections to normalize whitespace and remove empty row sets
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool HomogenizeLayout(IRibbonItemSource p)
        {
            // Notifications stay paused while items are moved so the view does not rebuild for
            // each step; the finally block resumes them even if a nested call throws.
            p.Items.PauseCollectionChanged();
            try
            {
                bool repair = false;
                // Iterating backwards keeps lower indices valid while items at or after ii are
                // removed or inserted.
                for (int ii = p.Items.Count - 1; ii >= 0; ii--)
                {
                    var elem = p.Items[ii];
                    var rp = elem as RibbonRowPanel;
                    if (rp != null)
                    {
                        var prev = (ii == 0) ? null : p.Items[ii - 1];
                        var next = (ii + 1 >= p.Items.Count) ? null : p.Items[ii + 1];
                        // A row panel holding one item is replaced in place by that item.
                        if (rp.Items.Count == 1)
                        {
                            var rbtn = rp.Items[0];
                            rp.Items.Remove(rbtn);
                            p.Items.RemoveAt(ii);
                            p.Items.Insert(ii, rbtn);
                            repair = true;
                            // The replacement item is not visited as a possible nested source in
                            // this pass.
                            continue;
                        }
                        else if (prev == null || prev is RibbonRowBreak)
                        {
                            if (next == null || next is RibbonRowBreak)
                            {
                                while (rp.Items.Count > 0)
                                {
                                    // Items are taken from the end and each inserted at ii, which
                                    // keeps their original order ahead of the row panel.
                                    var rbtn = rp.Items[rp.Items.Count - 1];
                                    rp.Items.Remove(rbtn);
                                    p.Items.Insert(ii, rbtn);
                                }
                                p.Items.Remove(rp);
                                repair = true;
                            }
                        }
                    }
                    if (elem is IRibbonItemSource)
                    {
                        // Nested sources are normalised as well, and any change below is reported
                        // upwards.
                        repair |= HomogenizeLayout(elem as IRibbonItemSource);
                    }
                }
                return repair;
            }
            finally
            {
                p.Items.UnpauseCollectionChanged(true);
            }
        }
        /// <summary>
        /// Perform all preview functionality when dragging a item on top of a overlay
        /// element on top of a ribbon button
        /// </summary>
        /// <param name="ddData"></param>
        /// <param name="targetElem"></param>
        /// <param name="elemPt"></param>
        public static bool PreviewDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData, FrameworkElement targetElem, Point elemPt)
        {
            var targetItem = targetElem.DataContext as RibbonItem;
            if (targetItem == null || targetItem.Parent == null)
            {
                ddData.LastPreviewDataCache = null;
                return false;
            }
            try
            {
                // The panel visual is needed both for homogenisation and for locating the redrawn
                // target later.
                var targetPanelElem = RibbonUtil.FindTopVisualParentByDataContextType<RibbonPanel>(targetElem);
                // perform a homogenization operation to prepare for a "stable" layout
                // when previewing the layout update, and to strip out any duplicate RibbonRowPanels
                HomogenizeLayout(targetPanelElem.DataContext as RibbonPanel);

                var elemLayout = PanelLayoutInfo.ExtractFrom(targetElem);
                var pos = GetPositioning(targetElem, elemPt);
                if (elemLayout.IsValid)
                {
                    // A line separator always uses the row-style preview, even inside a subpanel.
                    if (ddData.SourceControlData is RibbonSeparator sourceSeparator && sourceSeparator.SeparatorStyle == RibbonSeparatorStyle.Line)
                    {
                        // dragging a line, indicating we want to create a visible separator line
                        ddData.TargetControl = targetElem;
                        ddData.TargetControlData = targetElem.DataContext as RibbonItem;
                        ddData.TargetPanelControl = targetPanelElem;
                        // The preview cache skips rebuilding when the target item and position
                        // flags are the same as last time, which avoids redoing the layout on
                        // every mouse move.
                        if (ddData.LastPreviewDataCache != null && ddData.LastPreviewDataCache.HasNotChanged(ddData.TargetControlData, (int)pos))
                        {
                            return true;
                        }
                        PreviewRowDrop(ddData, elemLayout, targetItem.Parent, targetItem, pos, true);
                        ddData.LastPreviewDataCache = new RibbonDragDropOverlay.DragDropCursorWindowData.LastPreviewData() {
                            DropTarget = ddData.TargetControlData,
                            DropPosition = (int)pos
                        };
                        return true;
                    }

                    // multi row panels are not supported for adding items to slideouts
                    // if this condition exists, we should collapse them into a single row panel

                    // This captures the case where you drag items to the end of the ribbon panel
                    // beyond the subpanels. This forces the fixup and pulling back the empty rows.
                    if (!elemLayout.InSubPanel && elemLayout.Rows_Main > 1)
                    {
                        var rp = new RibbonRowPanel();
                        foreach (var item in elemLayout.MainPanel.Items.ToList())
                        {
                            if (item is RibbonPanelBreak)
                                break;
                            elemLayout.MainPanel.Items.Remove(item);
                            rp.Items.Add(item);
                        }
                        elemLayout.MainPanel.Items.Insert(0, rp);
                        elemLayout = PanelLayoutInfo.ExtractFrom(targetItem);
                        // UpdateLayout forces new visuals to exist before the target element is
                        // looked up again.
                        targetPanelElem.UpdateLayout();
                        targetElem = RibbonUtil.FindVisualChildByDataContext(targetPanelElem, targetItem);
                    }

                    ddData.TargetControl = targetElem;
                    ddData.TargetControlData = targetElem.DataContext as RibbonItem;
                    ddData.TargetPanelControl = targetPanelElem;
                    // Position is recomputed against the possibly new target element.
                    pos = GetPositioning(targetElem, elemPt);
                    if (ddData.LastPreviewDataCache != null && ddData.LastPreviewDataCache.HasNotChanged(ddData.TargetControlData, (int)pos))
                    {
                        return true;
                    }
                    // if we're hovering over the primary panel, then user is saying they want to insert the item into a row,
                    // which is also the only way to get onto totally empty panel rows
                    if (elemLayout.InSubPanel)
                    {
                        if (ddData.TargetPanelControl != null)
                        {
                            // Large items get their own column preview because they span whole
                            // columns rather than one cell.
                            if (IsLargeRibbonItem(ddData.SourceControl))
                            {
                                PreviewLargeButtonColumnDrop(ddData, elemLayout, targetItem.Parent, targetItem, elemPt);
                            }
                            else
                            {
                                PreviewColumnDrop(ddData, elemLayout, targetItem.Parent, targetItem, elemPt);
                            }
                        }
                    }
                    else
                    {
                        PreviewRowDrop(ddData, elemLayout, targetItem.Parent, targetItem, pos, true);
                    }
                    ddData.LastPreviewDataCache = new RibbonDragDropOverlay.DragDropCursorWindowData.LastPreviewData() {
                        DropTarget = ddData.TargetControlData,
                        DropPosition = (int)pos
                    };
                    return true;
                }
            }
            catch (Exception)
            {
            }
            ddData.LastPreviewDataCache = null;
            return false;
        }
        /// <summary>
        /// Preview a drop in the pseudo-column style where the user is tending to simply position the button
        /// between two columns or columns at the ends
        /// </summary>
        /// <param name="ddData"></param>
        /// <param name="layout"></param>
        /// <param name="targetContainer"></param>
        /// <param name="targetItem"></param>
        /// <param name="position"></param>
        private static bool PreviewRowDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData, PanelLayoutInfo layout, IRibbonItemSource targetContainer, RibbonItem targetItem, DropPositioning position, bool doesCancelPreview)
        {
            // Removing the previous preview first keeps at most one placeholder in the layout.
            if (doesCancelPreview)
                CancelDropPreview(ddData);
            // None means no usable side, so nothing is previewed.
            if (position == DropPositioning.None)
                return true;
            // PreviewColumnDrag always returns false here, so the source item is always hidden
            // during a row preview.
            if (!PreviewColumnDrag(ddData))
                ddData.SourceControlData.IsVisible = false;
            targetContainer.Items.PauseCollectionChanged();
            // A plain row insert is used when the target is a row panel, the source is large or a
            // separator, or neither side is large; only a small item dropped next to a large one
            // builds columns.
            if (
                targetItem is RibbonRowPanel ||
                IsLargeRibbonItem(ddData.SourceControl) ||
                ddData.SourceControlData is RibbonSeparator ||
                !IsLargeRibbonItem(ddData.SourceControl) && !IsLargeRibbonItem(ddData.TargetControl)
            )
            {
                bool legalMove = true;
                // drag all the way across the collection where the target item is positioned
                // and be careful of the logic applied
                int oldIndex = targetContainer.Items.IndexOf(ddData.PlaceHolderData);
                int newIndex = Math.Max(0, targetContainer.Items.IndexOf(targetItem));
                if (oldIndex >= 0)
                {
                    // Moving toward the target and landing on its near side would put the
                    // placeholder back where it already is, so the move is skipped to avoid
                    // jumping around.
                    if (
                        oldIndex < newIndex && (position.HasFlag(DropPositioning.Left)) ||
                        oldIndex > newIndex && (position.HasFlag(DropPositioning.Right))
                    )
                    {
                        legalMove = false;
                    }
                    else
                    {
                        targetContainer.Items.RemoveAt(oldIndex);
                    }
                    // The target index is re-read because removing the placeholder can shift it by
                    // one.
                    newIndex = targetContainer.Items.IndexOf(targetItem);
                }
                if (legalMove)
                {
                    if (position.HasFlag(DropPositioning.Left))
                    {
                        targetContainer.Items.Insert(newIndex, ddData.PlaceHolderData);
                    }
                    else if (position.HasFlag(DropPositioning.Right))
                    {
                        targetContainer.Items.Insert(newIndex + 1, ddData.PlaceHolderData);
                    }
                }
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Row;
            }
            else
            {
                int targetItemIdx = targetContainer.Items.IndexOf(targetItem);
                RibbonColumnSet leftColumnSet = null;
                RibbonColumnSet rightColumnSet = null;
                if (targetContainer is RibbonPanel)
                {
                    if (position.HasFlag(DropPositioning.Right))
                    {
                        // Dropping right of a large item may extend a following row panel;
                        // dropping left may extend the preceding one.
                        var rightRowPanel = (targetItemIdx + 1 < targetContainer.Items.Count) ? targetContainer.Items[targetItemIdx + 1] : null;
                        if (rightRowPanel is RibbonRowPanel)
                        {
                            rightColumnSet = RibbonColumnSet.CreateFrom(
                                rightRowPanel as RibbonRowPanel, targetContainer as RibbonPanel,
                                RibbonUtil.FindVisualChildByDataContext(ddData.TargetPanelControl, targetContainer));
                        }
                    }
                    else if (position.HasFlag(DropPositioning.Left))
                    {
                        var leftRowPanel = (targetItemIdx - 1 >= 0) ? targetContainer.Items[targetItemIdx - 1] : null;
                        if (leftRowPanel is RibbonRowPanel)
                        {
                            leftColumnSet = RibbonColumnSet.CreateFrom(
                                leftRowPanel as RibbonRowPanel, targetContainer as RibbonPanel,
                                RibbonUtil.FindVisualChildByDataContext(ddData.TargetPanelControl, targetContainer));
                        }
                    }
                }

                // if we have a column set, we're going to insert a new column set item to
                // help visualize the dropping operation in the form of "virtual columns", a set of empty rows
                if (leftColumnSet != null)
                {
                    // int.MaxValue addresses the last column, so the placeholder goes at the end
                    // of the left set; the right set gets it at index zero.
                    leftColumnSet.Insert(leftColumnSet[int.MaxValue], int.MaxValue, 0, ddData.PlaceHolderData, false);
                    ddData.TargetColumnSet = leftColumnSet;
                }
                else if (rightColumnSet != null)
                {
                    rightColumnSet.Insert(rightColumnSet[0], 0, 0, ddData.PlaceHolderData, false);
                    ddData.TargetColumnSet = rightColumnSet;
                }
                else
                {
                    // The new column has at least 3 rows when the layout already holds a large
                    // item, so it lines up with the large item's height.
                    var column = RibbonColumnSet.CreateColumn(
                        layout.HasLargeItem ? Math.Max(3, layout.Rows_Main) : layout.Rows_Main, ddData.PlaceHolderData, 0
                    );
                    if (position.HasFlag(DropPositioning.Left))
                        targetContainer.Items.Insert(targetItemIdx, column);
                    else if (position.HasFlag(DropPositioning.Right))
                        targetContainer.Items.Insert(targetItemIdx + 1, column);
                    // The set is rebuilt around the placeholder and compacted from column zero so
                    // empty rows collapse.
                    ddData.TargetColumnSet = RibbonColumnSet.CreateFrom(ddData.PlaceHolderData);
                    ddData.TargetColumnSet?.Compact(0);
                }
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Column;
            }
            // Notifications are resumed only on the normal path; an exception between pause and
            // here leaves them paused.
            targetContainer.Items.UnpauseCollectionChanged(true);
            ddData.TargetContainer = targetContainer;
            ddData.TargetControlData = targetItem;
            return true;
        }
        /// <summary>
        /// Prepare the column set so that we post an empty placeholder where the ribbon button
        /// would normally exist under normal circumstances
        /// </summary>
        /// <param name="ddData"></param>
        /// <returns></returns>
        private static bool PreviewColumnDrag(RibbonDragDropOverlay.DragDropCursorWindowData ddData)
        {
            // Separators never join a column set; this method returns false in every case, so
            // callers always hide the source.
            if (ddData.SourceControlData is RibbonSeparator)
                return false;

            var columnSet = RibbonColumnSet.CreateFrom
            (
                ddData.SourceContainer as RibbonRowPanel,
                ddData.SourcePanelControl.DataContext as RibbonPanel,
                ddData.SourcePanelControl
            );
            if (columnSet != null)
            {
                // A null index means the source is not in the set; the source slot and set are
                // then left as they were.
                var sourceIndex = columnSet.IndexOf(ddData.SourceControlData);
                if (sourceIndex != null)
                {
                    ddData.SourceControlDataIndex = sourceIndex;
                    // The source is taken out of its column but its position is kept in
                    // SourceControlDataIndex so a cancel can put it back.
                    columnSet.Remove(ddData.SourceControlData, true, true, false);
                    ddData.SourceColumnSet = columnSet;
                }
            }
            return false;
        }

        /// <summary>
        /// Perform preview of layout for large button column drops - this is currently the ONLY
        /// way to insert a large button into a column.
        /// </summary>
        /// <param name="ddData"></param>
        /// <param name="layout"></param>
        /// <param name="targetContainer"></param>
        /// <param name="targetItem"></param>
        /// <param name="elemPt"></param>
        /// <returns></returns>
        private static bool PreviewLargeButtonColumnDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData, PanelLayoutInfo layout, IRibbonItemSource targetContainer, RibbonItem targetItem, Point elemPt)
        {
            // Only an active preview is cancelled; with DropType None there is nothing to undo.
            if (ddData.DragDropType != RibbonDragDropOverlay.DragDropCursorWindowData.DropType.None)
                CancelDropPreview(ddData);

            var pos = GetPositioning(ddData.TargetControl, elemPt);
            ddData.SourceControlData.IsVisible = false;

            RibbonColumnSet targetColumnSet = RibbonColumnSet.CreateFrom
            (
                targetContainer as RibbonRowPanel,
                layout.MainPanel,
                ddData.TargetPanelControl
            );
            if (targetColumnSet != null)
            {
                // either we're never going to be able to support that or it will be somewhat difficult...
                // set insert before [0,0] and insert after [1,1]
                int insertBefore = -1;
                var targetStartCoord = targetColumnSet.IndexOf(targetItem);
                if (targetStartCoord != null)
                {
                    targetColumnSet.ParentPanelVisual.UpdateLayout();
                    // The column set is split at the pointer with ratio 0.5, and the number of
                    // returned pieces decides where the large item goes.
                    var remainder = targetColumnSet.Split(targetItem, elemPt, 0.5);
                    switch (remainder?.Length)
                    {
                        default:
                            break;
                        // No remainder means the drop is past the set, so the placeholder goes
                        // just after the target's row panel and no set is tracked.
                        case 0:
                            insertBefore = targetColumnSet.ParentPanel.Items.IndexOf(targetItem.Parent as RibbonItem) + 1;
                            ddData.TargetColumnSet = null;
                            break;
                        case 1:
                            insertBefore = targetColumnSet.ParentPanel.Items.IndexOf(remainder[0]);
                            ddData.TargetColumnSet = null;
                            break;
                        // Two pieces mean the set was split in the middle; the placeholder goes
                        // before the second piece and the set is kept so a cancel can join it
                        // again.
                        case 2:
                            insertBefore = targetColumnSet.ParentPanel.Items.IndexOf(remainder[1]);
                            ddData.TargetColumnSet = targetColumnSet;
                            break;
                    }
                }
                // A negative index means no split took place and no placeholder is inserted, yet
                // the drop type is still set to ColumnLarge.
                if (insertBefore >= 0)
                {
                    targetColumnSet.ParentPanel.Items.Insert(insertBefore, ddData.PlaceHolderData);
                }
                ddData.TargetContainer = targetColumnSet.ParentPanel;
                ddData.TargetControlData = targetItem;
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.ColumnLarge;
            }
            return true;
        }
        /// <summary>
        /// Preview a layout appearance for when an empty panel is used as a drop target
        /// </summary>
        /// <param name="panelVisual"></param>
        /// <param name="row"></param>
        public static bool PreviewEmptyPanelDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData, FrameworkElement panelVisual, int? row)
        {
            var panel = panelVisual.DataContext as RibbonPanel;
            // The empty-panel preview only runs when the panel break is first, or when the panel
            // has no items at all.
            int panelBreakIdx = panel.Items.FindByType<RibbonPanelBreak>();
            if (panelBreakIdx == 0 || panelBreakIdx == -1 && panel.Items.Count == 0)
            {
                CancelDropPreview(ddData);
                if (!PreviewColumnDrag(ddData))
                    ddData.SourceControlData.IsVisible = false;
                // A large item is inserted directly; anything else is wrapped in a new 3-row
                // column, placed at the requested row or row 0.
                if (IsLargeRibbonItem(ddData.SourceControl))
                {
                    panel.Items.Insert(0, ddData.PlaceHolderData);
                    ddData.TargetContainer = panel;
                    ddData.TargetPanelControl = panelVisual;
                    ddData.TargetControlData = null;
                }
                else
                {
                    var columnRowPanel = RibbonColumnSet.CreateColumn
                    (
                        3, // default to having space for 3 rows
                        ddData.PlaceHolderData,
                        (row.HasValue) ? row.Value : 0
                    );
                    panel.Items.Insert(0, columnRowPanel);
                    ddData.TargetColumnSet = RibbonColumnSet.CreateFrom(columnRowPanel, panel, panelVisual);
                    ddData.TargetContainer = columnRowPanel;
                    ddData.TargetPanelControl = panelVisual;
                    ddData.TargetControlData = null;
                }
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Empty;
            }

            return true;
        }
        /// <summary>
        /// Positions the placeholder data in a column layout sense so that the display shows the user that we're
        /// inserting it into a column and that things will line up as best it can
        /// </summary>
        /// <param name="ddData"></param>
        /// <returns></returns>
        private static bool PreviewColumnDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData, PanelLayoutInfo layout, IRibbonItemSource targetContainer, RibbonItem targetItem, Point elemPt)
        {
            // this piece is here for if we hover over the column at the end, and try and fill something into the next
            // column
            RibbonRowPanel prevTargetContainer = null;
            RibbonColumnSet.RibbonItemIndex prevTargetItemIdx = null;

            var targetPanel = targetContainer as RibbonRowPanel;
            // While already in a column preview, the previous column and cell are remembered so
            // hovering past the end of a column can fill the next one.
            if (ddData.DragDropType == RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Column)
            {
                if (ddData.TargetColumnSet.Contains(targetPanel))
                {
                    prevTargetContainer = ddData.TargetColumnSet[ddData.TargetColumnSet.IndexOf(targetPanel) - 1];
                    prevTargetItemIdx = ddData.TargetColumnSet.IndexOf(targetItem);
                }
            }
            // Over a placeholder only the old placeholder is removed; over a real item the whole
            // preview is cancelled and the source restored.
            if (targetItem is RibbonPlaceholder)
            {
                if (ddData.TargetColumnSet != null)
                    ddData.TargetColumnSet.Remove(ddData.PlaceHolderData, true, true, true);
            }
            else
            {
                CancelDropPreview(ddData);
            }

            // get the source and target column sets
            var sourceSet = ddData.SourceColumnSet ??
                            RibbonColumnSet.CreateFrom(
                                ddData.SourceContainer as RibbonRowPanel, ddData.SourcePanelControl.DataContext as RibbonPanel,
                                ddData.SourcePanelControl);
            var targetSet = RibbonColumnSet.CreateFrom(
                targetPanel, layout.MainPanel, ddData.TargetPanelControl);

            // With no target set, a new column is added after the remembered previous column,
            // sized to the same row count; without that column there is nothing to do.
            if (targetSet == null)
            {
                if (prevTargetContainer != null)
                {
                    targetSet = RibbonColumnSet.CreateFrom(
                        prevTargetContainer, layout.MainPanel, ddData.TargetPanelControl);
                    targetPanel = RibbonColumnSet.CreateColumn(RibbonColumnSet.CountRows(targetPanel));
                    targetSet.Add(targetPanel);
                    prevTargetItemIdx = new RibbonColumnSet.RibbonItemIndex
                    {
                        Panel = targetPanel,
                        X = prevTargetItemIdx.X,
                        Y = prevTargetItemIdx.Y,
                    };
                    targetContainer = targetPanel;
                }
                else
                {
                    return false;
                }
            }
            // When the remembered cell now holds the source item itself, the layout is left as it
            // is.
            if (prevTargetItemIdx != null)
            {
                var refreshedTarget = targetSet[prevTargetItemIdx];
                if (ddData.SourceControlData == refreshedTarget)
                    return true;

                if (refreshedTarget != null)
                {
                    targetItem = refreshedTarget;
                    ddData.TargetControl = RibbonUtil.FindVisualChildByDataContext(ddData.TargetPanelControl, targetItem);
                    ddData.TargetPanelControl.UpdateLayout();
                }
            }

            var position = GetPositioning(ddData.TargetControl, elemPt);
            // hardFilly is set when dropping right of the last item in its row, i.e. next is the
            // end or a row break.
            var targetItemSafeIndex = targetItem.Parent.Items.IndexOf(targetItem) + 1;
            bool hardFilly = (
                (targetItemSafeIndex == targetItem.Parent.Items.Count || targetItem.Parent.Items[targetItemSafeIndex] is RibbonRowBreak) &&
                position.HasFlag(DropPositioning.Right)
            );
            // Dropping below a real item in the last row adds a new row; the flag is kept so a
            // cancel removes that row again.
            bool appendVisualItemAtEnd = (position.HasFlag(DropPositioning.Below) && targetSet.IsInLastRow(targetItem) && !(targetItem is RibbonPlaceholder));
            ddData.ColumnDropOptions.RemoveEmptyRowOnCancel = appendVisualItemAtEnd;

            // perform primary actions
            targetSet.SuspendLayout();
            if (sourceSet == null)
            {
                // insert source
                ddData.SourceControlData.IsVisible = false;
                targetSet.Insert(targetItem, ddData.PlaceHolderData, hardFilly, false, appendVisualItemAtEnd);
                ddData.SourceColumnSet = null;
                ddData.TargetColumnSet = targetSet;
            }
            else if (sourceSet == targetSet)
            {
                // re-ordering columns from same column set; the tricky thing now, is to DETERMINE where we
                // are supposed to be placing the results. We have to have a measured set of criteria
                // where we rely on the mouse pointer to really give us the best indicator for this
                var sourceItemIdx = targetSet.IndexOf(ddData.SourceControlData);
                ddData.SourceControlDataIndex = sourceItemIdx ?? ddData.SourceControlDataIndex;
                var targetItemIdx = targetSet.IndexOf(targetItem);
                // If the source and target share a cell the placeholder is inserted in swap mode
                // and the source is removed without compacting.
                if (ddData.SourceControlDataIndex.IsSameRowAndColumn(targetItemIdx) && !appendVisualItemAtEnd)
                {
                    targetSet.Insert(targetItem, ddData.PlaceHolderData, hardFilly, true);
                    if (sourceItemIdx != null)
                    {
                        targetSet.Remove(ddData.SourceControlData, true);
                    }
                }
                else
                {
                    targetSet.Insert(targetItem, ddData.PlaceHolderData, hardFilly, false, appendVisualItemAtEnd);
                    if (sourceItemIdx != null)
                    {
                        targetSet.Remove(ddData.SourceControlData, true, true);
                    }
                }
                ddData.SourceColumnSet = targetSet;
                ddData.TargetColumnSet = targetSet;
            }
            else
            {
                // move source to other set
                if (sourceSet != null)
                {
                    var sourceItemIdx = sourceSet.IndexOf(ddData.SourceControlData);
                    ddData.SourceControlDataIndex = sourceItemIdx ?? ddData.SourceControlDataIndex;
                    if (sourceItemIdx != null)
                    {
                        sourceSet.Remove(ddData.SourceControlData, true, true);
                    }
                    ddData.SourceColumnSet = sourceSet;
                }
                else
                {
                    // This branch runs only when sourceSet is null, which the first branch already
                    // handles.
                    ddData.SourceControlData.Parent?.Items.Remove(ddData.SourceControlData);
                }
                targetSet.Insert(targetItem, ddData.PlaceHolderData, hardFilly, false, appendVisualItemAtEnd);
                ddData.TargetColumnSet = targetSet;
            }
            targetSet.ResumeLayout();
            ddData.TargetContainer = targetContainer;
            ddData.TargetControlData = targetItem;
            ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Column;

            // Column previews always report false, unlike the other preview methods.
            return false;
        }
        /// <summary>
        /// Cancel the drop preview during operations where a drop is canceled or something close enough
        /// </summary>
        /// <param name="ddData"></param>
        public static void CancelDropPreview(RibbonDragDropOverlay.DragDropCursorWindowData ddData)
        {
            // Each drop type undoes the changes made by its own preview, so DragDropType must
            // still match the preview when this runs.
            if (ddData == null)
                return;
            switch (ddData.DragDropType)
            {
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Row:
                    if (ddData.SourceControlDataIndex != null)
                    {
                        // The source's original column is added back first if it was dropped from
                        // the set, then the source is reinserted at its saved X and Y.
                        if (ddData.SourceColumnSet?.IndexOf(ddData.SourceControlDataIndex.Panel) < 0)
                        {
                            ddData.SourceColumnSet?.Add(ddData.SourceControlDataIndex.Panel);
                            ddData.SourceControlDataIndex.Panel.Items.ForceUpdate();
                        }
                        ddData.SourceColumnSet?.Insert(ddData.SourceContainer as RibbonRowPanel,
                            ddData.SourceControlDataIndex.X, ddData.SourceControlDataIndex.Y,
                            ddData.SourceControlData);
                        ddData.SourceColumnSet?.ClearTemporaryRibbonItems(false);
                        ddData.SourceColumnSet = null;
                        ddData.SourceControlDataIndex = null;
                    }
                    ddData.PlaceHolderData.Parent?.Items.Remove(ddData.PlaceHolderData);
                    break;
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.ColumnLarge:
                    if (ddData.TargetColumnSet != null)
                    {
                        var items = ddData.PlaceHolderData.Parent?.Items;
                        if (items != null)
                        {
                            int placeholderIdx = items.IndexOf(ddData.PlaceHolderData);
                            items.Remove(ddData.PlaceHolderData);
                            // The columns on both sides of the removed placeholder are joined
                            // again, undoing the split from the large-column preview.
                            if (placeholderIdx - 1 >= 0 && placeholderIdx < items.Count)
                            {
                                ddData.TargetColumnSet.Join(items[placeholderIdx - 1] as RibbonRowPanel, items[placeholderIdx] as RibbonRowPanel);
                            }
                            ddData.TargetColumnSet.ClearTemporaryRibbonItems(false);
                            ddData.TargetColumnSet = null;
                        }
                    }
                    else
                    {
                        ddData.PlaceHolderData.Parent?.Items.Remove(ddData.PlaceHolderData);
                    }
                    break;
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Column:
                    // remove the placeholder
                    ddData.TargetColumnSet.Remove(ddData.PlaceHolderData, false, true);
                    // re-add source
                    if (ddData.SourceControlDataIndex != null)
                    {
                        if (ddData.SourceColumnSet?.IndexOf(ddData.SourceControlDataIndex.Panel) < 0)
                        {
                            ddData.SourceColumnSet?.Add(ddData.SourceControlDataIndex.Panel);
                            ddData.SourceControlDataIndex.Panel.Items.ForceUpdate();
                        }
                        ddData.SourceColumnSet?.Insert(ddData.SourceContainer as RibbonRowPanel,
                            ddData.SourceControlDataIndex.X, ddData.SourceControlDataIndex.Y, 
                            ddData.SourceControlData);
                        ddData.SourceColumnSet?.ClearTemporaryRibbonItems(false);
                        ddData.SourceColumnSet = null;
                        ddData.SourceControlDataIndex = null;
                    }
                    if (ddData.ColumnDropOptions.RemoveEmptyRowOnCancel)
                    {
                        ddData.TargetColumnSet.RemoveEmptyLastRow();
                        ddData.ColumnDropOptions.RemoveEmptyRowOnCancel = false;
                    }
                    ddData.TargetColumnSet.CompactColumns();
                    ddData.TargetColumnSet = null;
                    break;
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Empty:
                    ddData.PlaceHolderData.Parent?.Items.Remove(ddData.PlaceHolderData);
                    if (ddData.TargetColumnSet != null)
                    {
                        // we are supposed to have a container, presuming our previous function was
                        // supposed to add one as a placeholder
                        var container = ddData.TargetContainer as RibbonRowPanel;
                        container?.Parent?.Items.Remove(container);
                        ddData.TargetColumnSet = null;
                        ddData.TargetContainer = null;
                    }
                    break;
                default:
                    ddData.PlaceHolderData.Parent?.Items.Remove(ddData.PlaceHolderData);
                    ddData.TargetContainer = null;
                    break;
            }
            // The source is shown again and the column options and drop type reset, so a second
            // call does nothing.
            if (ddData.SourceControlData != null)
                ddData.SourceControlData.IsVisible = true;
            ddData.ColumnDropOptions = new RibbonDragDropOverlay.DragDropCursorWindowData.ColumnDropParams();
            ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.None;
        }
        /// <summary>
        /// perform the drop correctly based on the currently preview operation
        /// </summary>
        /// <param name="ddData"></param>
        /// <returns></returns>
        public static bool DoDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData)
        {
            // With no target container there was no valid preview, so nothing is dropped or
            // logged.
            if (ddData.TargetContainer == null)
                return false;
            bool dropSuccess = false;
            switch (ddData.DragDropType)
            {
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Empty:
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Row:
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.ColumnLarge:
                    dropSuccess = DoBasicDrop(ddData);
                    break;
                case RibbonDragDropOverlay.DragDropCursorWindowData.DropType.Column:
                    dropSuccess = DoColumnDrop(ddData);
                    break;
                default:
                    break;
            }

            // attempt to repair and remove emptyness in either set
            ddData.SourceColumnSet?.RemoveEmptyLastRow();

            // remove rows of pure empty breaks in the source set as well
            RepairEmptyRows(ddData.SourceContainer);

            (ddData.SourcePanelControl.DataContext as RibbonPanel).DragDropTouched = true;
            (ddData.TargetPanelControl.DataContext as RibbonPanel).DragDropTouched = true;

            // log the drag&drop for usability tracking
            if (RibbonDragDropADP.IsUsable)
            {
                var dragMessage = new RibbonDragDropADP.DragData
                {
                    Name = PanelLayoutInfo.ExtractText(ddData.SourceControlData),
                    TabName = ComponentManager.Ribbon.ActiveTab.Name,
                    PanelName = RibbonUtil.FindVisualChild<RibbonPanelControl>(ddData.TargetPanelControl)?.PanelTitleBar.Title ??
                        PanelLayoutInfo.ExtractText(ddData.TargetPanelControl.DataContext as RibbonPanel),
                    SubPanelName = (ddData.TargetContainer as RibbonRowPanel)?.Name ??
                        ((ddData.TargetContainer as RibbonRowPanel)?.Id ?? "NoSubPanel"),
                    InSlideout = PanelLayoutInfo.IsInSlideout(ddData.SourceControlData),
                    AdjacentItemNames = ddData.AdjacentItemNames,
                };
                RibbonDragDropADP.LogDragOperation(null, dragMessage);
            }
            return dropSuccess;
        }
        /// <summary>
        /// Perform the basic and plain drop operation when there is no columnar motions at the end
        /// </summary>
        /// <param name="ddData"></param>
        /// <returns></returns>
        private static bool DoBasicDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData)
        {
            try
            {
                ddData.TargetContainer.Items.PauseCollectionChanged();
                var idx = ddData.TargetContainer.Items.IndexOf(ddData.PlaceHolderData);
                if (idx >= 0)
                {
                    // The source is removed before the placeholder index is read again, because
                    // both may share the same parent.
                    ddData.SourceControlData.Parent?.Items.Remove(ddData.SourceControlData);
                    // refresh the index in case the parents are one and the same
                    idx = ddData.TargetContainer.Items.IndexOf(ddData.PlaceHolderData);
                    ddData.TargetContainer.Items.Remove(ddData.PlaceHolderData);
                    // append to the end if we're adding to the end
                    if (idx > ddData.TargetContainer.Items.Count)
                    {
                        ddData.AdjacentItemNames =
                            $"{ddData.TargetContainer.Items.LastOrDefault()?.Name ?? "Null"},NA,Null,NA";
                        ddData.TargetContainer.Items.Add(ddData.SourceControlData);
                    }
                    else
                    {
                        ddData.TargetContainer.Items.Insert(idx, ddData.SourceControlData);
                        var prevItemName = PanelLayoutInfo.ExtractText(ddData.TargetContainer.Items.ElementAtOrDefault(idx - 1));
                        var nextItemName = PanelLayoutInfo.ExtractText(ddData.TargetContainer.Items.ElementAtOrDefault(idx + 1));
                        // The adjacent names are written as left, up, right, down; row drops have
                        // no vertical neighbours, so "NA" fills those places.
                        ddData.AdjacentItemNames = $"{prevItemName},NA,{nextItemName},NA";
                    }
                    return true;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                ddData.TargetContainer.Items.UnpauseCollectionChanged(true);
                // The drop type is cleared whatever happens, so a later cancel does not undo a
                // completed drop.
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.None;
            }
            return false;
        }
        /// <summary>
        /// Perform the column drop operation end, where the items get inserted into
        /// (hopefully) the correct place in the column setup
        /// </summary>
        /// <param name="ddData"></param>
        /// <returns></returns>
        private static bool DoColumnDrop(RibbonDragDropOverlay.DragDropCursorWindowData ddData)
        {
            try
            {
                // Temporary items are committed before the placeholder position is read.
                ddData.TargetColumnSet.ClearTemporaryRibbonItems(true);
                var targetItemIdx = ddData.TargetColumnSet.IndexOf(ddData.PlaceHolderData);
                if (targetItemIdx != null && ddData.SourceControlData != null)
                {
                    bool reverseRemoveNecessary = false;
                    if (ddData.SourceColumnSet == null)
                    {
                        ddData.SourceControlData.Parent?.Items.Remove(ddData.SourceControlData);
                    }
                    else
                    {
                        if (ddData.SourceColumnSet == ddData.TargetColumnSet)
                        {
                            // When the source and placeholder share a cell in the same set, the
                            // placeholder is removed without reverse removal.
                            reverseRemoveNecessary = ddData.SourceControlDataIndex.IsSameRowAndColumn(targetItemIdx);
                        }
                        ddData.SourceColumnSet?.Remove(ddData.SourceControlData, true, true);
                    }
                    ddData.TargetColumnSet.Remove(ddData.PlaceHolderData, false, !reverseRemoveNecessary, true);
                    var ourParentRowPanel = targetItemIdx.Panel;
                    ddData.TargetColumnSet.Insert(targetItemIdx, ddData.SourceControlData);
                    ddData.TargetColumnSet.CompactColumns();
                    // Neighbours are read around the final cell and logged as left, up, right,
                    // down.
                    var prevItemName = PanelLayoutInfo.ExtractText(ddData.TargetColumnSet[ourParentRowPanel, targetItemIdx.X - 1, targetItemIdx.Y]);
                    var nextItemName = PanelLayoutInfo.ExtractText(ddData.TargetColumnSet[ourParentRowPanel, targetItemIdx.X + 1, targetItemIdx.Y]);
                    var upperItemName = PanelLayoutInfo.ExtractText(ddData.TargetColumnSet[ourParentRowPanel, targetItemIdx.X, targetItemIdx.Y - 1]);
                    var lowerItemName = PanelLayoutInfo.ExtractText(ddData.TargetColumnSet[ourParentRowPanel, targetItemIdx.X, targetItemIdx.Y + 1]);
                    ddData.AdjacentItemNames = $"{prevItemName},{upperItemName},{nextItemName},{lowerItemName}";
                }
                // True is returned even when no placeholder or source was found.
                return true;
            }
            catch (Exception)
            {
            }
            finally
            {
                ddData.DragDropType = RibbonDragDropOverlay.DragDropCursorWindowData.DropType.None;
            }
            return false;
        }
        /// <summary>
        /// Perform the checks for if a resize is has any effect on the overall ribbon layout
        /// and make the changes - return true when no changes were made and the function
        /// simply needs to end.
        /// </summary>
        /// <param name="elem"></param>
        /// <param name="e"></param>
        public static bool DoResize(FrameworkElement elem, RibbonDragDropControlOverlay.ControlResizeEventArgs e)
        {
            // Returns true when the element is not a placed button, which tells the caller to
            // stop; otherwise returns whether the layout changed.
            if (elem?.DataContext is RibbonButton btn && btn.Parent != null)
            {
                var desiredResizeTarget = GetDesiredResizeTarget(btn, e);
                // consult children to see if the desired resize target is exactly like our current size
                // if it is different from the child size then we need to resize anyhow
                if (!HasButtonSizeChanged(btn, desiredResizeTarget))
                    return false;

                var visual = RibbonUtil.FindTopVisualParentByDataContextType<RibbonPanel>(elem);
                // ready to move / resize
                if (PurgeSpacersInRow(btn) || HomogenizeLayout(visual.DataContext as RibbonPanel))
                {
                    visual.UpdateLayout();
                    elem = RibbonUtil.FindVisualChildByDataContext(visual, btn);
                    if (elem == null)
                    {
                        return false;
                    }
                }
                bool layoutUpdated = false;
                bool wasLarge = IsLargeRibbonButton(btn);
                // A large button is resized within the column set that follows it, else the one
                // before it, else on its own.
                if (wasLarge)
                {
                    var btnParentItem = (btn.Parent as RibbonItem) ?? btn;
                    var btnOwnerPanel = btnParentItem?.Parent as RibbonPanel;
                    // This assumes the button, or its row panel, sits directly in a RibbonPanel.
                    var btnNextIdx = btnOwnerPanel.Items.IndexOf(btnParentItem) + 1;
                    if (btnNextIdx < btnOwnerPanel.Items.Count)
                    {
                        var columnSet = RibbonColumnSet.CreateFrom(btnOwnerPanel.Items[btnNextIdx] as RibbonRowPanel, visual.DataContext as RibbonPanel, visual);
                        if (columnSet == null)
                        {
                            var rpIdx = btnOwnerPanel.Items.IndexOf(btnParentItem) - 1;
                            if (rpIdx >= 0)
                            {
                                var previousColumnSet = RibbonColumnSet.CreateFrom(btnOwnerPanel.Items[rpIdx] as RibbonRowPanel, visual.DataContext as RibbonPanel, visual);
                                if (previousColumnSet != null)
                                {
                                    layoutUpdated = DoResizeInColumnSet(previousColumnSet, btn, desiredResizeTarget, e);
                                }
                                else
                                {
                                    layoutUpdated = DoBasicResize(btn, desiredResizeTarget);
                                }
                            }
                            else
                            {
                                layoutUpdated = DoBasicResize(btn, desiredResizeTarget);
                            }
                        }
                        else
                        {
                            layoutUpdated = DoResizeInColumnSet(columnSet, btn, desiredResizeTarget, e);
                        }
                    }
                    else
                    {
                        layoutUpdated = DoBasicResize(btn, desiredResizeTarget);
                    }
                }
                else
                {
                    var columnSet = RibbonColumnSet.CreateFrom(btn.Parent as RibbonRowPanel, visual.DataContext as RibbonPanel, visual);
                    if (columnSet == null)
                    {
                        bool isPartiallyHandled = false;
                        var mainParentLayout = PanelLayoutInfo.ExtractFrom(btn);
                        // move the entire row of items into a row panel first, then do the resize
                        if (mainParentLayout.IsValid && !mainParentLayout.InSubPanel && mainParentLayout.Rows_Main > 1)
                        {
                            var targetPanel = RibbonUtil.FindTopVisualParentByDataContextType<RibbonPanel>(elem);
                            var rp = new RibbonRowPanel();
                            foreach (var item in mainParentLayout.MainPanel.Items.ToList())
                            {
                                if (item is RibbonPanelBreak)
                                    break;
                                mainParentLayout.MainPanel.Items.Remove(item);
                                rp.Items.Add(item);
                            }
                            mainParentLayout.MainPanel.Items.Insert(0, rp);
                            targetPanel.UpdateLayout();
                            columnSet = RibbonColumnSet.CreateFrom(btn.Parent as RibbonRowPanel, visual.DataContext as RibbonPanel, visual);
                            layoutUpdated = DoResizeInColumnSet(columnSet, btn, desiredResizeTarget, e);
                            isPartiallyHandled = true;
                        }

                        if (!isPartiallyHandled)
                        {
                            layoutUpdated = DoBasicResize(btn, desiredResizeTarget);
                        }
                    }
                    else
                    {
                        columnSet.ParentPanel.Items.PauseCollectionChanged();
                        layoutUpdated = DoResizeInColumnSet(columnSet, btn, desiredResizeTarget, e);
                        columnSet.CompactColumns();
                        // verify that we don't have two single large items next to each other with an invalid empty column next to
                        // one of them
                        var hasSimpleLargeItems = columnSet.IsOnlyVisibleItemInColumn(btn);
                        // After shrinking, if the button is alone in a single column and its
                        // nearest neighbours (ignoring spacers) are not large, the column is
                        // dissolved and the button placed straight in the panel.
                        if (layoutUpdated && columnSet.ColumnCount == 1 && hasSimpleLargeItems == true && !IsLargeRibbonButton(btn))
                        {
                            visual.UpdateLayout();
                            FrameworkElement elemOtherLarge = null;
                            FrameworkElement elemOtherLargeR = null;
                            int idxLeft = columnSet.ParentPanel.Items.IndexOf(columnSet[0]) - 1;
                            while (idxLeft >= 0)
                            {
                                var item = columnSet.ParentPanel.Items[idxLeft];
                                if (item == null || item is RibbonRowBreak || item is RibbonPanelBreak)
                                    break;
                                if (item is RibbonSeparator sep && sep.SeparatorStyle != RibbonSeparatorStyle.Line)
                                {
                                    idxLeft--;
                                    continue;
                                }
                                elemOtherLarge = RibbonUtil.FindVisualChildByDataContext(visual, item);
                                break;
                            }
                            int idxRight = columnSet.ParentPanel.Items.IndexOf(columnSet[0]) + 1;
                            while (idxRight < columnSet.ParentPanel.Items.Count)
                            {
                                var item = columnSet.ParentPanel.Items[idxRight];
                                if (item == null || item is RibbonRowBreak || item is RibbonPanelBreak)
                                    break;
                                if (item is RibbonSeparator sep && sep.SeparatorStyle != RibbonSeparatorStyle.Line)
                                {
                                    idxRight++;
                                    continue;
                                }
                                elemOtherLargeR = RibbonUtil.FindVisualChildByDataContext(visual, item);
                                break;
                            }
                            if (
                                (elemOtherLarge != null || elemOtherLargeR != null) &&  // something is next to this item
                                (elemOtherLarge == null || !IsLargeRibbonItem(elemOtherLarge)) &&   // and the item next to it isn't large
                                (elemOtherLargeR == null || !IsLargeRibbonItem(elemOtherLargeR)) // (in fact there may be nothing next to it)
                            )
                            {
                                var btnRowPanel = btn.Parent as RibbonRowPanel;
                                columnSet.ParentPanel.Items.Remove(btnRowPanel);
                                btn.Parent.Items.Remove(btn);
                                // idxLeft + 1 is the former position of the column, or 0 when the
                                // scan reached the start.
                                columnSet.ParentPanel.Items.Insert(idxLeft + 1, btn);
                            }
                        }
                        columnSet.ParentPanel.Items.UnpauseCollectionChanged(true);
                    }
                }
                if (layoutUpdated)
                {
                    (visual.DataContext as RibbonPanel).DragDropTouched = true;
                }
                return layoutUpdated;
            }
            return true;
        }
        /// <summary>
        /// perform the basic resize operation out of a flow panel
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="desiredParameters"></param>
        /// <returns></returns>
        private static bool DoBasicResize(RibbonButton btn, DesiredSizeParameters desiredParameters)
        {
            // A button with no supported subpanel style is never resized, and it is not resized
            // inside a flow or fold panel it does not support.
            bool resized = btn.SupportedSubPanel > RibbonSupportedSubPanelStyle.None;
            if (!btn.SupportedSubPanel.HasFlag(RibbonSupportedSubPanelStyle.RibbonFlowPanel) && btn.Parent is RibbonFlowPanel)
                resized = false;
            else if (!btn.SupportedSubPanel.HasFlag(RibbonSupportedSubPanelStyle.RibbonFoldPanel) && btn.Parent is RibbonFoldPanel)
                resized = false;
            if (resized)
            {
                var wasLargeSize = IsLargeRibbonButton(btn);
                desiredParameters.Apply(btn);
                var isLargeSize = IsLargeRibbonButton(btn);
                // A large button that shrinks directly in a panel is wrapped in a 3-row column at
                // the same index so it stacks with the others.
                if (wasLargeSize && isLargeSize != wasLargeSize && btn.Parent is RibbonPanel)
                {
                    // if this is a panel and we're collapsing from a large population into standard
                    // or small population, we need to adjust the layout in response to the
                    // ugly layout top measure which gets on itself sometimes
                    var panel = btn.Parent as RibbonPanel;
                    panel.Items.PauseCollectionChanged();
                    var ii = panel.Items.IndexOf(btn);
                    panel.Items.RemoveAt(ii);
                    var column = RibbonColumnSet.CreateColumn(RibbonColumnSet.DefaultRowCount, btn, 0);
                    panel.Items.Insert(ii, column);
                    panel.Items.UnpauseCollectionChanged(true);
                }
            }
            return resized;
        }

        /// <summary>
        /// Perform resize operations in a column set to rearrange the layout of the ribbon where the size between
        /// the rows and columns is different when stretching and rearranging ribbon buttons
        /// </summary>
        /// <param name="columnSet"></param>
        /// <param name="btn"></param>
        /// <param name="desiredParameters"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static bool DoResizeInColumnSet(RibbonColumnSet columnSet, RibbonButton btn, DesiredSizeParameters desiredParameters, RibbonDragDropControlOverlay.ControlResizeEventArgs e)
        {
            // This is the same test as IsLargeRibbonButton, taken before the new size is applied.
            bool btnLarge = btn.Size == RibbonItemSize.Large && btn.ShowText && btn.Orientation == Orientation.Vertical;
            var currCoord = columnSet.IndexOf(btn);
            if (currCoord != null)
            {
                // in a column set
                if (currCoord.Y == 0)
                {
                    // row adjustments
                    desiredParameters.Apply(btn);
                    bool newLarge = btn.Size == RibbonItemSize.Large && btn.ShowText && btn.Orientation == Orientation.Vertical;
                    // A button that becomes large leaves the column set and is placed in the panel
                    // at the split point, or at the old column index if no split piece is found.
                    if (!btnLarge && newLarge)
                    {
                        int iiPanel = columnSet.IndexOfFirstSubPanel + columnSet.IndexOf(currCoord.Panel);
                        var remainder = columnSet.Split(btn, new Point(0, 0), 1.0);
                        if (remainder == null)
                            return true;
                        columnSet.Remove(btn, true, true);
                        switch (remainder.Length)
                        {
                            default:
                                break;
                            case 0:
                                break;
                            case 1:
                                int idx = columnSet.ParentPanel.Items.IndexOf(remainder[0]);
                                if (idx >= 0)
                                {
                                    columnSet.ParentPanel.Items.Insert(idx, btn);
                                }
                                else
                                {
                                    columnSet.ParentPanel.Items.Insert(iiPanel, btn);
                                }
                                break;
                            case 2:
                                // The split-off column is gone when the button was all it held.
                                int i2 = columnSet.ParentPanel.Items.IndexOf(remainder[1]);
                                columnSet.ParentPanel.Items.Insert(i2 >= 0 ? i2 : columnSet.ParentPanel.Items.IndexOf(remainder[0]) + 1, btn);
                                break;
                        }
                    }
                    else if (btnLarge)
                    {
                        // eliminating clutter is important
                        int iiPanel = columnSet.IndexOf(btn.Parent as RibbonRowPanel);
                        columnSet.Join(columnSet[iiPanel], columnSet[iiPanel + 1]);
                        if (iiPanel - 1 >= 0)
                        {
                            columnSet.Join(columnSet[iiPanel - 1], columnSet[iiPanel]);
                            columnSet.Compact(iiPanel - 1);
                        }
                        else
                        {
                            columnSet.Compact(iiPanel);
                        }
                    }
                    else if (!IsLargeRibbonButton(btn))
                    {
                        columnSet.FillColumns();
                    }
                }
                else
                {
                    // column adjustments
                    if (desiredParameters.Size == RibbonItemSize.Large)
                    {
                        btn.ShowText = desiredParameters.ShowText && desiredParameters.Orientation == Orientation.Horizontal;
                        btn.Size = RibbonItemSize.Large;
                        btn.Orientation = Orientation.Horizontal;
                    }
                    else
                    {
                        btn.ShowText = desiredParameters.ShowText;
                        btn.Size = RibbonItemSize.Standard;
                        btn.Orientation = desiredParameters.Orientation;
                    }
                }
            }
            else
            {
                if (btnLarge)
                {
                    // remove button and move it into the main panel for resizing and repositioning
                    // it outside a column set
                    int btnIdx = btn.Parent.Items.IndexOf(btn);
                    var rowPanel = btn.Parent as RibbonRowPanel;
                    // if removing the button leaves the parent empty, then just delete it
                    if (rowPanel != null && rowPanel.Items.Count == 1)
                        rowPanel.Parent.Items.Remove(rowPanel);
                    btn.Parent.Items.Remove(btn);
                    desiredParameters.Apply(btn);
                    // A button before the first subpanel is added at the front of the first
                    // column; otherwise it goes at the end of the last column.
                    if (btnIdx < columnSet.IndexOfFirstSubPanel)
                    {
                        var rp = columnSet[0];
                        columnSet = RibbonColumnSet.CreateFrom(rp, columnSet.ParentPanel, columnSet.ParentPanelVisual);
                        columnSet.FillColumns();
                        columnSet.Insert(rp, 0, 0, btn);
                        // fix the cramp that happens at the end when the user drags a button onto the main
                        // panel and repairs the slideout where all the earlier packings were made invalid
                        if (e.OriginalSize.Height < 2.0 * RibbonWidgetUIResource.RibbonButtonMinHeight)
                        {
                            int leftIdx = columnSet.ParentPanel.Items.IndexOf(rp) - 1;
                            if (leftIdx >= 0)
                            {
                                var leftRowPanel = columnSet.ParentPanel.Items[leftIdx] as RibbonRowPanel;
                                if (leftRowPanel != null && leftRowPanel != e.OriginalRightPanel)
                                {
                                    columnSet.Join(leftRowPanel, rp);
                                    columnSet.CompactColumns();
                                }
                            }
                        }
                        columnSet.Compact(0);
                    }
                    else
                    {
                        columnSet.Insert(columnSet[int.MaxValue], int.MaxValue, 0, btn);
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Get the design target size of a button's resize boundaries from a starting bounding point
        /// </summary>
        /// <param name="btn"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private static DesiredSizeParameters GetDesiredResizeTarget(RibbonButton btn, RibbonDragDropControlOverlay.ControlResizeEventArgs e)
        {
            // Each of the three values starts from the button's current state, so any band not
            // matched below leaves that property unchanged; this gap between thresholds keeps the
            // size from flickering while the drag hovers near a boundary.
            var defaultShowText = btn.ShowText;
            var defaultItemSize = btn.Size;
            var defaultOrientation = btn.Orientation;

            // The proposed size is the original size plus the drag delta, e.g. a 64 wide button
            // dragged by -20 gives distX 44.
            var distX = e.OriginalSize.Width + e.PositionChange.X;
            var distY = e.OriginalSize.Height + e.PositionChange.Y;

            // text adjusted button
            var widthAdjustedButtonTextSize = RibbonWidgetUIResource.HorizontalButtonTextMargin;
            // button minimum size
            var widthAdjustedButtonMinSize = RibbonWidgetUIResource.RibbonLabelWidth;
            // List buttons reserve extra width for their dropdown part, and split list buttons use
            // a different allowance than plain ones.
            if (btn is RibbonListButton rlist)
            {
                if (rlist.IsSplit)
                {
                    widthAdjustedButtonMinSize += RibbonWidgetUIResource.RibbonListButtonWithSplitSize;
                }
                else
                {
                    widthAdjustedButtonMinSize += RibbonWidgetUIResource.RibbonListButtonWithNotSplitSize;
                }
            }
            else
            {
                widthAdjustedButtonMinSize += RibbonWidgetUIResource.RibbonButtonMinWidth;
            }
            // do some rough calculation of the dimensions, reduce calling on side effect calculation for
            // features which are not explicitly easy to calculate
            var buttonBoundaryBuffer = 0.1 * RibbonWidgetUIResource.RibbonButtonMinHeight;
            var verticalBoundaryMin = 1.1 * RibbonWidgetUIResource.RibbonButtonMinHeight;
            var verticalBoundaryMax = 2.2 * RibbonWidgetUIResource.RibbonButtonMinHeight;
            if (btn.Orientation == Orientation.Horizontal)
            {
                // Text turns off below the minimum width and on only above minimum plus text
                // margin; widths in between keep the current ShowText.
                if (distX < widthAdjustedButtonMinSize)
                {
                    defaultShowText = false;
                }
                else if (distX > widthAdjustedButtonMinSize + widthAdjustedButtonTextSize)
                {
                    defaultShowText = true;
                }
                if (distY < verticalBoundaryMin)
                {
                    defaultItemSize = RibbonItemSize.Standard;
                }
                else if (distY > verticalBoundaryMin + buttonBoundaryBuffer && distY < verticalBoundaryMax - buttonBoundaryBuffer)
                {
                    defaultItemSize = RibbonItemSize.Large;
                }
                else if (distY > verticalBoundaryMax + buttonBoundaryBuffer)
                {
                    defaultItemSize = RibbonItemSize.Large;
                    defaultOrientation = Orientation.Vertical;
                    defaultShowText = true;
                }
            }
            else
            {
                // A vertical button only leaves the vertical layout when shrunk below 2.1h, and it
                // then becomes a large horizontal icon without text.
                if (distY < verticalBoundaryMax - buttonBoundaryBuffer)
                {
                    defaultItemSize = RibbonItemSize.Large;
                    defaultOrientation = Orientation.Horizontal;
                    defaultShowText = false;
                }
            }

            return new DesiredSizeParameters {
                ShowText = defaultShowText,
                Size = defaultItemSize,
                Orientation = defaultOrientation
            };
        }

        /// <summary>
        /// Desired layout for a button as a value triple; Apply copies all three fields onto the
        /// button, so the result never mixes old and new values.
        /// </summary>
        struct DesiredSizeParameters
        {
            public bool ShowText;
            public Orientation Orientation;
            public RibbonItemSize Size;
            public void Apply(RibbonButton btn)
            {
                btn.ShowText = ShowText;
                btn.Size = Size;
                btn.Orientation = Orientation;
            }
        }
        /// <summary>
        /// Purge spacers in a set row - perform this first so that you can determine the actual
        /// boundaries of a ribbon panel when calculating calculated size in terms of columns
        /// </summary>
        /// <param name="item"></param>
        private static bool PurgeSpacersInRow(RibbonItem item)
        {
            int iiItem = item.Parent.Items.IndexOf(item);
            int iiLeft = iiItem - 1;
            int iiRight = iiItem + 1;
            // The scan stops at index 1 and is clamped to 0, so index 0 is always included in the
            // range even if it is a break.
            for (; iiLeft > 0; iiLeft--)
            {
                var child = item.Parent.Items[iiLeft];
                if (child is RibbonRowBreak || child is RibbonPanelBreak)
                    break;
            }
            iiLeft = Math.Max(0, iiLeft);
            for (; iiRight < item.Parent.Items.Count; iiRight++)
            {
                var child = item.Parent.Items[iiRight];
                if (child is RibbonRowBreak || child is RibbonPanelBreak)
                    break;
            }
            // The range runs from the row start to the row end, including breaks at either edge;
            // spacers are removed from the top down so indices stay valid.
            iiRight = Math.Min(iiRight, item.Parent.Items.Count - 1);
            bool purged = false;
            for (int ii = iiRight; ii >= iiLeft; ii--)
            {
                var spacer = item.Parent.Items[ii] as RibbonSeparator;
                if (spacer != null && spacer.SeparatorStyle != RibbonSeparatorStyle.Line)
                {
                    item.Parent.Items.RemoveAt(ii);
                    purged = true;
                }
            }
            return purged;
        }

        /// <summary>
        /// Repairs the rows which are empty, leading to strange and occasionally invalid
        /// display formatting issues
        /// </summary>
        /// <param name="src"></param>
        private static void RepairEmptyRows(IRibbonItemSource src)
        {
            List<int> purge = new List<int>();
            bool purgable = true;
            // Scanning backwards, a row made only of spacers and breaks has its spacers removed
            // and gets a placeholder so it still shows as a row.
            for (int ii = src.Items.Count - 1; ii >= 0; ii--)
            {
                var item = src.Items[ii];
                if (item is RibbonRowBreak)
                {
                    if (purgable)
                    {
                        // The purge indices are collected in descending order, so each RemoveAt
                        // leaves the next index valid.
                        foreach (int pi in purge)
                        {
                            src.Items.RemoveAt(pi);
                        }
                        if (ii + 1 < src.Items.Count)
                        {
                            var after = src.Items[ii + 1];
                            if (!(after is RibbonPlaceholder))
                                src.Items.Insert(ii + 1, new RibbonPlaceholder());
                        }
                        else
                        {
                            src.Items.Add(new RibbonPlaceholder());
                        }
                    }
                    purgable = true;
                    purge.Clear();
                }
                else if (item is RibbonSeparator spacer && spacer.SeparatorStyle != RibbonSeparatorStyle.Line)
                {
                    purge.Add(ii);
                }
                else if (!(item is RibbonPanelBreak))
                {
                    purgable = false;
                }
            }
            // The first row, which has no row break before it, is handled after the loop.
            if (purgable)
            {
                foreach (int pi in purge)
                {
                    src.Items.RemoveAt(pi);
                }
                if (src.Items.Count > 0)
                {
                    if (!(src.Items[0] is RibbonPlaceholder))
                        src.Items.Insert(0, new RibbonPlaceholder());
                }
                else
                {
                    src.Items.Add(new RibbonPlaceholder());
                }
            }
        }

        /// <summary>
        /// Class contains data about the panel grid layout info
        /// </summary>
        public class PanelLayoutInfo
        {
            public bool IsValid { get; set; }
            // rows in main panel
            public int Rows_Main { get; set; }
            // rows in subpanel (slideout)
            public int Rows_Slideout { get; set; }
            // a count of all items, not counting trailing separators
            public int NoSpacerItemCount { get; set; }
            // this panel has at least one large item in the layout of rows
            public bool HasLargeItem { get; set; }
            // this item is in a subpanel
            public bool InSubPanel { get; set; }
            // this item is in a "slideout", which means it is still part of the main panel, but
            // after the slideout arrow separator
            public bool InSlideout { get; set; }
            // parent subpanel on the left
            public RibbonRowPanel LeftSubPanel { get; set; }
            // parent subpanel on the right
            public RibbonRowPanel RightSubPanel { get; set; }
            // some info about the main panel for the item - may not be set depending on InSubPanel
            public RibbonPanel MainPanel { get; set; }
            /// <summary>
            /// Extract the panel layout info whether it be from a subpanel or from the main panel
            /// </summary>
            /// <param name="ri"></param>
            /// <returns></returns>
            public static PanelLayoutInfo ExtractFrom(RibbonItem ri)
            {
                if (ri == null)
                    return new PanelLayoutInfo { IsValid = false };
                // determine whether it is in a subpanel
                var isInSubPanel = ri.Parent is RibbonRowPanel;

                // count row statistics
                int rows_main = 1;
                int rows_slideout = 0;
                bool hasLargeItem = false;
                bool inSlideout = false;
                bool passSlideout = false;
                // used to establish whether the target item we're looking for (ri) has been passed or not
                bool passTarget = false;
                int noSpacerItemCnt = 0;
                // Row counting assumes the target item is not a break; breaks after the panel
                // break count as slideout rows.
                foreach (var child in ri.Parent.Items)
                {
                    if (child.Size == RibbonItemSize.Large)
                        hasLargeItem = true;
                    if (child == ri)
                    {
                        passTarget = true;
                        noSpacerItemCnt++;
                    }
                    else if (child is RibbonRowBreak && !passSlideout)
                    {
                        rows_main++;
                    }
                    else if (child is RibbonRowBreak && passSlideout)
                    {
                        rows_slideout++;
                    }
                    else if (child is RibbonPanelBreak)
                    {
                        rows_slideout++;
                        passSlideout = true;
                        // InSlideout is set when the panel break comes before the target.
                        inSlideout = !passTarget;
                    }
                    else if (child is RibbonSeparator && (child as RibbonSeparator).SeparatorStyle != RibbonSeparatorStyle.Line)
                    {
                        // passing through a visual seperator which is not allowed to occur in column format
                        // which also computes as an extra item, when the seperator is trailing on the right hand side
                        int idx_next = ri.Parent.Items.IndexOf(child) + 1;
                        var child_next = (idx_next < ri.Parent.Items.Count) ? ri.Parent.Items[idx_next] : null;
                        if (child_next != null && !(child_next is RibbonRowBreak) && !(child_next is RibbonPanelBreak))
                        {
                            noSpacerItemCnt++;
                        }
                    }
                    else
                    {
                        noSpacerItemCnt++;
                    }
                }

                RibbonPanel mainPanel = null;
                RibbonRowPanel leftSubPanel = null;
                RibbonRowPanel rightSubPanel = null;
                if (isInSubPanel)
                {
                    // find parent panel...
                    IRibbonItemSource src = ri.Parent;
                    // The parent chain is followed to the first RibbonPanel; this assumes one
                    // exists.
                    while (mainPanel == null && src != null)
                    {
                        mainPanel = src as RibbonPanel;
                        src = (src as RibbonItem)?.Parent;
                    }
                    var idx = mainPanel.Items.IndexOf(ri.Parent as RibbonRowPanel);
                    // At the ends only one neighbour exists; a cell holding anything but a row
                    // panel gives null.
                    if (idx == 0)
                    {
                        if (mainPanel.Items.Count > 1)
                            rightSubPanel = mainPanel.Items[1] as RibbonRowPanel;
                    }
                    else if (idx == mainPanel.Items.Count - 1)
                    {
                        if (mainPanel.Items.Count > 1)
                            leftSubPanel = mainPanel.Items[mainPanel.Items.Count - 2] as RibbonRowPanel;
                    }
                    else
                    {
                        if (idx + 1 < mainPanel.Items.Count)
                            rightSubPanel = mainPanel.Items[idx + 1] as RibbonRowPanel;
                        if (idx - 1 >= 0)
                            leftSubPanel = mainPanel.Items[idx - 1] as RibbonRowPanel;
                    }
                }
                else
                {
                    mainPanel = ri.Parent as RibbonPanel;
                }

                return new PanelLayoutInfo
                {
                    IsValid = true,
                    Rows_Main = rows_main,
                    Rows_Slideout = rows_slideout,
                    NoSpacerItemCount = noSpacerItemCnt,
                    HasLargeItem = hasLargeItem,
                    InSubPanel = isInSubPanel,
                    InSlideout = inSlideout,
                    // some info about the actual main panel if it exists
                    MainPanel = mainPanel,
                    // left and right subpanels if these exist
                    LeftSubPanel = leftSubPanel,
                    RightSubPanel = rightSubPanel,
                };
            }

            public static PanelLayoutInfo ExtractFrom(FrameworkElement elem)
            {
                return ExtractFrom(elem.DataContext as RibbonItem);
            }

            public static bool IsInSlideout(RibbonItem ri)
            {
                RibbonPanel mainPanel = null;
                IRibbonItemSource next = ri.Parent;
                RibbonItem lastItem = null;
                // This assumes the chain reaches a RibbonPanel; the child directly under it is
                // compared with the panel break index.
                while (mainPanel == null)
                {
                    mainPanel = next as RibbonPanel;
                    if (mainPanel == null)
                    {
                        lastItem = next as RibbonItem;
                        next = lastItem.Parent;
                    }
                }
                int panelBreakIdx = mainPanel.Items.FindByType<RibbonPanelBreak>();
                if (panelBreakIdx < 0)
                    return false;
                return mainPanel.Items.IndexOf(lastItem ?? ri) > panelBreakIdx;
            }

            public static string ExtractText(RibbonItem ri)
            {
                if (ri == null)
                    return "Null";
                // Commas and line breaks are removed so the name can be used in the
                // comma-separated neighbour record; with no usable text the type name is used.
                var validName = Regex.Replace(ri.TextOverride ?? ri.Text ?? ri.Name ?? ri.Id ?? ri.UID ?? string.Empty, @"\r\n?|\n|,", "");
                if (!string.IsNullOrEmpty(validName))
                    return validName;
                return ri.GetType().Name;
            }

            public static string ExtractText(RibbonPanel rp)
            {
                return rp?.UID ?? "Null";
            }
        }
        /// <summary>
        /// Delete the item shown by the visual from its ribbon layout
        /// </summary>
        /// <param name="visual"></param>
        public static bool DoDelete(FrameworkElement visual)
        {
            if (visual.DataContext is RibbonItem ri)
            {
                var targetPanelElem = RibbonUtil.FindTopVisualParentByDataContextType<RibbonPanel>(visual);
                // Items inside a column set are removed through the set so the columns stay
                // consistent.
                var cs = RibbonColumnSet.CreateFrom(ri.Parent as RibbonRowPanel, targetPanelElem.DataContext as RibbonPanel, targetPanelElem);
                if (cs != null)
                    cs.Remove(ri);
                else
                    ri.Parent.Items.Remove(ri);
                return true;
            }
            return false;
        }
    }
}
