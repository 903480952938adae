using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>
/// An article area of a page template (the place {{area:&lt;name&gt;}} in templates/page.html), declared in
/// layout.json "areas": <c>{ "name": "content", "uiName": "Inhalt", "maxColumns": 4,
/// "allowRssFeedFromArticles": true, "validArticleStyles": [ "*" ] }</c>.
/// </summary>
public sealed class PageTemplateAreaInfo : IComparable<PageTemplateAreaInfo>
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

    /// <summary>The display settings of the area's containers (layout.json area "containerStyle"); null: none.</summary>
    public PageTemplateAreaElementStyle? ContainerStyle { get; set; }

    /// <summary>The display settings of the area's paragraphs ("paragraphStyle"); null: none.</summary>
    public PageTemplateAreaElementStyle? ParagraphStyle { get; set; }

    /// <summary>The display settings of the area's paragraph columns ("paragraphColumnStyle"); null: none.</summary>
    public PageTemplateAreaElementStyle? ParagraphColumnStyle { get; set; }

    /// <summary>The area's place in layout.json "areas"; areas that only the template names come after those.</summary>
    internal int Position { get; init; } = int.MaxValue;

    /// <summary>Areas sort in the order layout.json declares them.</summary>
    public int CompareTo(PageTemplateAreaInfo? other) => other == null ? 1 : Position.CompareTo(other.Position);

    internal static PageTemplateAreaInfo FromJson(JObject json, int position) => new()
    {
        Position = position,
        ContainerStyle = PageTemplateAreaElementStyle.FromJson(json["containerStyle"]),
        ParagraphStyle = PageTemplateAreaElementStyle.FromJson(json["paragraphStyle"]),
        ParagraphColumnStyle = PageTemplateAreaElementStyle.FromJson(json["paragraphColumnStyle"]),
        Name = (string?)json["name"],
        UIName = (string?)json["uiName"],
        MaxColumns = (int?)json["maxColumns"] ?? 0,
        AllowRssFeedFromArticles = (bool?)json["allowRssFeedFromArticles"] ?? false,
        ValidArticleStyles = (json["validArticleStyles"] as JArray)?.Select(s => (string?)s ?? string.Empty).ToArray() ?? Array.Empty<string>(),
    };
}
