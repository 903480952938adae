using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;

/// <summary>
/// Notices when the set of web fonts the project uses (content and, while editing, the tried ones) changed since it
/// was last checked (kept in the dynamic settings under <see cref="SettingsKey"/>): then every page must load other
/// fonts, so all pages are marked to be built again.
/// </summary>
public sealed class FontsUsageController
{
    public const string SettingsKey = @"WebFonts.LastUsedFamilies";

    private readonly WebProject _project;

    public FontsUsageController(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    /// <summary>
    /// True when the set changed (or <paramref name="forceNotify"/>); the new set is kept and, unless
    /// <paramref name="dontSetPagesDirty"/>, all pages are marked dirty.
    /// </summary>
    public bool CheckNotifyPossibleWebFontsChanged(bool forceNotify = false, bool dontSetPagesDirty = false)
    {
        var families = new ActuallyUsedFontsController(_project).GetAllWebFontsThatNeedToBeIncluded(null, true)
            .Select(f => f.Family!)
            .OrderBy(f => f, StringComparer.OrdinalIgnoreCase);
        var current = string.Join("\n", families);
        var changed = !string.Equals(current, _project.SettingsDynamic[SettingsKey] as string ?? string.Empty, StringComparison.OrdinalIgnoreCase);
        if (changed)
        {
            _project.SettingsDynamic[SettingsKey] = current;
            _project.SettingsDynamic.Flush(false);
        }

        if ((changed || forceNotify) && !dontSetPagesDirty)
            _project.DependencyManager.SetAllPagesDirty(@"Die verwendeten Web-Schriftarten haben sich geändert.", PageSetDirtyMode.NormalMode);
        return changed || forceNotify;
    }
}
