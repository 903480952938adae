using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

public sealed partial class LayoutConfiguration
{
    /// <summary>
    /// The groups of the items that have the visibility and match the filter (see
    /// <see cref="LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter"/>; none: all), in the order their first items come.
    /// </summary>
    public IReadOnlyList<LayoutConfigurationCategory> GetCategories(LayoutElementVisibility visibility, string? filter = null)
    {
        var selectors = (_json["categories"] as JArray ?? new JArray()).OfType<JObject>()
            .Where(c => (string?)c["name"] != null)
            .GroupBy(c => (string)c["name"]!, StringComparer.OrdinalIgnoreCase)
            .ToDictionary(g => g.Key, g => (string?)g.First()["layoutEditorHighlightSelector"], StringComparer.OrdinalIgnoreCase);
        bool matches(LayoutConfigurationItem item) => LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, filter);

        return GetAllItems(visibility)
            .Where(matches)
            .GroupBy(i => string.IsNullOrWhiteSpace(i.GroupName) ? null : i.GroupName, StringComparer.OrdinalIgnoreCase)
            .Select(g => new LayoutConfigurationCategory(g.Key, g.Key != null && selectors.TryGetValue(g.Key, out var s) ? s : null, g.ToArray()) { Layout = Layout })
            .ToArray();
    }
}
