using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NorvoFen.Main.Shop;

/// <summary>
/// A binding list over the given items that can put them into their natural order and tells bound
/// grids with one reset.
/// </summary>
public class SortableBindingList<T>(IList<T> collection) : BindingList<T>(collection)
{
	/// <summary>
	/// Sorts the items by their own comparison (stable) and raises one reset.
	/// </summary>
	public void SortSimple()
	{
		var ordered = Items.OrderBy(x => x, Comparer<T>.Default).ToList();

		var raise = RaiseListChangedEvents;
		RaiseListChangedEvents = false;
		try
		{
			for (var i = 0; i < ordered.Count; i++)
			{
				Items[i] = ordered[i];
			}
		}
		finally
		{
			RaiseListChangedEvents = raise;
		}
		ResetBindings();
	}
}
