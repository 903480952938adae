namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// The items of one group of a layout's configuration (an item's "group"), as the layout editor lists them.
/// layout.json "categories": [{"name", "layoutEditorHighlightSelector"}] adds, per group name, the CSS selector
/// the editor highlights in the preview while the category is open.
/// </summary>
public sealed partial class LayoutConfigurationCategory
{
    private readonly IReadOnlyList<LayoutConfigurationItem> _items;

    public LayoutConfigurationCategory(string? name, string? layoutEditorHighlightSelector, IReadOnlyList<LayoutConfigurationItem> items)
    {
        Name = name;
        LayoutEditorHighlightSelector = layoutEditorHighlightSelector;
        _items = items;
    }

    /// <summary>The group's name; null for the items without a group.</summary>
    public string? Name { get; }

    public string UniqueID => Name ?? string.Empty;

    public string? LayoutEditorHighlightSelector { get; }

    /// <summary>How many items the category holds.</summary>
    public int GroupCount => _items.Count;

    /// <summary>The category's items whose visibility is one of those given (a category has no sub-categories, so <paramref name="recursive"/> changes nothing).</summary>
    public IReadOnlyList<LayoutConfigurationItem> GetAllItems(LayoutElementVisibility visibility, bool recursive = true) =>
        _items.Where(i => (i.GetCalculatedVisibility() & visibility) != 0).ToArray();

    public override string ToString() => Name ?? string.Empty;
}
