namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

/// <summary>An article as a list of articles (of a category) shows it: read without its options, variants and values.</summary>
public sealed class ShopArticleInListModel
{
    public int Id { get; set; }

    /// <summary>The category the article is listed in (0: in none).</summary>
    public int CategoryId { get; set; }

    /// <summary>The ID of the article's link to <see cref="CategoryId"/> (0: none).</summary>
    public int ArticlesCategoriesId { get; set; }

    /// <summary>The article's position in the category.</summary>
    public int OrderPosition { get; set; }

    public string? Name { get; set; }

    public string? Number { get; set; }

    /// <summary>The short description, else the description (default language).</summary>
    public string? Description { get; set; }

    public decimal Price { get; set; }

    public string? CurrencyCode { get; set; }

    public bool IsActive { get; set; }

    /// <summary>The article's first picture (asset OID).</summary>
    public string? ImageOid { get; set; }

    /// <summary>The picture of its first variant that has one (asset OID).</summary>
    public string? VariantImageOid { get; set; }
}
