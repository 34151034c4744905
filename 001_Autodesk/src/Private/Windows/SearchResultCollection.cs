/*
 * Names an observable collection of SearchResult items that raises change notifications on edits.
 */
using System.Collections.ObjectModel;
using System.Windows;
using Autodesk.Internal.Windows;

namespace Autodesk.Private.Windows
{
	public class SearchResultCollection : ObservableCollection<SearchResult>
	{
		public SearchResultCollection()
		{
		}
	}
}
