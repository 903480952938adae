namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

public static class WebArticleStyleExtensions
{
    /// <summary>
    /// Makes a clone of a style into a copy of its own: another name (the articles name their style by it) and
    /// display name, not deprecated. The folder it was loaded from stays set, as the copy is made from its files.
    /// </summary>
    public static void AdjustValuesForCopied(this WebArticleStyle? style)
    {
        if (style == null) return;
        var displayName = style.UINameIntelligent;
        style.Name = string.IsNullOrWhiteSpace(style.Name) ? style.Name : $@"{style.Name}-kopie";
        style.UIName = string.IsNullOrWhiteSpace(displayName) ? style.UIName : $@"{displayName} (Kopie)";
        style.IsDeprecated = false;
    }
}
