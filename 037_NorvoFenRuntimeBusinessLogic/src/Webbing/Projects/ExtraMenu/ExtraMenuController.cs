using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ExtraMenu;

/// <summary>
/// The extra menu of a website (a few links beside the navigation) and the switch of its
/// language menu. Kept in attributes: the flags "show_extra_menu" and "show_language_menu"
/// (global), and six slots "extramenu_{1..6}_name/_url/_target/_nofollow", global or set on a
/// page or project folder, where they hold for its sub-pages.
/// </summary>
public sealed class ExtraMenuController
{
    public const int SlotCount = 6;
    public const string ShowExtraMenuAttributeName = @"show_extra_menu";
    public const string ShowLanguageMenuAttributeName = @"show_language_menu";

    private readonly WebProject _project;

    public ExtraMenuController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public bool WantExtraMenu
    {
        get => getFlag(ShowExtraMenuAttributeName);
        set => setFlag(ShowExtraMenuAttributeName, value);
    }

    public bool WantLanguageMenu
    {
        get => getFlag(ShowLanguageMenuAttributeName);
        set => setFlag(ShowLanguageMenuAttributeName, value);
    }

    /// <summary>A language menu shows only when the website has more than one project folder.</summary>
    public bool CanLanguageMenu => _project.PageManager.ProjectFolderCount() > 1;

    /// <summary>The six slots as they hold for the page (global ones for null).</summary>
    public List<ExtraMenuModel> GetModels(WebPage? page)
    {
        string? value(int slot, string part)
        {
            var name = slotAttributeName(slot, part);
            return page == null
                ? _project.AttributeManager.GetGlobalAttribute(name, null)
                : page.GetInheritedAttributeValue(name);
        }

        return Enumerable.Range(1, SlotCount).Select(slot => new ExtraMenuModel
        {
            Name = value(slot, "name"),
            Url = value(slot, "url"),
            Target = value(slot, "target"),
            NoFollow = string.Equals(value(slot, "nofollow"), "true", StringComparison.OrdinalIgnoreCase),
        }).ToList();
    }

    /// <summary>
    /// Writes the given links into the slots in order (global ones for null, else on the page)
    /// and clears the remaining slots.
    /// </summary>
    public void SetModels(IEnumerable<ExtraMenuModel> models, WebPage? page)
    {
        var list = (models ?? Enumerable.Empty<ExtraMenuModel>()).ToList();
        if (list.Count > SlotCount) throw new ArgumentException($"Das Zusatzmenü hat höchstens {SlotCount} Einträge.", nameof(models));

        for (var slot = 1; slot <= SlotCount; slot++)
        {
            var model = slot <= list.Count ? list[slot - 1] : null;
            set(slot, "name", model?.Name);
            set(slot, "url", model?.Url);
            set(slot, "target", model?.Target);
            set(slot, "nofollow", model?.NoFollow == true ? "true" : null);
        }

        void set(int slot, string part, string? value)
        {
            var name = slotAttributeName(slot, part);
            if (page == null)
            {
                if (!string.Equals(_project.AttributeManager.GetGlobalAttribute(name, null) ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal))
                {
                    _project.AttributeManager.SetGlobalAttribute(name, value, ExtraMenuCategoryName, StoreInformation.All, true);
                }
            }
            else if (!string.Equals(page.GetAttributeValue(name) ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal))
            {
                page.SetAttribute(name, value, StoreInformation.All);
            }
        }
    }

    /// <summary>The flags and the global slots as JSON, to tell whether an edit changed anything.</summary>
    public string DumpAsJsonString() =>
        JsonConvert.SerializeObject(new { WantExtraMenu, WantLanguageMenu, Models = GetModels(null) });

    public const string ExtraMenuCategoryName = @"extramenu";

    private static string slotAttributeName(int slot, string part) => $"extramenu_{slot}_{part}";

    private bool getFlag(string name) =>
        string.Equals(_project.AttributeManager.GetGlobalAttribute(name, null, true), "true", StringComparison.OrdinalIgnoreCase);

    private void setFlag(string name, bool value)
    {
        if (getFlag(name) == value && _project.AttributeManager.GetGlobalAttribute(name, null) != null) return;
        _project.AttributeManager.SetGlobalAttribute(name, value ? "true" : "false", ExtraMenuCategoryName, StoreInformation.All, true);
    }
}
