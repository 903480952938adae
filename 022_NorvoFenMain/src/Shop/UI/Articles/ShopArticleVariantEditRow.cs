/*
 * Wraps one article variant view model as an editable row, exposing its display fields with null
 * turned into "" and providing a row Key.
 */
using System.Runtime.CompilerServices;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.Articles;

internal sealed class ShopArticleVariantEditRow
{
    public ShopArticleVariantEditRow(ShopArticleVariantViewModel viewModel)
    {
        ViewModel = viewModel;
    }

    /// <summary>
    /// A saved variant with Id &gt; 0 uses its Id. An unsaved one uses the model instance's
    /// identity hash, which stays stable only for that object.
    /// </summary>
    public string Key => ViewModel.Model.Id > 0 ? ViewModel.Model.Id.ToString() : RuntimeHelpers.GetHashCode(ViewModel.Model).ToString();

    public ShopArticleVariantViewModel ViewModel { get; }

    public string Options => ViewModel.Options ?? string.Empty;

    public string Price => ViewModel.Price ?? string.Empty;

    public string Ean => ViewModel.Ean ?? string.Empty;

    public string Weight => ViewModel.Weight ?? string.Empty;
}
