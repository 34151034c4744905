using System.Collections.Generic;
using Autodesk.Windows;

namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// The tab themes that markup can name (see TabThemeConverter): the standard ones of the
    /// library and those a host adds. Names are case sensitive.
    /// </summary>
    [InternalUseOnly]
    public static class TabThemes
    {
        private static readonly Dictionary<string, TabTheme> mStandardThemes = new Dictionary<string, TabTheme>();
        private static readonly Dictionary<string, TabTheme> mCustomThemes = new Dictionary<string, TabTheme>();

        /// <summary>
        /// Gets the standard themes, searched first.
        /// </summary>
        [InternalUseOnly]
        public static Dictionary<string, TabTheme> StandardThemes
        {
            get { return mStandardThemes; }
        }

        /// <summary>
        /// Gets the themes a host adds, searched after the standard ones.
        /// </summary>
        [InternalUseOnly]
        public static Dictionary<string, TabTheme> CustomThemes
        {
            get { return mCustomThemes; }
        }
    }
}
