using Newtonsoft.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>
/// Fonts tried in the editors before they are stored (so that the preview loads them): kept in the project's
/// dynamic settings under <see cref="SettingsKey"/> as JSON, until <see cref="RemoveAllFonts"/>.
/// </summary>
public sealed class TemporaryUsedFontsController : BaseUsedFontsController
{
    public const string SettingsKey = @"WebFonts.TemporaryUsedFonts";

    public TemporaryUsedFontsController(WebProject project)
        : base(project)
    {
    }

    protected override IEnumerable<FontUsage> GetFontUsages()
    {
        var json = Project.SettingsDynamic[SettingsKey] as string;
        return string.IsNullOrWhiteSpace(json) ? Array.Empty<FontUsage>() : JsonConvert.DeserializeObject<List<FontUsage>>(json!) ?? new List<FontUsage>();
    }

    /// <summary>Adds a font (once per family).</summary>
    public void AddFont(FontUsage font)
    {
        if (font == null) throw new ArgumentNullException(nameof(font));
        var fonts = GetFontUsages().ToList();
        if (fonts.Contains(font)) return;
        fonts.Add(font);
        Project.SettingsDynamic[SettingsKey] = JsonConvert.SerializeObject(fonts);
        Project.SettingsDynamic.Flush(false);
    }

    /// <summary>Forgets all; with <paramref name="flush"/> the settings are written at once.</summary>
    public void RemoveAllFonts(bool flush)
    {
        Project.SettingsDynamic[SettingsKey] = null;
        if (flush) Project.SettingsDynamic.Flush(false);
    }
}
