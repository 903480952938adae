using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

/// <summary>
/// Reads and writes a form article's settings and fields, each as JSON in one of the article's
/// values (<see cref="ModelFieldName"/>, <see cref="ElementsFieldName"/>).
/// </summary>
public static class HtmlFormController
{
    public const string ModelFieldName = @"form";
    public const string ElementsFieldName = @"form-elements";

    /// <summary>The form's settings; empty ones when none are stored.</summary>
    public static HtmlFormModel GetModelFromArticle(WebArticleValues values) =>
        read<HtmlFormModel>(values, ModelFieldName) ?? new HtmlFormModel();

    public static void PutModelToArticle(WebArticleValues values, HtmlFormModel model) =>
        values[ModelFieldName] = JsonConvert.SerializeObject(model ?? new HtmlFormModel(), Formatting.None);

    /// <summary>The form's fields in their order; none when none are stored.</summary>
    public static HtmlFormElementModel[] GetModelsFromArticle(WebArticleValues values) =>
        read<HtmlFormElementModel[]>(values, ElementsFieldName)?.Where(e => e != null).ToArray() ?? Array.Empty<HtmlFormElementModel>();

    /// <summary>Stores the fields in this order; a field without ID (a new one) gets the next free ID.</summary>
    public static void PutModelsToArticle(WebArticleValues values, HtmlFormElementModel[] models)
    {
        var list = (models ?? Array.Empty<HtmlFormElementModel>()).Where(e => e != null).ToArray();
        var nextID = list.Select(e => e.ID).DefaultIfEmpty(0).Max();
        var used = new HashSet<long>();
        foreach (var element in list)
        {
            if (element.ID <= 0 || !used.Add(element.ID))
            {
                element.ID = ++nextID;
                used.Add(element.ID);
            }
        }

        values[ElementsFieldName] = JsonConvert.SerializeObject(list, Formatting.None);
    }

    private static T? read<T>(WebArticleValues values, string fieldName) where T : class
    {
        var text = values?.GetValue(fieldName) as string;
        if (string.IsNullOrWhiteSpace(text)) return null;
        try
        {
            return JsonConvert.DeserializeObject<T>(text!);
        }
        catch (JsonException)
        {
            return null;
        }
    }
}
