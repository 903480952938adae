namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

/// <summary>
/// One place where an asset is used: the page content element that names it (the most specific
/// ID set), with the names to show. Places in the shop and in page attributes are reported by
/// those areas with their IDs and names.
/// </summary>
public abstract class AssetUsage
{
    public int PageID { get; set; }

    public string? PageName { get; set; }

    public int ArticleID { get; set; }

    public string? ArticleName { get; set; }

    public int ContainerID { get; set; }

    public int ParagraphID { get; set; }

    public int ParagraphColumnID { get; set; }

    /// <summary>The article field, or the element's property ("InlineCss"), that names the asset.</summary>
    public string? FieldName { get; set; }

    public int AttributeID { get; set; }

    public string? AttributeName { get; set; }

    public bool InShop { get; set; }

    public string? ShopEntityName { get; set; }

    public int ShopCategoryID { get; set; }

    public string? ShopCategoryName { get; set; }

    public int ShopArticleID { get; set; }

    public string? ShopArticleName { get; set; }

    public int ShopArticleVariantID { get; set; }

    public string? ShopArticleVariantName { get; set; }

    public int ShopSettingID { get; set; }

    public string? ShopSettingName { get; set; }

    public int ShopOptionValueID { get; set; }

    public string? ShopOptionValueName { get; set; }

    /// <summary>True when the program can show the place (a page of the project).</summary>
    public bool CanGoto() => PageID > 0;

    /// <summary>The place as one line to show, e.g. "Seite „Start“ › Artikel „Bild“".</summary>
    public string GetUIName()
    {
        var parts = new List<string>();
        if (InShop) parts.Add($"Shop „{ShopEntityName}“");
        if (AttributeID > 0) parts.Add($"Attribut „{AttributeName}“");
        if (PageID > 0) parts.Add($"Seite „{PageName}“");
        if (ArticleID > 0) parts.Add($"Artikel „{ArticleName}“");
        else if (ParagraphColumnID > 0) parts.Add($"Spalte {ParagraphColumnID}");
        else if (ParagraphID > 0) parts.Add($"Absatz {ParagraphID}");
        else if (ContainerID > 0) parts.Add($"Container {ContainerID}");
        return string.Join(" › ", parts);
    }

    public override string ToString() => GetUIName();
}
