using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Interop;
using Autodesk.Windows;

namespace Autodesk.Private.Windows
{
	/// <summary>
	/// StyleSelector that applies a certain style to MainMenu items
	/// </summary>
	internal class MainMenuItemStyleSelector : StyleSelector
	{
		/// <summary>
		/// Applies a style to MainMenu items
		/// </summary>
		/// <param name="item">The ribbon item</param>
		/// <param name="container">The container of the item</param>
		/// <returns>The style for the item</returns>
		public override Style SelectStyle(object item, DependencyObject container)
		{
			Style result = null;
			if (item is RibbonSeparator)
			{
				result = (Style)RibbonUtil.GetGenericResourceStrict("MainMenuSeparatorStyle");
			}
			else
			{
				result = (Style)RibbonUtil.GetGenericResourceStrict("MainMenuItemStyle");
			}

			return result;
		}
	}

	/// <summary>
	/// This is the base class for all list box items in a MenuListBox
	/// </summary>
	public class MenuListBoxItem : ListBoxItem
	{
		/// <summary>
		/// Opening a sub menu closes any sibling sub menu in the same MenuListBox, so at most one
		/// is open per list box.
		/// </summary>
		internal static readonly DependencyProperty IsSubMenuOpenProperty =
			DependencyProperty.Register("IsSubMenuOpen", typeof(bool), typeof(MenuListBoxItem),
				new FrameworkPropertyMetadata(/*defaultValue*/false, FrameworkPropertyMetadataOptions.None,
					OnIsSubMenuOpenChanged));

		internal bool IsSubMenuOpen
		{
			get { return (bool)GetValue(IsSubMenuOpenProperty); }
			set { SetValue(IsSubMenuOpenProperty, value); }
		}

		internal static readonly DependencyProperty IsMixedStateProperty =
			DependencyProperty.Register("IsMixedState", typeof(bool), typeof(MenuListBoxItem),
				new FrameworkPropertyMetadata(/*defaultValue*/false,
					FrameworkPropertyMetadataOptions.AffectsRender, null));

		internal bool IsMixedState
		{
			get { return (bool)GetValue(IsMixedStateProperty); }
			set
			{
				// While IsPinned is true, writes are dropped, so the mixed state keeps whatever
				// value it had when pinning began.
				if (!IsPinned)
					SetValue(IsMixedStateProperty, value);
			}
		}

		/// <summary>
		/// Determines if the MenuListBoxItem should always show its MixedState
		/// </summary>
		[System.ComponentModel.DefaultValue(false)]
		[PublicApi]
		public bool IsPinned { get; set; }

		private static void OnIsSubMenuOpenChanged(DependencyObject obj,
			DependencyPropertyChangedEventArgs args)
		{
			// The property is registered on MenuListBoxItem only, so obj is always one here.
			var that = obj as MenuListBoxItem;
			that.OnIsSubMenuOpenChanged(args);
		}

