using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The shop's articles, read with their options (and the options' values), variants and pictures.</summary>
public partial class ShopArticleController : ShopControllerBase<ShopArticleModel>
{
    public ShopArticleController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.Article;

    protected override ShopArticleModel Complete(ShopArticleModel item)
    {
        item.Options = new ShopArticleOptionController(Context).GetOptionsOfArticle(item);
        item.Variants = new ShopArticleVariantController(Context).GetVariantsOfArticle(item);
        item.Images = Storage.ReadByParent<ShopArticleImageModel>(ShopTables.ArticleImage, item.Id ?? 0)
            .OrderBy(i => i.OrderPosition).ThenBy(i => i.Id).ToList();
        foreach (var image in item.Images) image.Article = item;
        item.AttributeSet = item.AttributeSetId > 0 ? new ShopArticleAttributeSetController(Context).GetArticleAttributeSetById(item.AttributeSetId) : null;
        item.Attributes = new ShopArticleAttributeValueController(Context).GetValuesOfArticle(item);
        return item;
    }

    /// <summary>The article; null when there is none (any more) with this ID.</summary>
    public ShopArticleModel? GetArticleById(int id) => GetById(id);

    public int CountAllArticles() => Storage.Count(TableName);

    /// <summary>The next article number: one above the highest number that is a whole number (1 for the first).</summary>
    public string CreateNextArticleNumber()
    {
        var highest = Storage.ReadAll<ShopArticleModel>(TableName)
            .Select(a => long.TryParse(a.Number?.Trim(), NumberStyles.None, CultureInfo.InvariantCulture, out var n) ? n : 0)
            .DefaultIfEmpty(0).Max();
        return (highest + 1).ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>The category's articles in their order in it.</summary>
    public ShopArticleModel[] GetArticlesForCategory(int categoryId)
    {
        var category = new ShopCategoryModel { Id = categoryId };
        return new ShopArticlesCategoriesController(Context).GetFor(category)
            .Select(l => GetArticleById(l.ArticleId)).OfType<ShopArticleModel>().ToArray();
    }

    public ShopCategoryModel[] GetCategoriesForArticle(ShopArticleModel article) => GetCategoriesForArticle(Normalize(article?.Id));

    public ShopCategoryModel[] GetCategoriesForArticle(int articleId)
    {
        var categories = new ShopCategoryController(Context);
        return new ShopArticlesCategoriesController(Context).GetAll()
            .Where(l => l.ArticleId == articleId)
            .Select(l => categories.GetCategoryById(l.CategoryId)).OfType<ShopCategoryModel>().ToArray();
    }

    /// <summary>Puts exactly these articles into the category, in this order.</summary>
    public void SetArticlesForCategory(ShopCategoryModel? category, int[] articleIds)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        var links = new ShopArticlesCategoriesController(Context);
        WrapInTransaction(() =>
        {
            foreach (var link in links.GetFor(category).Where(l => !articleIds.Contains(l.ArticleId))) links.Delete(link);
            for (var index = 0; index < articleIds.Length; index++)
            {
                var link = links.GetFor(new ShopArticleModel { Id = articleIds[index] }, category)
                           ?? new ShopArticlesCategoriesModel { ArticleId = articleIds[index], CategoryId = Normalize(category.Id) };
                link.OrderPosition = index + 1;
                links.Store(link);
            }
        });
    }

    /// <summary>Puts the article into exactly these categories (at the end of each it was not in yet).</summary>
    public void SetCategoriesForArticle(ShopArticleModel? article, IEnumerable<int> categoryIds, bool keepOrderPositions = true)
    {
        if (article == null) throw new ArgumentNullException(nameof(article));
        var wanted = categoryIds.Distinct().ToList();
        var links = new ShopArticlesCategoriesController(Context);
        WrapInTransaction(() =>
        {
            var current = links.GetAll().Where(l => l.ArticleId == Normalize(article.Id)).ToList();
            foreach (var link in current.Where(l => !wanted.Contains(l.CategoryId))) links.Delete(link);
            foreach (var categoryId in wanted.Where(id => current.All(l => l.CategoryId != id)))
            {
                var category = new ShopCategoryModel { Id = categoryId };
                links.Store(new ShopArticlesCategoriesModel
                {
                    ArticleId = Normalize(article.Id),
                    CategoryId = categoryId,
                    OrderPosition = links.GetHighestArticleOrderPositionInCategory(category) + 1,
                });
            }
        });
    }

