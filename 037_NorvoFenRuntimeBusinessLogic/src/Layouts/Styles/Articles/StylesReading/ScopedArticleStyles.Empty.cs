namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StylesReading;

public sealed partial class ScopedArticleStyles
{
    /// <summary>No styles (nothing was read, e.g. without a loaded project).</summary>
    public ScopedArticleStyles()
        : this(Array.Empty<ScopedArticleStyle>())
    {
    }
}
