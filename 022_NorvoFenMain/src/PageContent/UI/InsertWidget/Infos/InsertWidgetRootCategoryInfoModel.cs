/*
 * Pairs a root style category with its display text; GetText and ToString both return that text,
 * or an empty string when it was null.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;

namespace NorvoFen.Main.PageContent.UI.InsertWidget.Infos;

public sealed class InsertWidgetRootCategoryInfoModel
{
    private readonly string? _text = null;

    public InsertWidgetRootCategoryInfoModel(string? text, WebStyleRootCategory rootCategory)
    {
        _text = text;
        RootCategory = rootCategory;
    }

    public WebStyleRootCategory RootCategory { get; }

    public string GetText()
    {
        return _text ?? string.Empty;
    }

    public override string ToString()
    {
        return _text ?? string.Empty;
    }
}
