using System.Collections.ObjectModel;

namespace Autodesk.Windows
{	
	/// <summary>
	/// Represents a collection of <see cref="RibbonCommandItem"/> objects.
	/// </summary>	
	[ PublicApi ]
	public class RibbonCommandItemCollection : ObservableCollection<RibbonCommandItem>
	{
	}
}
