using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>
/// The article as the input forms of its style see it: its style and its values as objects. The forms
/// work on one dictionary that the article keeps; it is filled from the field values when the forms first
/// ask for it and handed back to them (as invariant text, see <see cref="WebArticleValues"/>) when the
/// article is stored.
/// </summary>
public partial class WebArticle : IDynamicDialogPartProvider
{
    private StringObjectDictionary? _dialogValues;

    IArticleStyleLike? IDynamicDialogPartProvider.ArticleStyle => ArticleStyle;

    bool IDynamicDialogPartProvider.IsNew => IsNew;

    StringObjectDictionary IDynamicDialogPartProvider.Values =>
        _dialogValues ??= new StringObjectDictionary(_fieldValues.ToDictionary(p => p.Key, p => (object)p.Value, StringComparer.OrdinalIgnoreCase));

    WebArticle? IDynamicDialogPartProvider.Article => this;

    /// <summary>Takes the values that the input forms changed into the field values (a null value removes its field).</summary>
    private void flushDialogValues()
    {
        if (_dialogValues == null) return;
        var values = Values;
        foreach (var pair in _dialogValues) values.SetValue(pair.Key, pair.Value);
    }
}
