using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;

/// <summary>
/// The display settings that an area of a page template gives its containers, paragraphs or columns (layout.json
/// area "containerStyle", "paragraphStyle", "paragraphColumnStyle": <c>{ "name": "...", "fields": [ ... ], "defaults": { ... } }</c>):
/// fields as a widget's, shown by the display settings of such an element.
/// </summary>
public sealed class PageTemplateAreaElementStyle : IArticleStyleLike
{
    private readonly JObject _defaults;

    private PageTemplateAreaElementStyle(JObject json)
    {
        Name = (string?)json["name"];
        _defaults = json["defaults"] as JObject ?? new JObject();
        FieldDefinitions = FieldDefinitionLoader.LoadFields(json["fields"], this).ToList();
    }

    /// <summary>Null without such an object.</summary>
    internal static PageTemplateAreaElementStyle? FromJson(JToken? json) => json is JObject o ? new PageTemplateAreaElementStyle(o) : null;

    public string? Name { get; }

    public string? WidgetName => Name;

    public List<WebStyleFieldDefinitionBase> FieldDefinitions { get; }

    public string? LoadedFromJsonFolderPath => null;

    public FolderScope LoadedFromScope => default;

    public bool IsDeprecated => false;

    public bool UserCanResizeDialog => true;

    public object? GetDefault(string name) => StyleDefaultHelper.ToValue(_defaults[name]);

    public Tuple<string, string>[] GetDefaultList(string name) => StyleDefaultHelper.ToList(_defaults[name]);
}