		/// <summary>
		/// Only the opening transition does work here; closing needs no bookkeeping because the
		/// list box keeps its SelectedListBoxItem.
		/// </summary>
		private void OnIsSubMenuOpenChanged(DependencyPropertyChangedEventArgs args)
		{
			// If the sub menu is opening
			if ((bool)args.NewValue)
			{
				// Get the parent list box, if present
				var menuItemListBox = RibbonUtil.GetAncestor(this, typeof(MenuListBox)) as MenuListBox;
				if (null != menuItemListBox)
				{
					// Close already open sub menu
					if (null != menuItemListBox.SelectedListBoxItem && menuItemListBox.SelectedListBoxItem != this)
					{
						// This must run before SelectedListBoxItem is reassigned, or the reference
						// to the old open item is lost.
						menuItemListBox.SelectedListBoxItem.IsSubMenuOpen = false;
					}

					menuItemListBox.SelectedListBoxItem = this;

					if (ComponentManager.AreKeyTipsVisible)
					{
						// With key tips visible, the item is also selected so keyboard navigation
						// continues from the opened item.
						IsSelected = true;
					}

					var menuControl = RibbonUtil.GetAncestor(menuItemListBox, typeof(MenuControl)) as MenuControl;
					if (null != menuControl)
					{
						var menu = menuControl.Menu;
						if (null != menu)
						{
							// DataContext may not be an ApplicationMenuItem, in which case the
							// opening event is raised with null.
							var item = DataContext as ApplicationMenuItem;
							menu.RaiseSubMenuOpeningEvent(item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when a Key is released.
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			var item = DataContext as ApplicationMenuItem;
			if (null == item)
				return;

			// Null when the template has no MenuCommandButton; it is passed to ActivateButton as
			// is.
			var button = RibbonUtil.GetDescendantByType(this, typeof(MenuCommandButton)) as MenuCommandButton;

			// Space acts on key release, while Enter acts on key press in OnKeyDown.
			if (e.Key == Key.Space)
			{
				// The space key toggles the sub menu when an item has sub items.
				if (item.HasItems)
				{
					ToggleSubMenu();
				}
				else
				{
					RibbonUtil.ActivateButton(button);
					// Activating a command ends key tip mode so tips do not stay shown over the
					// result.
					ComponentManager.AreKeyTipsActive = false;
				}
			}
		}

		/// <summary>
		/// Called when a Key is pressed
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// Determine which visible Button (if any) shall be activated
			switch (e.Key)
			{
				case Key.Enter:
				{
					var item = DataContext as ApplicationMenuItem;
					if (null == item)
						return;

					var button = RibbonUtil.GetDescendantByType(this, typeof(MenuCommandButton)) as MenuCommandButton;

					// Activate Button with Enter key, or toggle the sub menu otherwise.
					if (item.IsSplit || !item.HasItems)
					{
						RibbonUtil.ActivateButton(button);
						ComponentManager.AreKeyTipsActive = false;
					}
					else
					{
						ToggleSubMenu();
					}
				}
				break;
				case Key.Escape:
				{
					// If a sub menu is open, close only the sub menu.
					if (IsSubMenuOpen)
					{
						IsSubMenuOpen = false;
						e.Handled = true;
					}
				}
				break;
				default:
					return;
			}
		}

		protected override void OnMouseEnter(MouseEventArgs e)
		{
			base.OnMouseEnter(e);

			var item = DataContext as ApplicationMenuItem;
			if (null != item && item.HasItems)
			{
				// Hide KeyTips as we are not allowed to mix
				ComponentManager.AreKeyTipsActive = false;
			}
		}

		internal void ToggleSubMenu()
		{
			// The key tip level follows the new state: one level down on open, one up on close,
			// keeping both in step.
			IsSubMenuOpen = !IsSubMenuOpen;

			// When toggling the sub menu please update the key tip state as well.
			if (ComponentManager.AreKeyTipsActive)
			{
				if (IsSubMenuOpen)
				{
					ComponentManager.Settings.KeyTipManager.MoveKeyTipLevelDown(KeyTipComponent.ApplicationMenu);
				}
				else
				{
					ComponentManager.Settings.KeyTipManager.MoveKeyTipLevelUp();
				}
			}
		}
	}

	/// <summary>
	/// Keeps track of expand states for groups in a MenuListBox
	/// </summary>
	public class GroupExpandStatusKeeper
	{
		/// <summary>
		/// Key of the group that starts expanded; it must match the group name text shown in the
		/// group header.
		/// </summary>
		private const string PinnedGroupName = "Pinned";
		Dictionary<string, bool> mExpandStates = new Dictionary<string, bool>();

		/// <summary>
		/// Constructs a GroupExpandStatusKeeper
		/// </summary>
		public GroupExpandStatusKeeper()
		{
			// The Pinned group is expanded by default.
			mExpandStates[PinnedGroupName] = true;
		}

		/// <summary>
		/// Gets or Sets the state for a given group
		/// </summary>
		public bool this[string key]
		{
			get
			{
				// A group never seen before reads as collapsed, except Pinned which is seeded as
				// expanded.
				if (!mExpandStates.ContainsKey(key))
					return false;

				return mExpandStates[key];
			}
			set { mExpandStates[key] = value; }
		}
	}

	/// <summary>
	/// Converter that translates a group name and a GroupExpandStatusKeeper instance
	/// into a bool that indicates whether the group is expanded or not.
	/// </summary>
	public class GroupExpandStatusConverter : IMultiValueConverter
	{
		/// <summary>
		/// Converts a group name and an expand keeper into a boolean
		/// </summary>
		/// <param name="values">The source data being passed to the target.
		/// The value at index 0 should be a group name as string and the value at index
		/// 1 should be a GroupExpandStatusKeeper instance</param>
		/// <param name="targetType">The type of the target property, as a System.Type.</param>
		/// <param name="parameter">currently unused, should be set to null</param>
		/// <param name="culture">currently unused, should be set to null</param>
		/// <returns>A boolean that indicates whether the group is expanded or not</returns>
		public object Convert(object[] values, Type targetType, object parameter,
			System.Globalization.CultureInfo culture)
		{
			// Returning null instead of a bool when inputs are missing or the wrong type leaves
			// the binding target without a value.
			if (null == values || 2 != values.Length)
				return null;

			var groupName = values[0] as string;
			var keeper = values[1] as GroupExpandStatusKeeper;

			if (string.IsNullOrEmpty(groupName) || null == keeper)
				return null;

			return keeper[groupName];
		}

		/// <summary>
		/// Converting a bool back to both a group name and a keeper instance is
		/// not supported.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter,
			System.Globalization.CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	};

	/// <summary>
	/// Special button class for the MenuListBox's "Pin" buttons
	/// </summary>
	class MenuListBoxPinButton : ToggleButton
	{
		MenuListBox mParentListBox;

		/// <summary>
		/// Constructs a PinButton
		/// </summary>
		public MenuListBoxPinButton() : base()
		{
			Loaded += MenuListBoxPinButton_Loaded;
		}

		/// <summary>
		/// The parent is looked up once on load; until then, or with no MenuListBox ancestor, the
		/// key handlers do nothing.
		/// </summary>
		private void MenuListBoxPinButton_Loaded(object sender, RoutedEventArgs e)
		{
			// Get the parent MenuListBox
			mParentListBox = RibbonUtil.GetAncestor(this, typeof(MenuListBox)) as MenuListBox;
		}

		/// <summary>
		/// Handles key releases on this button
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			// If the space key is released, make sure that the MenuListBox is focused
			if (e.Key == Key.Space && null != mParentListBox)
			{
				// Clearing the selection first keeps focus from going back to a stale selected
				// item when the list box is focused.
				mParentListBox.SelectedItem = null;
				Keyboard.Focus(mParentListBox);
			}
		}

		/// <summary>
		/// Handles key presses on this button
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			// If the Enter key is pressed, make sure that the MenuListBox is focused
			if (e.Key == Key.Return && null != mParentListBox)
			{
				mParentListBox.SelectedItem = null;
				Keyboard.Focus(mParentListBox);
			}
		}
	}

	/// <summary>
	/// A special Expander for the MenuListBox
	/// </summary>
	class MenuGroupExpander : Expander
	{
		public MenuGroupExpander()
			: base()
		{
			Loaded += MenuGroupExpander_Loaded;
		}

		/// <summary>
		/// HeaderSite is the expected toggle button name in the expander template; without it the
		/// focus hook is skipped.
		/// </summary>
		private void MenuGroupExpander_Loaded(object sender, RoutedEventArgs e)
		{
			// Get the toggle button and hook up
			var tb = Template.FindName("HeaderSite", this) as ToggleButton;
			if (null != tb)
			{
				tb.GotFocus += GroupToggleButton_GotFocus;
			}
		}

		private void GroupToggleButton_GotFocus(object sender, RoutedEventArgs e)
		{
			// If the group expander receives the focus, we clear the selection of
			// the associated MenuListBox
			var lb = RibbonUtil.GetAncestor(this, typeof(MenuListBox)) as MenuListBox;
			// Focus on a group header and a selected item are kept exclusive, so keyboard focus
			// shows in one place only.
			if (null != lb)
				lb.SelectedItem = null;
		}

		/// <summary>
		/// Handles key releases, especially to collapse and expand the group
		/// </summary>
		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);

			switch (e.Key)
			{
				// The left key will collapse the group
				case Key.Left:
				{
					// Left collapses only while the header itself has focus, so Left inside an
					// expanded group's items is left to them.
					if (IsExpanded)
					{
						var tb = Template.FindName("HeaderSite", this) as ToggleButton;
						if (null != tb && tb.IsKeyboardFocused)
						{
							IsExpanded = false;
							e.Handled = true;
						}
					}
				}
				break;
				// The right key will expand the group
				case Key.Right:
				{
					// Right expands from anywhere within the expander, unlike Left.
					if (!IsExpanded)
					{
						IsExpanded = true;
						e.Handled = true;
					}
				}
				break;
			}
		}

