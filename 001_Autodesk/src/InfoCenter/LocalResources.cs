using System.Resources;

namespace Autodesk.InfoCenter
{
    /// <summary>
    /// Gives the InfoCenter its icons and UI strings from the LocalResources resource file of this
    /// assembly.
    /// </summary>
    internal static class LocalResources
    {
        static ResourceManager mResourceManager = new ResourceManager(typeof(LocalResources));

        /// <summary>
        /// Gets the resource object (for example an Icon) stored under the name; null when there
        /// is none.
        /// </summary>
        internal static object GetObject(string name)
        {
            return mResourceManager.GetObject(name);
        }

        /// <summary>
        /// Gets the string stored under the key for the current UI culture; null when there is none.
        /// </summary>
        internal static string GetString(string key)
        {
            return mResourceManager.GetString(key);
        }
    }
}
