using System;
using System.Windows;
using System.Windows.Interop;
using Autodesk.Internal.Windows;
using Autodesk.Private.Windows;

namespace Autodesk.Windows
{
    /// <summary>
    /// The hub of the ribbon components: the ribbon the host created, the theme, the settings the
    /// components share and the events they raise.
    /// </summary>
    [PublicApi]
    public static class ComponentManager
    {
        #region Constants
        // the range of the Win32 keyboard messages
        private const int WM_KEYFIRST = 0x0100;
        private const int WM_KEYLAST = 0x0109;
        #endregion

        #region Private Data
        // this is backing data for the CurrentTheme property
        private static ThemeColorType mnCurrentTheme;

        // this is backing data for the Settings property
        private static readonly ComponentSettings mSettings = new ComponentSettings();

        // this is backing data for the ToolTipSettings property
        private static readonly ToolTipSettings mToolTipSettings = new ToolTipSettings();

        // this is backing data for the Ribbon property
        private static RibbonControl mRibbon;

        // set on a thread once its message filter relays the host's key messages
        [ThreadStatic]
        private static bool mbIsHostKeyFilterInstalled;

        // this is backing data for the ApplicationMenu property
        private static readonly ApplicationMenu mApplicationMenu = new ApplicationMenu();

        // this is backing data for the RibbonDragDropManager property
        private static RibbonDragDropManager mRibbonDragDropManager;
        #endregion

        #region Accessors
        /// <summary>
        /// Gets the ribbon: the <see cref="RibbonControl"/> created last; null before the host
        /// creates one. From then on the key messages of the ribbon's thread are relayed to
        /// <see cref="HostApplicationKeyPressed"/>.
        /// </summary>
        [PublicApi]
        public static RibbonControl Ribbon
        {
            get
            {
                return mRibbon;
            }
            internal set
            {
                mRibbon = value;
                if (!mbIsHostKeyFilterInstalled)
                {
                    ComponentDispatcher.ThreadFilterMessage += ComponentDispatcher_ThreadFilterMessage;
                    mbIsHostKeyFilterInstalled = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the theme of the components; a change is passed on to the InfoCenter.
        /// </summary>
        [PrivateUseOnly]
        public static ThemeColorType CurrentTheme
        {
            get
            {
                return mnCurrentTheme;
            }
            set
            {
                if (mnCurrentTheme == value)
                    return;

                mnCurrentTheme = value;
                UpdateInfoCenterTheme();
            }
        }

        /// <summary>
        /// Gets the settings of the components.
        /// </summary>
        [PublicApi]
        public static ComponentSettings Settings
        {
            get
            {
                return mSettings;
            }
        }

        /// <summary>
        /// Gets the application menu: its items, and whether it is open.
        /// </summary>
        [PublicApi]
        public static ApplicationMenu ApplicationMenu
        {
            get
            {
                return mApplicationMenu;
            }
        }

        /// <summary>
        /// Gets the tool tip settings of the components.
        /// </summary>
        [PublicApi]
        public static ToolTipSettings ToolTipSettings
        {
            get
            {
                return mToolTipSettings;
            }
        }

        /// <summary>
        /// Gets or sets whether key tips are on; see <see cref="KeyTipManager"/>. While
        /// <see cref="KeyTipManager.KeyTipsDisabled"/> is set they stay off.
        /// </summary>
        [PublicApi]
        public static bool AreKeyTipsActive
        {
            get
            {
                return Settings.KeyTipManager.IsActive;
            }
            set
            {
                Settings.KeyTipManager.IsActive = value;
            }
        }

        /// <summary>
        /// Gets whether key tips are shown at the moment.
        /// </summary>
        [PublicApi]
        public static bool AreKeyTipsVisible
        {
            get
            {
                return Settings.KeyTipManager.IsVisible;
            }
        }

        /// <summary>
        /// Gets the manager of ribbon customization by drag and drop; a ribbon's
        /// <see cref="RibbonControl.DragAndDropActive"/> starts and stops it for that ribbon.
        /// </summary>
        [PublicApi]
        public static RibbonDragDropManager RibbonDragDropManager
        {
            get
            {
                if (mRibbonDragDropManager == null)
                    mRibbonDragDropManager = new RibbonDragDropManager();
                return mRibbonDragDropManager;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised after a control of the components was clicked or activated by its key tip.
        /// </summary>
        [PublicApi]
        public static event EventHandler<UIElementActivatedEventArgs> UIElementActivated;

        /// <summary>
        /// Raised by <see cref="UpdateInfoCenterTheme"/>: the InfoCenter applies
        /// <see cref="CurrentTheme"/> again.
        /// </summary>
        internal static event EventHandler InfoCenterThemeUpdateRequested;

        /// <summary>
        /// Raised for each keyboard message of the host application, before it is dispatched; a
        /// handler that sets IsSuccess keeps the message from the host.
        /// </summary>
        internal static event EventHandler<WindowsMessageEventArgs> HostApplicationKeyPressed;
        #endregion

        #region Internal interface
        /// <summary>
        /// Looks the key up in the generic resources, as <see cref="RibbonUtil.GetGenericResourceStrict"/>
        /// does; throws when it is not there.
        /// </summary>
        internal static object GetGenericResourceStrict(object key)
        {
            return RibbonUtil.GetGenericResourceStrict(key);
        }

        /// <summary>
        /// Raises <see cref="UIElementActivated"/> for the control and the item it shows.
        /// </summary>
        internal static void FireUIElementActivatedEvent(UIElement ui, RibbonItem item)
        {
            EventHandler<UIElementActivatedEventArgs> handler = UIElementActivated;
            if (handler != null)
                handler(null, new UIElementActivatedEventArgs(ui, item));
        }

        // relays the keyboard messages of the thread's message loop
        private static void ComponentDispatcher_ThreadFilterMessage(ref MSG msg, ref bool handled)
        {
            EventHandler<WindowsMessageEventArgs> handler = HostApplicationKeyPressed;
            if (handled || handler == null || msg.message < WM_KEYFIRST || msg.message > WM_KEYLAST)
                return;

            WindowsMessageEventArgs args = new WindowsMessageEventArgs((uint)msg.message, msg.wParam, msg.lParam, msg.hwnd);
            handler(null, args);
            handled = args.IsSuccess;
        }

        /// <summary>
        /// Has the InfoCenter apply the current theme again.
        /// </summary>
        internal static void UpdateInfoCenterTheme()
        {
            EventHandler handler = InfoCenterThemeUpdateRequested;
            if (handler != null)
                handler(null, EventArgs.Empty);
        }
        #endregion
    }
}
