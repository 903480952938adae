using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>The items of one category (see <see cref="LayoutConfigurationCategory.GetPropertyGridProvider"/>) for the designer's property grid.</summary>
public sealed class LayoutConfigurationCategoryDesignerGridProvider : BaseLayoutConfigurationDesignerGridProvider
{
    /// <summary>The filter of a click in the preview: "zple:&lt;element&gt;" or "zple:&lt;element&gt;#&lt;area&gt;".</summary>
    public const string PreviewElementFilterPrefix = @"zple:";

    public LayoutConfigurationCategoryDesignerGridProvider(LayoutConfigurationCategory category, Core.Layout layout, Ref<LayoutVariant?> variant,
        LayoutElementVisibility visibility, string? filter, bool recursive)
        : base(layout, variant)
    {
        Category = category ?? throw new ArgumentNullException(nameof(category));
        Items = category.GetAllItems(visibility, recursive).Where(i => DoesMatchFilter(i, filter)).ToArray();
    }

    public LayoutConfigurationCategory Category { get; }

    public override IReadOnlyList<LayoutConfigurationItem> Items { get; }

    /// <summary>
    /// Whether an item passes the designer's filter: none passes all; "zple:&lt;element&gt;[#&lt;area&gt;]" (a click in the
    /// preview) the items whose preview elements name the element (in that area, or without areas); any other text the items
    /// whose name, unique ID or group holds it (case-insensitive).
    /// </summary>
    public static bool DoesMatchFilter(LayoutConfigurationItem item, string? filter)
    {
        if (item == null) throw new ArgumentNullException(nameof(item));
        if (string.IsNullOrWhiteSpace(filter)) return true;

        var text = filter!.Trim();
        if (text.StartsWith(PreviewElementFilterPrefix, StringComparison.OrdinalIgnoreCase))
        {
            var parts = text.Substring(PreviewElementFilterPrefix.Length).Split(new[] { '#' }, 2);
            var element = parts[0].Trim();
            var area = parts.Length > 1 ? parts[1].Trim() : null;

            return (item.PreviewElements ?? Array.Empty<LayoutConfigurationItemPreviewElement>()).Any(e =>
                (e.ZpLeEls ?? Array.Empty<string>()).Contains(element, StringComparer.OrdinalIgnoreCase) &&
                (string.IsNullOrEmpty(area) || e.AreaNames is not { Length: > 0 } || e.AreaNames.Contains(area, StringComparer.OrdinalIgnoreCase)));
        }

        return new[] { item.Name, item.UniqueID, item.GroupName }.Any(t => t?.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
    }
}
