using System.Collections.Generic;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.ArticleOptions;

/// <summary>The options of an article as the grid lists them; an article without options gives an empty list.</summary>
public sealed class ShopArticleOptionViewModelCollection(IList<ShopArticleOptionViewModel>? collection)
    : SortableBindingList<ShopArticleOptionViewModel>(collection ?? new List<ShopArticleOptionViewModel>());

/// <summary>The values of an option as the grid lists them; an option without values gives an empty list.</summary>
public sealed class ShopArticleOptionValueViewModelCollection(IList<ShopArticleOptionValueViewModel>? collection)
    : SortableBindingList<ShopArticleOptionValueViewModel>(collection ?? new List<ShopArticleOptionValueViewModel>());
