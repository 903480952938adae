namespace NorvoFen.Main.Shop.UI.CategoriesAndArticles;

/// <summary>
/// What the shop's categories-and-articles dialog is opened for: managing them (the default), or
/// picking one article or one category.
/// </summary>
public enum ShopCategoriesAndArticlesComponentMode
{
	Default,
	Manage = Default,
	SelectArticle,
	SelectCategory
}
