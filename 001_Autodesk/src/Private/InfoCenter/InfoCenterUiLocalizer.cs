using Autodesk.InfoCenter;
using System;
using System.Text;
using System.Windows.Controls;

namespace Autodesk.Private.InfoCenter
{
   /// <summary>
   /// Shared UI localization helpers.
   ///
   /// Usage guidance:
   /// 1) Apply values where values are created/assigned (Header/Text/ToolTip), by calling
   ///    localization helpers for dynamic items, or by binding dynamic column headers.
   /// 2) Do not localize data/API contract strings (status codes, language keys).
   /// </summary>
   internal static class InfoCenterUiLocalizer
   {
	  /// <summary>
	  /// Gets localized string value for a resource key.
	  /// How to use: call this when setting text/header/tooltip values.
	  /// When not to use: for protocol/data values such as status-code strings.
	  /// </summary>
	  internal static string Get(string key)
	  {
		 // Returns whatever the resource lookup gives for the key; no fallback or null check is
		 // applied here.
		 return LocalResources.GetString(key);
	  }

	  /// <summary>
	  /// Sets localized header text on an existing GridViewColumn.
	  /// How to use: call after InitializeComponent or after dynamic column creation.
	  /// </summary>
	  internal static void LocalizeGridColumn(GridView view, int columnIndex, string resourceKey)
	  {
		 // Out-of-range indexes and a null view are silently ignored, so callers can run this
		 // before columns exist without throwing.
		 if (view != null && columnIndex >= 0 && columnIndex < view.Columns.Count)
		 {
			view.Columns[columnIndex].Header = Get(resourceKey);
		 }
	  }

	  /// <summary>
	  /// Sets localized headers for Select All and Deselect All menu items.
	  /// How to use: call immediately after menu item creation/assignment.
	  /// </summary>
	  internal static void LocalizeSelectDeselectMenus(MenuItem selectAll, MenuItem deselectAll)
	  {
		 // Each item is optional; a null argument leaves the other item still localized.
		 if (selectAll != null)
		 {
			selectAll.Header = Get("STR_IC_MENU_SELECT_ALL");
		 }

		 if (deselectAll != null)
		 {
			deselectAll.Header = Get("STR_IC_MENU_DESELECT_ALL");
		 }
	  }

	  /// <summary>
	  /// Sets localized headers for Add and Remove menu items.
	  /// How to use: call immediately after menu item creation/assignment.
	  /// </summary>
	  internal static void LocalizeAddRemoveMenus(MenuItem add, MenuItem remove)
	  {
		 // Null items are skipped independently, so passing only one of the pair is allowed.
		 if (add != null)
		 {
			add.Header = Get("STR_IC_MENU_ADD");
		 }

		 if (remove != null)
		 {
			remove.Header = Get("STR_IC_MENU_REMOVE");
		 }
	  }
   }
}