		/// <summary>
		/// Handles GotFocus requests
		/// </summary>
		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);

			// Set the focus to the expander toggle button
			var tb = Template.FindName("HeaderSite", this) as ToggleButton;
			if (null != tb)
			{
				// Focus is moved to the header so arrow keys reach the collapse and expand
				// handling in OnKeyUp.
				tb.Focus();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Called when the Group Expander was expanded.
		/// </summary>
		protected override void OnExpanded()
		{
			base.OnExpanded();

			// Get the MenuListBox
			var lb = RibbonUtil.GetAncestor(this, typeof(MenuListBox)) as MenuListBox;
			if (null != lb)
			{
				// The expand state is keyed by the group header text, so groups sharing a name
				// share one state.
				var groupItem = RibbonUtil.GetAncestor(this, typeof(GroupItem)) as GroupItem;
				if (null != groupItem)
				{
					// Set the bool in the status keeper
					var groupNameTB = groupItem.Template.FindName("GroupExpanderName", groupItem) as TextBlock;
					if (null != groupNameTB)
					{
						lb.ExpandStatusKeeper[groupNameTB.Text] = true;
					}
				}
			}
		}

		/// <summary>
		/// Called when the Group Expander was collapsed
		/// </summary>
		protected override void OnCollapsed()
		{
			base.OnCollapsed();

			// Get the MenuListBox
			var lb = RibbonUtil.GetAncestor(this, typeof(MenuListBox)) as MenuListBox;
			if (null != lb)
			{
				var groupItem = RibbonUtil.GetAncestor(this, typeof(GroupItem)) as GroupItem;
				if (null != groupItem)
				{
					// Set the bool in the status keeper
					var groupNameTB = groupItem.Template.FindName("GroupExpanderName", groupItem) as TextBlock;
					if (null != groupNameTB)
					{
						// Saving false here means a recreated group container restores as
						// collapsed through GroupExpandStatusConverter.
						lb.ExpandStatusKeeper[groupNameTB.Text] = false;
					}
				}
			}
		}
	};

	/// <summary>
	/// List box for the document items of the menu.
	/// </summary>
	class MenuDocumentListBox : RibbonListButtonListBox
	{
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// Update the key tips when item key tips become active or the items source changes.
			if (e.Property == KeyTipService.IsItemKeyTipActiveProperty && (bool)e.NewValue && null != Items ||
				e.Property == ItemsSourceProperty && KeyTipService.GetIsItemKeyTipActive(this))
			{
				// Update key tips for each valid item (item is already added to items collection)
				foreach (var item in Items)
				{
					var ribbonItem = item as RibbonItem;
					// Key tips are 1 based positions: the third item gets "3". Only RibbonItem
					// entries are numbered, but positions count every item.
					if (null != ribbonItem && Items.IndexOf(ribbonItem) > -1)
					{
						ribbonItem.KeyTip = (Items.IndexOf(ribbonItem) + 1).ToString();
					}
				}
			}

			// A new ItemsSource may not contain the old selected item, so the selection is
			// cleared.
			if (e.Property == ItemsSourceProperty)
			{
				// Clear the selection when the ItemsSource property is changed.
				SelectedItem = null;
			}
		}
	}
}
