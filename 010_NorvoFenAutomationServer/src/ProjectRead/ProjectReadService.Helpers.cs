using NorvoFen.RuntimeBusinessLogic.Rendering.RobotsTxt;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// The names and small helpers the tool methods share: the keys of the project's dynamic settings
/// they read and write (the core's own keys), the tool names of the article service, and the
/// value comparisons and normalizations of the mutation tools.
/// </summary>
public sealed partial class ProjectReadService
{
    private const string OutputSettingsKey = WebProjectSettingsOutput.OutputSettingsKey;
    private const string OutputBaseFolderAttributeName = WebProjectSettingsOutput.OutputBaseFolderAttributeName;
    private const string WantDeleteSitemapKey = SitemapController.WantDeleteKey;
    private const string WantDeleteRssKey = RssHelper.WantDeleteKey;
    private const string WantDeleteRobotsTxtKey = @"RobotsTxt.WantDelete";
    private const string UrlRewritingIsActiveKey = UrlRewritingSettings.IsActiveSettingName;
    private const string UrlRewriteLatestBuildDateKey = UrlRewritingSettings.LatestBuildDateSettingName;
    private const string UrlRewriteLastChangeDateKey = UrlRewritingSettings.LastChangeDateSettingName;
    private const string UrlRewriteEverCreatedRewriteFileKey = UrlRewritingSettings.EverCreatedRewriteFileSettingName;
    private const string UrlRewriteInitialDbFillerEverFilledKey = UrlRewritingSettings.InitialDbFillerEverFilledSettingName;
    private const string LastServerRequirementsCheckTimestampUtcKey = WebProjectSettingsPublishing.LastServerRequirementsCheckTimestampUtcKey;
    private const string LastServerRequirementsCheckOutcomeKey = WebProjectSettingsPublishing.LastServerRequirementsCheckOutcomeKey;
    private const string LastServerRequirementsCheckOriginKey = WebProjectSettingsPublishing.LastServerRequirementsCheckOriginKey;
    private const string LastServerRequirementsCheckFingerprintKey = WebProjectSettingsPublishing.LastServerRequirementsCheckFingerprintKey;
    private const string DidEverShowPublishDialogSuccessfullyKey = nameof(WebProjectSettingsPublishing.DidEverShowPublishDialogSuccessfully);
    private const string DidManuallyChoosePublishProtocolKey = @"DidManuallyChoosePublishProtocol";

    private const string CreateArticleServiceGetToolName = @"zp_article_get";
    private const string CreateArticleServiceListToolName = @"zp_page_articles_list";
    private const string CreateArticleServiceUpdateToolName = @"zp_article_update";
    private const string CreateArticleServiceLayoutSettingsUpdateToolName = @"zp_article_layout_settings_update";
    private const string CreateArticleValuesUpdateOperation = @"update_article";

    private const string ImportedPackageContentMutationTarget = @"ImportedPackageContent";
    private const string RefreshesGeneratedProjectOutputTarget = @"GeneratedProjectOutput";

    /// <summary>Same entries, ignoring order and case (the stored keywords of a page).</summary>
    private static bool AreStringSetsEqual(IEnumerable<string> first, IEnumerable<string> second) =>
        new HashSet<string>(first, StringComparer.OrdinalIgnoreCase).SetEquals(second);

    /// <summary>Keywords trimmed, the empty ones dropped, each once (first spelling kept).</summary>
    private static string[] NormalizeMetaKeywords(IEnumerable<string?> metaKeywords) =>
        metaKeywords
            .Select(keyword => keyword?.Trim())
            .Where(keyword => !string.IsNullOrEmpty(keyword))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .ToArray()!;

    /// <summary>Line ends as \r\n, trailing blanks of the lines and empty lines at the end removed; blank text is null.</summary>
    private static string? NormalizeOptionalMultilineText(string? text)
    {
        if (string.IsNullOrWhiteSpace(text)) return null;
        var lines = text!.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n').Select(line => line.TrimEnd()).ToList();
        while (lines.Count > 0 && lines[^1].Length == 0) lines.RemoveAt(lines.Count - 1);
        return string.Join("\r\n", lines);
    }

    /// <summary>A trimmed name that must not be empty (a field name of an article).</summary>
    private static string NormalizeRequiredIdentifier(string? value, string parameterName, string what)
    {
        var normalized = value?.Trim();
        if (string.IsNullOrEmpty(normalized))
            throw new ArgumentException($"{what} darf nicht leer sein.", parameterName);
        return normalized!;
    }

    /// <summary>Sets the area values of a page given per area name; an empty value removes the area's value.</summary>
    private static void SetAreaValueMapIfChanged(
        WebPage page,
        string fieldName,
        IReadOnlyDictionary<string, string?> values,
        Func<string, string?> getter,
        Action<string, string?> setter,
        ICollection<string> changedFields)
    {
        foreach (var (areaName, rawValue) in values)
        {
            var value = string.IsNullOrWhiteSpace(rawValue) ? null : rawValue!.Trim();
            if (string.Equals(getter(areaName) ?? string.Empty, value ?? string.Empty, StringComparison.Ordinal)) continue;
            setter(areaName, value);
            changedFields.Add($"{fieldName}[{areaName}]");
        }
    }

    /// <summary>Writes a flag into the project's dynamic settings when it has another value there.</summary>
    private static void SetDynamicSettingIfChanged(WebProject project, string key, bool value, ICollection<string> changedFields)
    {
        var stored = project.SettingsDynamic[key];
        if (stored != null && bool.TryParse(stored.ToString(), out var current) && current == value) return;
        project.SettingsDynamic[key] = value.ToString();
        changedFields.Add(key);
    }

    /// <summary>The single permissions a permission value holds, by name.</summary>
    private static IReadOnlyList<string> GetUserPagePermissionNames(UserPagePermission permissions) =>
        Enum.GetValues<UserPagePermission>()
            .Where(flag => flag != UserPagePermission.NoPermission && permissions.HasFlag(flag))
            .Select(flag => flag.ToString())
            .ToArray();

    /// <summary>All page permissions that a tool can set, with their values.</summary>
    private static IReadOnlyList<UserPagePermissionFlagInfo> ToUserPagePermissionFlagInfos() =>
        Enum.GetValues<UserPagePermission>()
            .Where(flag => flag != UserPagePermission.NoPermission)
            .Select(flag => new UserPagePermissionFlagInfo(flag.ToString(), (int)flag, StringHelper.GetEnumDescription(flag, true)))
            .ToArray();

    /// <summary>Reports a step of a long tool call to the client, after checking for cancellation.</summary>
    private static void ReportProgress(IProgress<ModelContextProtocol.ProgressNotificationValue>? progress, float current, float total, string message) =>
        progress?.Report(new ModelContextProtocol.ProgressNotificationValue { Progress = current, Total = total, Message = message });

    /// <summary>The program of the upgrade module (a dynamic module), downloaded when it is missing or old.</summary>
    private static string DownloadAndInstallUpgradeModule() =>
        AutomationDynamicModuleDownloadController.CheckAndDownloadModule(@"upgrade", CancellationToken.None, preferConsoleVersion: true);
}
