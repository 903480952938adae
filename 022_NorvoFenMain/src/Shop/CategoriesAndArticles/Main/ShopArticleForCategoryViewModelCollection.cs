/*
 * Sortable binding list of article rows that raises ImageChanged after base handling whenever a
 * list-change notification names the Image property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace NorvoFen.Main.Shop.CategoriesAndArticles.Main;
public sealed class ShopArticleForCategoryViewModelCollection(IList<ShopArticleForCategoryViewModel> collection) : SortableBindingList<ShopArticleForCategoryViewModel>(collection) {
	public event EventHandler? ImageChanged;
	protected override void OnListChanged(ListChangedEventArgs? e) {
		base.OnListChanged(e);
		if (e?.PropertyDescriptor?.Name == nameof(ShopArticleForCategoryViewModel.Image)) {
			ImageChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
