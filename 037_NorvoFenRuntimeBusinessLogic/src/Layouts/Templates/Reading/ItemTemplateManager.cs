namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;

/// <summary>The item templates a style offers (for the article dialogs' choice of a template).</summary>
public sealed class ItemTemplateManager
{
    private readonly ScopedTemplateContentReadController _readController;

    public ItemTemplateManager(ScopedTemplateContentReadController readController)
    {
        _readController = readController ?? throw new ArgumentNullException(nameof(readController));
    }

    /// <summary>
    /// The style's item templates in their order; with <paramref name="includeNone"/> first an entry without name
    /// ("Standard": the style's default). None for a style that is not found.
    /// </summary>
    public ItemTemplateName[] GetItemTemplateNames(string? styleName, bool includeNone)
    {
        var style = _readController.GetArticleStyleByName(styleName);
        if (style == null) return Array.Empty<ItemTemplateName>();
        var names = style.ItemTemplates.Select(t => new ItemTemplateName(t.FileNameNoExt, t.UIName));
        return (includeNone ? new[] { new ItemTemplateName(string.Empty, @"Standard") }.Concat(names) : names).ToArray();
    }
}
