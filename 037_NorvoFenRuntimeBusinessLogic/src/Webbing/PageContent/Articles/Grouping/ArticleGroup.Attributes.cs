using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;

/// <summary>
/// The attributes an article group brings (articlegroup.json "attributes": name, value,
/// categoryName, uiName, entail): chosen when it is exported, set on the page it is inserted into
/// where the page doesn't have them yet.
/// </summary>
public partial class ArticleGroup
{
    public const string AttributesJsonName = @"attributes";

    /// <summary>The group's attributes (not stored in a project; read for the project the group was read for).</summary>
    public List<WebAttribute> Attributes { get; } = new();

    private void readAttributes(JArray? attributes, WebProject? project)
    {
        Attributes.Clear();
        if (attributes == null || project == null) return;
        foreach (var item in attributes.OfType<JObject>())
        {
            var name = (string?)item["name"];
            if (string.IsNullOrWhiteSpace(name)) continue;
            Attributes.Add(new WebAttribute(project)
            {
                Name = name!,
                Value = (string?)item["value"],
                CategoryName = (string?)item["categoryName"],
                UIName = (string?)item["uiName"],
                Entail = (bool?)item["entail"] ?? true,
            });
        }
    }

    private JArray attributesToJson() => new(Attributes.Select(a => new JObject
    {
        ["name"] = a.Name,
        ["value"] = a.Value,
        ["categoryName"] = a.CategoryName,
        ["uiName"] = a.UIName,
        ["entail"] = a.Entail,
    }));
}
