using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>
/// An article area of a page template (the place {{area:&lt;name&gt;}} in templates/page.html), declared in
/// layout.json "areas": <c>{ "name": "content", "uiName": "Inhalt", "maxColumns": 4,
/// "allowRssFeedFromArticles": true, "validArticleStyles": [ "*" ] }</c>.
/// </summary>
public sealed class PageTemplateAreaInfo
{
    public string? Name { get; set; }

    public string? UIName { get; set; }

    /// <summary>The UI name, else the name.</summary>
    public string? UserReadableName => string.IsNullOrWhiteSpace(UIName) ? Name : UIName;

    /// <summary>The same as <see cref="UserReadableName"/>.</summary>
    public string? GetUiNameIntelli() => UserReadableName;

    /// <summary>The most columns a paragraph of the area may have (0: no limit).</summary>
    public int MaxColumns { get; set; }

    public bool AllowRssFeedFromArticles { get; set; }

    /// <summary>The article styles allowed in the area; empty or "*": all.</summary>
    public string[] ValidArticleStyles { get; set; } = Array.Empty<string>();

    internal static PageTemplateAreaInfo FromJson(JObject json) => new()
    {
        Name = (string?)json["name"],
        UIName = (string?)json["uiName"],
        MaxColumns = (int?)json["maxColumns"] ?? 0,
        AllowRssFeedFromArticles = (bool?)json["allowRssFeedFromArticles"] ?? false,
        ValidArticleStyles = (json["validArticleStyles"] as JArray)?.Select(s => (string?)s ?? string.Empty).ToArray() ?? Array.Empty<string>(),
    };
}
