/*
 * Wraps an attribute view model as a list row and swaps null name, type and search text for
 * fallbacks, so display and filtering never get null.
 */
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.UI.ArticleAttributes
{

    public sealed class ShopArticleAttributeComponentRow
    {
        public ShopArticleAttributeComponentRow(ShopArticleAttributeViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        public ShopArticleAttributeViewModel ViewModel { get; }
        /// <summary>
        /// Models with a null Id fall back to their hash code, so each row still gets a key.
        /// </summary>
        public string Key =>
            ViewModel.Model.Id?.ToString() ?? ((object)ViewModel.Model).GetHashCode().ToString();
        public string Name => ViewModel.Name ?? string.Empty;
        public string Type => ViewModel.Type ?? string.Empty;
        /// <summary>
        /// Without a view-model value, search uses name and type joined by a space, e.g. "Color
        /// Text".
        /// </summary>
        public string FilterSearchString
            => ViewModel.FilterSearchString ?? (Name + " " + Type);
    }
}