    /// <summary>Orders the category's articles by name, number or price (of the default language).</summary>
    public void SortArticlesForCategory(ShopCategoryModel? category, SortArticleType type, bool ascending)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        var language = new ShopLegalEntityController(Context).DefaultLanguageCode;
        var articles = GetArticlesForCategory(Normalize(category.Id));
        IEnumerable<ShopArticleModel> sorted = type switch
        {
            SortArticleType.Name => order(articles, a => a.GetLanguage(language, Context).Name ?? string.Empty, StringComparer.CurrentCultureIgnoreCase),
            SortArticleType.Number => order(articles, a => a.Number ?? string.Empty, new ShopNumberComparer()),
            _ => order(articles, a => a.GetLanguage(language, Context).Price, Comparer<decimal>.Default),
        };
        SetArticlesForCategory(category, sorted.Select(a => a.Id!.Value).ToArray());

        IEnumerable<ShopArticleModel> order<TKey>(IEnumerable<ShopArticleModel> items, Func<ShopArticleModel, TKey> key, IComparer<TKey> comparer) =>
            ascending ? items.OrderBy(key, comparer) : items.OrderByDescending(key, comparer);
    }

    /// <summary>Article numbers: whole numbers by value, before and apart from the others (by text).</summary>
    private sealed class ShopNumberComparer : IComparer<string>
    {
        public int Compare(string? x, string? y)
        {
            var xn = long.TryParse(x, NumberStyles.None, CultureInfo.InvariantCulture, out var a);
            var yn = long.TryParse(y, NumberStyles.None, CultureInfo.InvariantCulture, out var b);
            if (xn && yn) return a.CompareTo(b);
            if (xn != yn) return xn ? -1 : 1;
            return StringComparer.CurrentCultureIgnoreCase.Compare(x, y);
        }
    }

    public void ToggleActive(int id)
    {
        var article = GetArticleById(id) ?? throw gone(id);
        article.IsActive = !article.IsActive;
        Store(article);
    }

    public void DeleteArticleById(int id) => Delete(GetArticleById(id) ?? throw gone(id));

    protected override void Validate(ShopArticleModel item)
    {
        if ((item.Id ?? 0) > 0 && !Storage.Exists(TableName, item.Id!.Value)) throw gone(item.Id.Value);
        if (item.Languages == null || item.Languages.All(l => string.IsNullOrWhiteSpace(l.Name)))
        {
            throw new InvalidOperationException("Bitte geben Sie einen Namen für den Shop-Artikel ein.");
        }

        foreach (var language in item.Languages)
        {
            if (language.Price < 0) throw new InvalidOperationException($"Der Preis des Shop-Artikels ({language.LanguageCode}) darf nicht negativ sein.");
            if (language.NonReducedPrice < 0) throw new InvalidOperationException($"Der Streichpreis des Shop-Artikels ({language.LanguageCode}) darf nicht negativ sein.");
        }

        if (item.Weight < 0) throw new InvalidOperationException("Das Gewicht des Shop-Artikels darf nicht negativ sein.");
        if (item.AttributeSetId <= 0) item.AttributeSetId = Normalize(item.AttributeSet?.Id);
        if (item.AttributeSetId > 0 && !Storage.Exists(ShopTables.ArticleAttributeSet, item.AttributeSetId))
        {
            throw new InvalidOperationException($"Das Attribut-Set mit ID {item.AttributeSetId} wurde nicht gefunden.");
        }

        if (item.VatFactorToUse < 0) throw new InvalidOperationException("Der MwSt.-Satz-Index darf nicht negativ sein.");
        if (string.IsNullOrWhiteSpace(item.Number)) item.Number = CreateNextArticleNumber();
    }

    protected override void OnDeleting(ShopArticleModel item)
    {
        var id = item.Id!.Value;
        var options = new ShopArticleOptionController(Context);
        foreach (var option in options.GetOptionsOfArticle(item)) options.Delete(option);
        Storage.DeleteByParent(ShopTables.ArticleVariant, id);
        Storage.DeleteByParent(ShopTables.ArticleImage, id);
        Storage.DeleteByParent(ShopTables.ArticleAttributeValue, id);
        Storage.DeleteByParent(ShopTables.ArticlesCategories, id);
        ShopDiscountController.RemoveRestrictionsTo(Context, ShopDiscountController.RestrictionToArticle, id);
    }

    private static InvalidOperationException gone(int id) => new($"Der Shop-Artikel mit ID {id} wurde nicht gefunden.");
}
