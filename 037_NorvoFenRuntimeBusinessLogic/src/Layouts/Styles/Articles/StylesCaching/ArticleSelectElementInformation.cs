namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

/// <summary>One entry of the insert dialog: an article style with what the dialog shows and filters by.</summary>
public sealed class ArticleSelectElementInformation
{
    public ArticleSelectElementInformation(WebArticleStyle articleStyle)
    {
        ArticleStyle = articleStyle ?? throw new ArgumentNullException(nameof(articleStyle));
    }

    public WebArticleStyle ArticleStyle { get; }

    public string? Name => ArticleStyle.Name;

    public string? UIName => ArticleStyle.UINameIntelligent;

    public string? Description => ArticleStyle.Description;

    public string? RootCategoryInternalName => ArticleStyle.RootCategoryInternalName;

    /// <summary>The sub-category the entry is listed under.</summary>
    public string? CategoryInternalName => ArticleStyle.ChildCategoryInternalName;

    /// <summary>An entry of an article group (not a single style); the styles' entries are none.</summary>
    public bool IsArticleGroup => false;

    public byte[]? BitmapImageBytes => ArticleStyle.GetBitmapImageBytes();

    public byte[]? SvgImageBytes => ArticleStyle.GetSvgImageBytes();

    /// <summary>The style may be put into that area: it names no areas, names "*" or names this one (case-insensitive).</summary>
    public bool IsAllowedForArea(string? areaName) =>
        ArticleStyle.AllowedAreaNames.Length == 0 ||
        ArticleStyle.AllowedAreaNames.Any(a => a == "*" || string.Equals(a, areaName, StringComparison.OrdinalIgnoreCase));

    public override string ToString() => UIName ?? string.Empty;
}
