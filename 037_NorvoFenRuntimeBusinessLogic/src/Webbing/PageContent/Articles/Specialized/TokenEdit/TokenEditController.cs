using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TokenEdit;

/// <summary>A token field of an article: its value is the tokens separated by ", " (each once, in their order).</summary>
public static class TokenEditController
{
    private const string Separator = @", ";

    public static string[] Split(string? value) =>
        (value ?? string.Empty).Split(new[] { ',', ';', '\n' }, StringSplitOptions.RemoveEmptyEntries)
        .Select(t => t.Trim()).Where(t => t.Length > 0).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();

    public static TokenEditModel GetModel(StringObjectDictionary values, string fieldName) =>
        new() { Tokens = Split(values != null && values.TryGetValue(fieldName, out var v) ? v as string ?? v?.ToString() : null) };

    public static void PutModel(StringObjectDictionary values, string fieldName, TokenEditModel? model) =>
        values[fieldName] = string.Join(Separator, Split(string.Join(@",", model?.Tokens ?? Array.Empty<string>())));

    /// <summary>All tokens of all token fields of the project's articles, each once (sorted), as choices.</summary>
    public static IEnumerable<string> GetAllDistinctTokens(WebProject project)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        var tokens = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var article in project.ArticleManager.GetAllArticles())
        {
            var style = article.GetStyle();
            if (style == null) continue;
            foreach (var field in style.GetFieldDefinitionsDeepFlat().Where(f => f.FieldType == StyleFieldType.TokenEdit && !string.IsNullOrEmpty(f.Name)))
            {
                foreach (var token in Split(article.Values.GetValue(field.Name!) as string)) tokens.Add(token);
            }
        }

        return tokens;
    }
}
