/*
 * Wraps an option value view model as a grid row with a key, and the Value text doubles as the
 * filter search string.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleOptions;

public sealed class ShopArticleOptionValueComponentRow
{
	public ShopArticleOptionValueComponentRow(ShopArticleOptionValueViewModel viewModel)
	{
		// A model without an Id gets a random 32-digit hex key, unique to this row instance.
		Key = viewModel.Model.Id?.ToString() ?? Guid.NewGuid().ToString("N");
		ViewModel = viewModel;
	}

	public string Key { get; }
	public ShopArticleOptionValueViewModel ViewModel { get; }

	public string? Value => ViewModel.Value;
	public string? FilterSearchString => Value;
}
