using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

/// <summary>Field definitions read from a JSON array of fields (as in widget.json, e.g. a style's extra "fields").</summary>
public static class FieldDefinitionLoader
{
    /// <summary>One definition per field object of the array (nothing for no array), each belonging to the given style.</summary>
    public static IEnumerable<WebStyleFieldDefinitionBase> LoadFields(JToken? fields, IArticleStyleLike? style)
    {
        foreach (var field in (fields as JArray ?? new JArray()).OfType<JObject>())
        {
            var definition = WebStyleFieldDefinitionBase.FromJson(field);
            definition.StyleLike = style;
            yield return definition;
        }
    }
}
