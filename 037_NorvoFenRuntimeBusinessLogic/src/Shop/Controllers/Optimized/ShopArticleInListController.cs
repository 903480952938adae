using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;

/// <summary>The articles as the article lists show them (names, prices and pictures in the default language and currency).</summary>
public class ShopArticleInListController
{
    private readonly ShopContext _context;

    public ShopArticleInListController(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    /// <summary>The category's articles in their order in it.</summary>
    public List<ShopArticleInListModel> GetArticlesInCategory(int categoryId)
    {
        var lister = new lister(_context);
        return lister.Links.Where(l => l.CategoryId == categoryId)
            .OrderBy(l => l.OrderPosition).ThenBy(l => l.Id)
            .Select(l => lister.Make(l.ArticleId, l)).OfType<ShopArticleInListModel>().ToList();
    }

    /// <summary>Every article once (listed in its first category, or in none), by number.</summary>
    public List<ShopArticleInListModel> GetArticlesInAllCategories()
    {
        var lister = new lister(_context);
        return lister.Articles.Keys
            .Select(id => lister.Make(id, lister.Links.Where(l => l.ArticleId == id).OrderBy(l => l.Id).FirstOrDefault()))
            .OfType<ShopArticleInListModel>()
            .OrderBy(a => a.Number, StringComparer.OrdinalIgnoreCase).ThenBy(a => a.Id).ToList();
    }

    /// <summary>The article as listed in the category; null when it is gone.</summary>
    public ShopArticleInListModel? GetArticleInCategory(int articleId, int categoryId)
    {
        var lister = new lister(_context);
        return lister.Make(articleId, lister.Links.FirstOrDefault(l => l.ArticleId == articleId && l.CategoryId == categoryId));
    }

    private sealed class lister
    {
        private readonly ShopContext _context;
        private readonly string _language;
        private readonly string _currency;
        private readonly ILookup<int, ShopArticleImageModel> _images;
        private readonly ILookup<int, ShopArticleVariantModel> _variants;

        public lister(ShopContext context)
        {
            var storage = context.Storage;
            _context = context;
            var entities = new ShopLegalEntityController(context);
            _language = entities.DefaultLanguageCode;
            _currency = entities.DefaultCurrencyCode;
            Articles = storage.ReadAll<ShopArticleModel>(ShopTables.Article).ToDictionary(a => a.Id!.Value);
            Links = storage.ReadAll<ShopArticlesCategoriesModel>(ShopTables.ArticlesCategories);
            _images = storage.ReadAll<ShopArticleImageModel>(ShopTables.ArticleImage).ToLookup(i => i.ArticleId);
            _variants = storage.ReadAll<ShopArticleVariantModel>(ShopTables.ArticleVariant).ToLookup(v => v.ArticleId);
        }

        public Dictionary<int, ShopArticleModel> Articles { get; }

        public List<ShopArticlesCategoriesModel> Links { get; }

        public ShopArticleInListModel? Make(int articleId, ShopArticlesCategoriesModel? link)
        {
            if (!Articles.TryGetValue(articleId, out var article)) return null;
            var language = ShopLanguageList.Get(article.Languages ?? new(), _language, _context, null, true);
            return new ShopArticleInListModel
            {
                Id = articleId,
                CategoryId = link?.CategoryId ?? 0,
                ArticlesCategoriesId = link?.Id ?? 0,
                OrderPosition = link?.OrderPosition ?? 0,
                Name = language.Name,
                Number = article.Number,
                Description = string.IsNullOrWhiteSpace(language.ShortDescription) ? language.Description : language.ShortDescription,
                Price = language.Price,
                CurrencyCode = _currency,
                IsActive = article.IsActive,
                ImageOid = _images[articleId].OrderBy(i => i.OrderPosition).ThenBy(i => i.Id).FirstOrDefault()?.ImageOid,
                VariantImageOid = _variants[articleId].OrderBy(v => v.OrderPosition).ThenBy(v => v.Id).FirstOrDefault(v => !string.IsNullOrEmpty(v.ImageOid))?.ImageOid,
            };
        }
    }
}
