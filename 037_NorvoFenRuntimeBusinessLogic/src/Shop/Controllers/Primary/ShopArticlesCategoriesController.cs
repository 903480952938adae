using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>Which articles are in which categories, and in what order ([ShopArticlesCategories], parent: the article).</summary>
public partial class ShopArticlesCategoriesController : ShopControllerBase<ShopArticlesCategoriesModel>
{
    public ShopArticlesCategoriesController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticlesCategories;

    protected override int GetParentId(ShopArticlesCategoriesModel item) => item.ArticleId;

    /// <summary>The links of the category's articles, in their order.</summary>
    public ShopArticlesCategoriesModel[] GetFor(ShopCategoryModel category) =>
        GetAll().Where(l => l.CategoryId == Normalize(category?.Id)).OrderBy(l => l.OrderPosition).ThenBy(l => l.Id).ToArray();

    /// <summary>The link of the article to the category; null when it is not in it.</summary>
    public ShopArticlesCategoriesModel? GetFor(ShopArticleModel article, ShopCategoryModel category) =>
        GetFor(category).FirstOrDefault(l => l.ArticleId == Normalize(article?.Id));

    /// <summary>The highest position of an article in the category; 0 without articles.</summary>
    public int GetHighestArticleOrderPositionInCategory(ShopCategoryModel? category) =>
        category == null ? 0 : GetFor(category).Select(l => l.OrderPosition).DefaultIfEmpty(0).Max();

    protected override void Validate(ShopArticlesCategoriesModel item)
    {
        if (!Storage.Exists(ShopTables.Article, item.ArticleId)) throw new InvalidOperationException($"Der Shop-Artikel mit ID {item.ArticleId} wurde nicht gefunden.");
        if (!Storage.Exists(ShopTables.Category, item.CategoryId)) throw new InvalidOperationException($"Die Shop-Kategorie mit ID {item.CategoryId} wurde nicht gefunden.");
        if ((item.Id ?? 0) <= 0 && GetAll().Any(l => l.ArticleId == item.ArticleId && l.CategoryId == item.CategoryId))
        {
            throw new InvalidOperationException($"Der Shop-Artikel mit ID {item.ArticleId} ist schon in der Shop-Kategorie mit ID {item.CategoryId}.");
        }
    }
}
