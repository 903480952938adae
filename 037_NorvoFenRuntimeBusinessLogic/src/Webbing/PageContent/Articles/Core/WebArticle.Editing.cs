using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticle
{
    /// <summary>The article values that hold how the headline (the article's name) is shown.</summary>
    public const string HeadlineAlignFieldName = @"headline_align";
    public const string HeadlineLevelFieldName = @"headline_level";
    public const string HeadlineColorFieldName = @"headline_color";

    /// <summary>The article's style (by <see cref="StyleName"/>); null when it has none or it is not found.</summary>
    public WebArticleStyle? ArticleStyle => GetStyle();

    public string? NameAlign
    {
        get => Values.GetValue(HeadlineAlignFieldName) as string;
        set => Values[HeadlineAlignFieldName] = value;
    }

    public string? NameLevel
    {
        get => Values.GetValue(HeadlineLevelFieldName) as string;
        set => Values[HeadlineLevelFieldName] = value;
    }

    public string? NameColor
    {
        get => Values.GetValue(HeadlineColorFieldName) as string;
        set => Values[HeadlineColorFieldName] = value;
    }

    /// <summary>The headline: the article's name and how it is shown. Setting it sets all four (null clears them).</summary>
    public HeadlineInformation HeadlineInformation
    {
        get => new() { Text = Name, Align = NameAlign, Level = NameLevel, Color = NameColor };
        set
        {
            Name = value?.Text;
            NameAlign = value?.Align;
            NameLevel = value?.Level;
            NameColor = value?.Color;
        }
    }

    /// <summary>The article's area, in the form that styles' allowed areas and layouts name it.</summary>
    public string? AreaNameIntelligent => BeautifyAreaName(AreaName);

    /// <summary>An area name as styles and layouts name it: trimmed, without a template placeholder's <c>{{area:…}}</c>; null for none.</summary>
    public static string? BeautifyAreaName(string? areaName)
    {
        var name = areaName?.Trim();
        if (string.IsNullOrEmpty(name)) return null;
        if (name!.StartsWith(@"{{", StringComparison.Ordinal) && name.EndsWith(@"}}", StringComparison.Ordinal))
            name = name.Substring(2, name.Length - 4).Trim();
        if (name.StartsWith(@"area:", StringComparison.OrdinalIgnoreCase)) name = name.Substring(5).Trim();
        return name.Length == 0 ? null : name;
    }

    /// <summary>A link, or in a column, paragraph or container that is one.</summary>
    public bool IsImplicitSymlink() => IsSymlink || (ParagraphColumn?.IsImplicitSymlink() ?? false);

    /// <summary>A target, or in a column, paragraph or container that is one.</summary>
    public bool IsImplicitTarget() => IsTarget || (ParagraphColumn?.IsImplicitTarget() ?? false);
}
