using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesCaching;

/// <summary>One entry of the insert dialog: an article style (or an article group, then <see cref="ArticleStyle"/> is null) with what the dialog shows and filters by.</summary>
public sealed class ArticleSelectElementInformation
{
    private readonly WebStyleRootCategoryCollection? _categories;

    public ArticleSelectElementInformation(WebArticleStyle articleStyle, WebStyleRootCategoryCollection? categories = null)
    {
        ArticleStyle = articleStyle ?? throw new ArgumentNullException(nameof(articleStyle));
        _categories = categories;
    }

    public ArticleSelectElementInformation(ArticleGroup articleGroup, WebStyleRootCategoryCollection? categories = null)
    {
        ArticleGroup = articleGroup ?? throw new ArgumentNullException(nameof(articleGroup));
        ArticleStyle = null!;
        _categories = categories;
    }

    public WebArticleStyle ArticleStyle { get; }

    public ArticleGroup? ArticleGroup { get; }

    public string? Name => ArticleGroup != null ? ArticleGroup.Name : ArticleStyle.Name;

    public string? UIName => ArticleGroup != null ? ArticleGroup.UINameIntelligent : ArticleStyle.UINameIntelligent;

    public string? Description => ArticleGroup != null ? null : ArticleStyle.Description;

    public string? NameIntelligent => UIName;

    public int OrderPosition => ArticleGroup != null ? ArticleGroup.OrderPosition : ArticleStyle.OrderPosition;

    public string[] AllowedAreaNames => ArticleGroup != null ? ArticleGroup.AllowedAreaNames : ArticleStyle.AllowedAreaNames;

    /// <summary>An entry of a single style (not of an article group).</summary>
    public bool IsArticleStyle => !IsArticleGroup;

    /// <summary>The category the entry is listed under (the fallback or default one for an unknown category).</summary>
    public string? RootCategoryUIName => rootCategory?.UIName ?? WebStyleRootCategory.DefaultName;

    /// <summary>The sub-category's name; the default name without one.</summary>
    public string? CategoryUIName => rootCategory?.ChildCategories.GetByInternalName(CategoryInternalName)?.UIName ?? WebStyleChildCategory.DefaultName;

    /// <summary>What a search looks in: names, description and categories, separated by blanks.</summary>
    public string FilterAndSearchKeywords =>
        string.Join(" ", new[] { Name, UIName, Description, RootCategoryUIName, CategoryUIName }.Where(t => !string.IsNullOrWhiteSpace(t)));

    private WebStyleRootCategory? rootCategory => _categories?.GetForStyle(RootCategoryInternalName);

    public string? RootCategoryInternalName => ArticleGroup != null ? ArticleGroup.RootCategoryInternalName : ArticleStyle.RootCategoryInternalName;

    /// <summary>The sub-category the entry is listed under.</summary>
    public string? CategoryInternalName => ArticleGroup != null ? ArticleGroup.ChildCategoryInternalName : ArticleStyle.ChildCategoryInternalName;

    /// <summary>An entry of an article group (not a single style).</summary>
    public bool IsArticleGroup => ArticleGroup != null;

    public byte[]? BitmapImageBytes => ArticleStyle?.GetBitmapImageBytes();

    public byte[]? SvgImageBytes => ArticleStyle?.GetSvgImageBytes();

    public NorvoFen.RuntimeBase.Images.MemoryStreamBitmapImageHolder? BitmapImage =>
        BitmapImageBytes is { } bytes ? new NorvoFen.RuntimeBase.Images.MemoryStreamBitmapImageHolder(bytes) : null;

    public NorvoFen.RuntimeBase.Images.MemoryStreamSvgImageHolder? SvgImage =>
        SvgImageBytes is { } bytes ? new NorvoFen.RuntimeBase.Images.MemoryStreamSvgImageHolder(bytes) : null;

    /// <summary>The style may be put into that area: it names no areas, names "*" or names this one (case-insensitive).</summary>
    public bool IsAllowedForArea(string? areaName) =>
        AllowedAreaNames.Length == 0 ||
        AllowedAreaNames.Any(a => a == "*" || string.Equals(a, areaName, StringComparison.OrdinalIgnoreCase));

    public override string ToString() => UIName ?? string.Empty;
}
