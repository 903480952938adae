using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

public partial class ArticleGroup
{
    /// <summary>
    /// Reads the content again for <paramref name="page"/> and fills the page placeholders in its articles'
    /// values ({{page.title}}, {{page.description}}, {{page.language}}, as the page template writes them).
    /// Returns the group itself, ready to be inserted into the page.
    /// </summary>
    public ArticleGroup ReplacePlaceholders(WebPage page)
    {
        ReloadContent(page);
        if (Content == null) return this;

        var replacements = new Dictionary<string, string>
        {
            [@"{{page.title}}"] = page.TitleOrName,
            [@"{{page.description}}"] = page.Description ?? string.Empty,
            [@"{{page.language}}"] = string.IsNullOrWhiteSpace(page.Language2) ? @"de" : page.Language2,
        };

        foreach (var values in Content.Descendants().OfType<JProperty>().Where(p => p.Name == @"values").Select(p => p.Value).OfType<JObject>())
        {
            foreach (var value in values.Properties().Where(v => v.Value.Type == JTokenType.String))
            {
                var text = (string)value.Value!;
                foreach (var replacement in replacements) text = text.Replace(replacement.Key, replacement.Value);
                value.Value = text;
            }
        }

        return this;
    }
}
