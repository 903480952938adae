using Newtonsoft.Json.Linq;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

/// <summary>
/// What a layout allows, from layout.json: "allowSvg" (SVG images), "canAreaCss", "canContainer", "canContainerCss",
/// "canParagraphCss", "canParagraphColumnCss" (CSS fields of the page's elements), "canWebFonts", "isSelectable",
/// "isVisible" (offered in the lists; default true), "minLic" (<see cref="MinimumLayoutLicense"/>), "presetFontNames",
/// "wasDownloaded" (set in the packages of the layout library).
/// </summary>
public sealed partial class LayoutConfiguration
{
    private JObject _json = new();

    public bool AllowSvg => flag(@"allowSvg", false);

    public bool CanAreaCss => flag(@"canAreaCss", false);

    public bool CanContainer => flag(@"canContainer", false);

    public bool CanContainerCss => flag(@"canContainerCss", false);

    public bool CanParagraphCss => flag(@"canParagraphCss", false);

    public bool CanParagraphColumnCss => flag(@"canParagraphColumnCss", false);

    public bool CanWebFonts => flag(@"canWebFonts", false);

    public bool IsSelectable => flag(@"isSelectable", true);

    public bool IsVisible => flag(@"isVisible", true);

    public bool WasDownloaded => flag(@"wasDownloaded", false);

    public MinimumLayoutLicense MinLic =>
        Enum.TryParse<MinimumLayoutLicense>((string?)_json["minLic"], true, out var lic) ? lic : MinimumLayoutLicense.Free;

    /// <summary>The fonts the layout's font items offer first.</summary>
    public IReadOnlyList<string> PresetFontNames =>
        (_json["presetFontNames"] as JArray)?.Select(f => (string?)f ?? string.Empty).Where(f => f.Length > 0).ToArray() ?? Array.Empty<string>();

    /// <summary>The items whose visibility is one of those given (all without).</summary>
    public IReadOnlyList<LayoutConfigurationItem> GetAllItems(LayoutElementVisibility visibility = LayoutElementVisibility.All) =>
        Items.Where(i => (i.GetCalculatedVisibility() & visibility) != 0).ToArray();

    private bool flag(string name, bool defaultValue) => (bool?)_json[name] ?? defaultValue;
}
