using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// Shows the key tips of the ribbon and runs what they name. Key tips come in levels: the first
    /// covers the ribbon; a control that opens a menu moves them a level down into it and back up
    /// when the menu closes. A level shows, beside each visible control under its root that can be
    /// activated from the keyboard and shows a ribbon item with a key tip, that key tip; typing it
    /// activates the control. While key tips are on, the characters the host's window gets are
    /// typed into them, and Escape on the first level turns them off.
    /// </summary>
    [PublicApi]
    public class KeyTipManager
    {
        #region Constants
        // the Win32 messages and key taken from the host while key tips are on
        private const uint WM_KEYDOWN = 0x0100;
        private const uint WM_CHAR = 0x0102;
        private const int VK_ESCAPE = 0x1B;
        #endregion

        #region Private Data
        // the components of the levels entered, the current one on top; empty while key tips are off
        private readonly Stack<KeyTipComponent> mLevels = new Stack<KeyTipComponent>();

        // the key tips shown at the current level, by the control each one activates
        private readonly Dictionary<FrameworkElement, Popup> mKeyTips = new Dictionary<FrameworkElement, Popup>();

        // the element the key tips of the current level are under
        private DependencyObject mRoot;

        // what was typed so far of a key tip of several characters
        private string mTyped = string.Empty;

        // this is backing data for the KeyTipsDisabled property
        private bool mbKeyTipsDisabled;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the manager; it takes the host's keys while key tips are on.
        /// </summary>
        internal KeyTipManager()
        {
            ComponentManager.HostApplicationKeyPressed += HostApplicationKeyPressed;
        }
        #endregion

        #region Accessors
        /// <summary>
        /// Gets or sets whether key tips are refused; setting it turns shown key tips off.
        /// </summary>
        [PublicApi]
        public bool KeyTipsDisabled
        {
            get
            {
                return mbKeyTipsDisabled;
            }
            set
            {
                mbKeyTipsDisabled = value;
                if (value)
                    IsActive = false;
            }
        }

        /// <summary>
        /// Gets or sets whether key tips are on; turning them on enters the first level, the
        /// ribbon.
        /// </summary>
        internal bool IsActive
        {
            get
            {
                return mLevels.Count > 0;
            }
            set
            {
                if (value == IsActive)
                    return;

                if (value)
                {
                    MoveKeyTipLevelDown(KeyTipComponent.Ribbon);
                }
                else
                {
                    mLevels.Clear();
                    HideKeyTips();
                }
            }
        }

        /// <summary>
        /// Gets whether key tips are shown at the moment.
        /// </summary>
        internal bool IsVisible
        {
            get
            {
                return mKeyTips.Count > 0;
            }
        }
        #endregion

        #region Public interface
        /// <summary>
        /// Takes a typed character while key tips are on: when it completes a key tip of the current
        /// level, the control is activated, and key tips end unless the control moved them a level
        /// down; a character that no key tip goes on with starts the typing over.
        /// </summary>
        [PublicApi]
        public void ProcessKey(char key)
        {
            if (!IsActive)
                return;

            string typed = mTyped + char.ToUpperInvariant(key);
            FrameworkElement match = null;
            bool isPrefix = false;
            foreach (FrameworkElement target in mKeyTips.Keys)
            {
                string keyTip = GetKeyTip(target).ToUpperInvariant();
                if (keyTip == typed)
                    match = target;
                else if (keyTip.StartsWith(typed, StringComparison.Ordinal))
                    isPrefix = true;
            }

            mTyped = (match == null && isPrefix) ? typed : string.Empty;
            if (match == null)
                return;

            int levels = mLevels.Count;
            ((IKeyboardActivatable)match).Activate();
            if (mLevels.Count <= levels)
                IsActive = false;
        }

        /// <summary>
        /// Enters a level of key tips for the component that just opened, whose root is the window
        /// that has the keyboard focus once it shows (in a popup, the popup's content); the first
        /// level's root is the ribbon.
        /// </summary>
        [PublicApi]
        public void MoveKeyTipLevelDown(KeyTipComponent component)
        {
            if (KeyTipsDisabled)
                return;

            mLevels.Push(component);
            ShowLevelLater();
        }

        /// <summary>
        /// Goes back to the level above; leaving the first level turns key tips off.
        /// </summary>
        [PublicApi]
        public void MoveKeyTipLevelUp()
        {
            if (!IsActive)
                return;

            mLevels.Pop();
            if (mLevels.Count == 0)
                HideKeyTips();
            else
                ShowLevelLater();
        }
        #endregion

        #region Private Methods
        // deeper levels are menus, which take their own keys and pass the typed text on
        private void HostApplicationKeyPressed(object sender, WindowsMessageEventArgs e)
        {
            if (mLevels.Count != 1)
                return;

            if (e.Parameters.message == WM_CHAR)
            {
                ProcessKey((char)e.Parameters.wParam.ToInt32());
                e.IsSuccess = true;
            }
            else if (e.Parameters.message == WM_KEYDOWN && e.Parameters.wParam.ToInt32() == VK_ESCAPE)
            {
                IsActive = false;
                e.IsSuccess = true;
            }
        }

        // shows the current level once the component that opened it has shown and taken the focus
        private void ShowLevelLater()
        {
            HideKeyTips();
            Dispatcher dispatcher = ComponentManager.Ribbon != null ? ComponentManager.Ribbon.Dispatcher : Dispatcher.CurrentDispatcher;
            dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(ShowLevel));
        }

        private void ShowLevel()
        {
            if (!IsActive || mRoot != null)
                return;

            mRoot = (mLevels.Count == 1) ? ComponentManager.Ribbon : GetFocusedRoot();
            if (mRoot == null)
                return;

            // lists under the root number their items now, before the key tips are read
            KeyTipService.SetIsItemKeyTipActive(mRoot, true);

            HashSet<RibbonItem> items = new HashSet<RibbonItem>();
            mRoot.ApplyOnVisualChildren((FrameworkElement element) =>
            {
                RibbonItem item = element.DataContext as RibbonItem;
                if (element is IKeyboardActivatable && element.IsVisible && item != null
                    && !string.IsNullOrEmpty(item.KeyTip) && items.Add(item))
                {
                    ShowKeyTip(element, item.KeyTip);
                }
            });
        }

        // shows the key tip below the middle of the control, overlapping its lower edge, or where
        // the control places it
        private void ShowKeyTip(FrameworkElement target, string keyTip)
        {
            Border tip = new Border
            {
                Child = new TextBlock { Text = keyTip, Margin = new Thickness(3, 0, 3, 0) },
                Background = SystemColors.InfoBrush,
                BorderBrush = SystemColors.InfoTextBrush,
                BorderThickness = new Thickness(1)
            };
            tip.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            Rect rect = new Rect(target.ActualWidth / 2 - tip.DesiredSize.Width / 2, target.ActualHeight - tip.DesiredSize.Height / 2,
                tip.DesiredSize.Width, tip.DesiredSize.Height);

            IKeyTipPlacementTarget placementTarget = target as IKeyTipPlacementTarget;
            if (placementTarget != null)
            {
                rect = placementTarget.AdjustKeyTipLocation(PanelTitleBarDock.Bottom, rect);
                Transform transform = placementTarget.GetTransform(PanelTitleBarDock.Bottom);
                if (transform != null)
                    tip.RenderTransform = transform;
            }

            mKeyTips.Add(target, new Popup
            {
                Child = tip,
                PlacementTarget = target,
                Placement = PlacementMode.Relative,
                HorizontalOffset = rect.X,
                VerticalOffset = rect.Y,
                AllowsTransparency = true,
                Focusable = false,
                IsOpen = true
            });
        }

        private void HideKeyTips()
        {
            foreach (Popup popup in mKeyTips.Values)
                popup.IsOpen = false;
            mKeyTips.Clear();
            mTyped = string.Empty;

            if (mRoot != null)
                mRoot.ClearValue(KeyTipService.IsItemKeyTipActiveProperty);
            mRoot = null;
        }

        private static string GetKeyTip(FrameworkElement target)
        {
            RibbonItem item = target.DataContext as RibbonItem;
            return (item != null && item.KeyTip != null) ? item.KeyTip : string.Empty;
        }

        // the root of the window that has the keyboard focus; in a popup, the popup's content,
        // which inherits the key tip state from the popup and not from the popup's window
        private static DependencyObject GetFocusedRoot()
        {
            DependencyObject focused = Keyboard.FocusedElement as DependencyObject;
            Popup popup = RibbonUtil.GetAncestor(focused, typeof(Popup), true) as Popup;
            if (popup != null)
                return popup.Child;
            PresentationSource source = (focused != null) ? PresentationSource.FromDependencyObject(focused) : null;
            return (source != null) ? source.RootVisual : ComponentManager.Ribbon;
        }
        #endregion
    }
}
