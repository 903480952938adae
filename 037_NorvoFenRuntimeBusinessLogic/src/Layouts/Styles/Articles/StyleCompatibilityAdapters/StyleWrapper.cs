using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;

/// <summary>An article style as one row of the styles' lists.</summary>
public sealed class StyleWrapper
{
    public StyleWrapper(WebArticleStyle style)
    {
        Style = style ?? throw new ArgumentNullException(nameof(style));
    }

    public WebArticleStyle Style { get; }

    public string? Name => Style.UINameIntelligent;

    public string? Description => Style.Description;

    public string Version => Style.Version.ToString();

    public FolderScope Scope => Style.LoadedFromScope;

    public override string ToString() => Name ?? string.Empty;
}
