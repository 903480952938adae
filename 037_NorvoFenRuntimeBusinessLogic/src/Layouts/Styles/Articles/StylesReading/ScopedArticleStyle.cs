using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;

/// <summary>An article style with the scope it was read from.</summary>
public sealed class ScopedArticleStyle
{
    public ScopedArticleStyle(FolderScope scope, WebArticleStyle style)
    {
        Scope = scope;
        Style = style;
    }

    public FolderScope Scope { get; }

    public WebArticleStyle Style { get; }
}
