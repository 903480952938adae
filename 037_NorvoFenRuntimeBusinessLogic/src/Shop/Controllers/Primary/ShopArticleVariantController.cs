using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The variants of the articles, read with their option values.</summary>
public class ShopArticleVariantController : ShopControllerBase<ShopArticleVariantModel>
{
    public ShopArticleVariantController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleVariant;

    protected override int GetParentId(ShopArticleVariantModel item) => item.ArticleId;

    protected override ShopArticleVariantModel Complete(ShopArticleVariantModel item)
    {
        var values = Storage.ReadAll<ShopArticleOptionValueModel>(ShopTables.ArticleOptionValue);
        item.OptionValues = (item.OptionValueIds ?? new()).Select(id => values.FirstOrDefault(v => v.Id == id)).OfType<ShopArticleOptionValueModel>().ToList();
        return item;
    }

    public ShopArticleVariantModel? GetArticleVariantById(int id) => GetById(id);

    internal List<ShopArticleVariantModel> GetVariantsOfArticle(ShopArticleModel article) =>
        Storage.ReadByParent<ShopArticleVariantModel>(TableName, Normalize(article.Id)).Select(v =>
        {
            v.Article = article;
            return Complete(v);
        }).OrderBy(v => v.OrderPosition).ThenBy(v => v.Id).ToList();

    protected override void Validate(ShopArticleVariantModel item)
    {
        if (item.ArticleId <= 0) item.ArticleId = Normalize(item.Article?.Id);
        if (!Storage.Exists(ShopTables.Article, item.ArticleId)) throw new InvalidOperationException($"Der Shop-Artikel mit ID {item.ArticleId} der Variante wurde nicht gefunden.");
        if ((item.Languages ?? new()).Any(l => l.Price < 0 || l.NonReducedPrice < 0)) throw new InvalidOperationException("Der Preis der Shop-Artikelvariante darf nicht negativ sein.");
        if (item.Weight < 0) throw new InvalidOperationException("Das Gewicht der Shop-Artikelvariante darf nicht negativ sein.");

        // The values must be values of the article's own options.
        var optionIds = Storage.ReadByParent<ShopArticleOptionModel>(ShopTables.ArticleOption, item.ArticleId).Select(o => o.Id).ToList();
        var ids = (item.OptionValues ?? new()).Select(v => Normalize(v.Id)).ToList();
        foreach (var id in ids)
        {
            var value = Storage.Read<ShopArticleOptionValueModel>(ShopTables.ArticleOptionValue, id);
            if (value == null || !optionIds.Contains(value.ArticleOptionId))
            {
                throw new InvalidOperationException($"Der Optionswert mit ID {id} gehört zu keiner Option des Shop-Artikels {item.ArticleId}.");
            }
        }

        item.OptionValueIds = ids;
    }
}
