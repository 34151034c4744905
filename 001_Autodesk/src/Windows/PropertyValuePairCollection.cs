using System.Collections.ObjectModel;

namespace Autodesk.Windows
{
    /// <summary>
    /// Collection class for Autodesk.Windows.PropertyValuePair objects
    /// </summary>
    [PublicApi]
    public class PropertyValuePairCollection : ObservableCollection<PropertyValuePair>
    {
    }
}
