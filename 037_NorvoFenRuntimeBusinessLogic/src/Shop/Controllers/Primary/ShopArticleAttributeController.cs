using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;

/// <summary>The sets of article attributes, read with their attributes.</summary>
public class ShopArticleAttributeSetController : ShopControllerBase<ShopArticleAttributeSetModel>
{
    public ShopArticleAttributeSetController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleAttributeSet;

    protected override ShopArticleAttributeSetModel Complete(ShopArticleAttributeSetModel item)
    {
        item.ArticleAttributes = Storage.ReadByParent<ShopArticleAttributeModel>(ShopTables.ArticleAttribute, item.Id ?? 0)
            .OrderBy(a => a.OrderPosition).ThenBy(a => a.Id).ToList();
        foreach (var attribute in item.ArticleAttributes) attribute.ArticleAttributeSet = item;
        return item;
    }

    public ShopArticleAttributeSetModel? GetArticleAttributeSetById(int id) => GetById(id);

    protected override void Validate(ShopArticleAttributeSetModel item)
    {
        if (string.IsNullOrWhiteSpace(item.Name)) throw new InvalidOperationException("Bitte geben Sie einen Namen für das Attribut-Set ein.");
    }

    /// <summary>Refused while articles use the set; else its attributes go with it.</summary>
    protected override void OnDeleting(ShopArticleAttributeSetModel item)
    {
        var count = Storage.ReadAll<ShopArticleModel>(ShopTables.Article).Count(a => a.AttributeSetId == item.Id);
        if (count > 0) throw new InvalidOperationException($"Das Attribut-Set wird von {count} Shop-Artikel(n) verwendet.");
        var attributes = new ShopArticleAttributeController(Context);
        foreach (var attribute in Storage.ReadByParent<ShopArticleAttributeModel>(ShopTables.ArticleAttribute, item.Id!.Value)) attributes.Delete(attribute);
    }
}

/// <summary>The attributes of the sets.</summary>
public class ShopArticleAttributeController : ShopControllerBase<ShopArticleAttributeModel>
{
    public ShopArticleAttributeController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleAttribute;

    protected override int GetParentId(ShopArticleAttributeModel item) => item.ArticleAttributeSetId;

    public ShopArticleAttributeModel? GetArticleAttributeById(int id) => GetById(id);

    protected override void Validate(ShopArticleAttributeModel item)
    {
        if (item.ArticleAttributeSetId <= 0) item.ArticleAttributeSetId = Normalize(item.ArticleAttributeSet?.Id);
        if (!Storage.Exists(ShopTables.ArticleAttributeSet, item.ArticleAttributeSetId))
        {
            throw new InvalidOperationException($"Das Attribut-Set mit ID {item.ArticleAttributeSetId} wurde nicht gefunden.");
        }

        if (item.NumericMinValue > item.NumericMaxValue) throw new InvalidOperationException("Der minimale Wert darf nicht größer als der maximale Wert sein.");
    }

    /// <summary>The articles' values of the attribute go with it.</summary>
    protected override void OnDeleting(ShopArticleAttributeModel item)
    {
        foreach (var value in Storage.ReadAll<ShopArticleAttributeValueModel>(ShopTables.ArticleAttributeValue).Where(v => v.ArticleAttributeId == item.Id))
        {
            Storage.Delete(ShopTables.ArticleAttributeValue, value.Id!.Value);
        }
    }
}

/// <summary>The articles' values of their attributes.</summary>
public class ShopArticleAttributeValueController : ShopControllerBase<ShopArticleAttributeValueModel>
{
    public ShopArticleAttributeValueController(ShopContext context) : base(context)
    {
    }

    protected override string TableName => ShopTables.ArticleAttributeValue;

    protected override int GetParentId(ShopArticleAttributeValueModel item) => item.ArticleId;

    public ShopArticleAttributeValueModel? GetArticleAttributeValueById(int id) => GetById(id);

    internal List<ShopArticleAttributeValueModel> GetValuesOfArticle(ShopArticleModel article)
    {
        var attributes = Storage.ReadAll<ShopArticleAttributeModel>(ShopTables.ArticleAttribute);
        return Storage.ReadByParent<ShopArticleAttributeValueModel>(TableName, Normalize(article.Id)).Select(v =>
        {
            v.Article = article;
            v.ArticleAttribute = attributes.FirstOrDefault(a => a.Id == v.ArticleAttributeId);
            return v;
        }).OrderBy(v => v.ArticleAttribute?.OrderPosition).ThenBy(v => v.Id).ToList();
    }

    protected override void Validate(ShopArticleAttributeValueModel item)
    {
        if (item.ArticleId <= 0) item.ArticleId = Normalize(item.Article?.Id);
        if (item.ArticleAttributeId <= 0) item.ArticleAttributeId = Normalize(item.ArticleAttribute?.Id);
        var article = Storage.Read<ShopArticleModel>(ShopTables.Article, item.ArticleId)
                      ?? throw new InvalidOperationException($"Der Shop-Artikel mit ID {item.ArticleId} wurde nicht gefunden.");
        var attribute = Storage.Read<ShopArticleAttributeModel>(ShopTables.ArticleAttribute, item.ArticleAttributeId)
                        ?? throw new InvalidOperationException($"Das Artikel-Attribut mit ID {item.ArticleAttributeId} wurde nicht gefunden.");
        if (attribute.ArticleAttributeSetId != article.AttributeSetId)
        {
            throw new InvalidOperationException($"Das Artikel-Attribut mit ID {item.ArticleAttributeId} gehört nicht zum Attribut-Set des Shop-Artikels {item.ArticleId}.");
        }
    }
}
