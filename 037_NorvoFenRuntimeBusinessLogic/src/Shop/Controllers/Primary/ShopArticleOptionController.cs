using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The options of the articles, read with their values.</summary>
public class ShopArticleOptionController : ShopControllerBase<ShopArticleOptionModel>
{
    public ShopArticleOptionController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleOption;

    protected override int GetParentId(ShopArticleOptionModel item) => Normalize(item.ArticleId > 0 ? item.ArticleId : item.Article?.Id);

    protected override ShopArticleOptionModel Complete(ShopArticleOptionModel item)
    {
        item.Values = Storage.ReadByParent<ShopArticleOptionValueModel>(ShopTables.ArticleOptionValue, item.Id ?? 0)
            .OrderBy(v => v.OrderPosition).ThenBy(v => v.Id).ToList();
        foreach (var value in item.Values) value.ArticleOption = item;
        return item;
    }

    public ShopArticleOptionModel? GetArticleOptionById(int id) => GetById(id);

    /// <summary>True when a variant of the article is made with one of the option's values.</summary>
    public bool IsOptionInUse(ShopArticleOptionModel option)
    {
        var valueIds = Storage.ReadByParent<ShopArticleOptionValueModel>(ShopTables.ArticleOptionValue, Normalize(option?.Id)).Select(v => Normalize(v.Id)).ToList();
        return Storage.ReadAll<ShopArticleVariantModel>(ShopTables.ArticleVariant).Any(v => (v.OptionValueIds ?? new()).Any(valueIds.Contains));
    }

    internal List<ShopArticleOptionModel> GetOptionsOfArticle(ShopArticleModel article) =>
        Storage.ReadByParent<ShopArticleOptionModel>(TableName, Normalize(article.Id)).Select(o =>
        {
            o.Article = article;
            return Complete(o);
        }).OrderBy(o => o.OrderPosition).ThenBy(o => o.Id).ToList();

    protected override void Validate(ShopArticleOptionModel item)
    {
        if (item.ArticleId <= 0) item.ArticleId = item.Article?.Id ?? 0;
        if (!Storage.Exists(ShopTables.Article, Normalize(item.ArticleId)))
        {
            throw new InvalidOperationException($"Der Shop-Artikel mit ID {Normalize(item.ArticleId)} der Option wurde nicht gefunden.");
        }
    }

    protected override void OnDeleting(ShopArticleOptionModel item) => Storage.DeleteByParent(ShopTables.ArticleOptionValue, item.Id!.Value);
}

/// <summary>The values of the article options.</summary>
public class ShopArticleOptionValueController : ShopControllerBase<ShopArticleOptionValueModel>
{
    public ShopArticleOptionValueController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleOptionValue;

    protected override int GetParentId(ShopArticleOptionValueModel item) => Normalize(item.ArticleOptionId ?? item.ArticleOption?.Id);

    /// <summary>True when a variant is made with the value.</summary>
    public bool IsOptionValueInUse(ShopArticleOptionValueModel value) =>
        Storage.ReadAll<ShopArticleVariantModel>(ShopTables.ArticleVariant).Any(v => (v.OptionValueIds ?? new()).Contains(Normalize(value?.Id)));

    protected override void Validate(ShopArticleOptionValueModel item)
    {
        item.ArticleOptionId ??= item.ArticleOption?.Id;
        if (!Storage.Exists(ShopTables.ArticleOption, Normalize(item.ArticleOptionId)))
        {
            throw new InvalidOperationException($"Die Shop-Artikel-Option mit ID {Normalize(item.ArticleOptionId)} des Werts wurde nicht gefunden.");
        }
    }
}
