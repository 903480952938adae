namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;

/// <summary>
/// The article styles of all scopes (<c>ScopedStylesReadController.ReadAllArticleStyles</c>): each
/// name once, from the scope of highest precedence.
/// </summary>
public sealed partial class ScopedArticleStyles
{
    public ScopedArticleStyles(IReadOnlyList<ScopedArticleStyle> allStyles) => AllStyles = allStyles;

    public IReadOnlyList<ScopedArticleStyle> AllStyles { get; }

    public WebArticleStyle? GetStyleByName(string? name) =>
        AllStyles.FirstOrDefault(s => string.Equals(s.Style.Name, name, StringComparison.OrdinalIgnoreCase))?.Style;
}
