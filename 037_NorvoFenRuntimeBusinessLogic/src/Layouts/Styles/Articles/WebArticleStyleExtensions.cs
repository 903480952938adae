namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public static class WebArticleStyleExtensions
{
    /// <summary>
    /// Makes a clone of a style into a widget of its own before it is edited and stored as a copy: a copy is never
    /// deprecated (the lists leave deprecated styles out). The edit dialog gives it its new name; the folder it was
    /// loaded from stays set, as the copy is made from its files.
    /// </summary>
    public static void AdjustValuesForCopied(this WebArticleStyle? style)
    {
        if (style == null) return;
        style.IsDeprecated = false;
    }
}
