namespace Autodesk.Internal.Windows
{
    /// <summary>
    /// Theme dictionary for UI related to drag and drop.
    /// This dictionary is to hold unique themes per panel type/size.
    /// </summary>
    public class RibbonDragDropThemeDictionary : System.Collections.Generic.Dictionary<string, RibbonDragDropTheme>
    { 
        /// <summary>
        /// Default constructor for the theme dictionary.
        /// </summary>
        public RibbonDragDropThemeDictionary() : base()
        {
        }
    }
}
