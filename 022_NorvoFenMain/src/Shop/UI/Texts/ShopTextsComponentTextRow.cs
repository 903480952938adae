/*
 * Wraps a ShopTextViewModel as one row of the shop texts list and exposes its fields with nulls
 * replaced by empty strings.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Texts;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.Texts;

public sealed class ShopTextsComponentTextRow
{
	public ShopTextsComponentTextRow(ShopTextViewModel viewModel)
	{
		ViewModel = viewModel;
	}

	public ShopTextViewModel ViewModel { get; }

	/// <summary>
	/// Prefers the key from Info, then the model's key, then empty.
	/// </summary>
	public string Key => ViewModel.Info.Key ?? ViewModel.Model.Key ?? string.Empty;

	public string Category => ViewModel.Category ?? string.Empty;

	public string Name => ViewModel.Name ?? string.Empty;

	public string ValueExcerpt => ViewModel.ValueExcerpt ?? string.Empty;

	public string FilterSearchString => $"{Category} {Name} {ValueExcerpt} {ViewModel.FilterSearchString}";

	public ShopTextKind Kind => ViewModel.Info.Kind;

	/// <summary>
	/// A null or empty database value means the default applies, and ValueCssClass then adds the
	/// default-value style.
	/// </summary>
	public bool UsesDefaultValue => string.IsNullOrEmpty(ViewModel.ValueFromDB);

	public string ValueCssClass => UsesDefaultValue ? "zp-shop-texts-default-value" : string.Empty;
}
