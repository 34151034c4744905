/*
 * Answers platform questions by reading Environment.OSVersion fresh on each call, with nothing
 * cached. isWindows and isUnix test the PlatformID alone. The two version checks also require
 * Win32NT and compare only the major version against the private fields below.
 */
using System;

namespace Autodesk.Windows.Common.Utilities
{
    /// <summary>
    /// A static class that provide useful queries about the current OS version and type.  
    /// </summary>
    [PrivateUseOnly]
    public static class OSUtilities
    {
        [PrivateUseOnly]
        public static bool isWindows()
        {
            PlatformID platform = System.Environment.OSVersion.Platform;
            if (platform == PlatformID.Win32Windows ||
                platform == PlatformID.Win32S ||
                platform == PlatformID.Win32NT ||
                platform == PlatformID.WinCE)
                return true;

            return false;
        }

        [PrivateUseOnly]
        public static bool isUnix()
        {
            if (System.Environment.OSVersion.Platform == PlatformID.Unix)
                return true;

            return false;
        }

        [PrivateUseOnly]
        public static bool isWindowsVista()
        {
            // Only Major is compared, so 6.0 and 6.1 both return true here.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && 
                System.Environment.OSVersion.Version.Major == VistaMajorVersion)
                return true;

            return false;
        }

        [PrivateUseOnly]
        public static bool isWindowsXP()
        {
            // Likewise, any 5.x version, such as 5.1 or 5.2, counts as XP.
            if (System.Environment.OSVersion.Platform == PlatformID.Win32NT && 
                System.Environment.OSVersion.Version.Major == XPMajorVersion)
                return true;

            return false;
        }

        private static int VistaMajorVersion = 6;
        private static int XPMajorVersion = 5;
    }
}
