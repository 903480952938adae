using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;

/// <summary>
/// Whether the build writes rewrite rules (Apache) that send a page's earlier addresses
/// ([PageUrlRewriteInfo]) to its current one. Kept in the dynamic settings, with the dates that
/// <see cref="Rendering.UrlRewritingRenderingGenerator"/> compares.
/// </summary>
public sealed class UrlRewritingSettings
{
    public const string IsActiveSettingName = @"UrlRewriting.IsActive";
    public const string LatestBuildDateSettingName = @"UrlRewrite.LatestBuildDate";
    public const string LastChangeDateSettingName = @"UrlRewrite.LastChangeDate";
    public const string EverCreatedRewriteFileSettingName = @"UrlRewrite.EverCreatedRewriteFile";
    public const string InitialDbFillerEverFilledSettingName = @"UrlRewriteInitialDbFiller.EverFilled";

    private readonly WebProject _project;
    private bool _storedIsActive;

    public UrlRewritingSettings(WebProject project)
    {
        _project = project ?? throw new ArgumentNullException(nameof(project));
        Load();
    }

    public bool IsActive { get; set; }

    public void Load()
    {
        _storedIsActive = IsActive = GetBool(_project, IsActiveSettingName);
    }

    /// <summary>Writes the switch; a change is recorded as the last change, so the next build writes (or removes) the rules.</summary>
    public void Store()
    {
        _project.CheckThrowCanStoreSettings();
        _project.SettingsDynamic.PersistValue(IsActiveSettingName, IsActive ? @"true" : @"false");
        if (IsActive != _storedIsActive) SetDate(_project, LastChangeDateSettingName, DateTime.UtcNow);
        _storedIsActive = IsActive;
    }

    internal static bool GetBool(WebProject project, string name) =>
        bool.TryParse(Convert.ToString(project.SettingsDynamic.RetrieveValue(name, null), CultureInfo.InvariantCulture), out var b) && b;

    internal static DateTime GetDate(WebProject project, string name) =>
        DateTime.TryParse(Convert.ToString(project.SettingsDynamic.RetrieveValue(name, null), CultureInfo.InvariantCulture),
            CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var d) ? d : DateTime.MinValue;

    internal static void SetDate(WebProject project, string name, DateTime value) =>
        project.SettingsDynamic.PersistValue(name, value == DateTime.MinValue ? null : value.ToUniversalTime().ToString(@"o", CultureInfo.InvariantCulture));
}
