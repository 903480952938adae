using System.Diagnostics;
using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>
/// Whether a project folder is of an earlier version, and its upgrade through the external
/// "upgrade" dynamic module (the format before the project database). The version of a project is
/// its database version, kept as <see cref="DbVersionSettingName"/> in the dynamic settings
/// (settings/dynamic.xml; none recorded: only the schema counts) together with its database schema:
/// a project whose database lacks tables or columns of the current script is of an earlier version too.
/// The upgrade of a project in the current format is <see cref="Core.WebProjectUpgrader"/>.
/// </summary>
public static class WebProjectUpgradeController
{
    /// <summary>The database version of this program (major version times 100).</summary>
    public const int CurrentDbVersion = 1600;

    public const string DbVersionSettingName = @"DbVersion";

    /// <summary>The version of a project folder (0: none recorded).</summary>
    public static int GetDbVersion(DirectoryInfo projectFolder) =>
        int.TryParse(Convert.ToString(new WebProjectSettingsDynamic(projectFolder).RetrieveValue(DbVersionSettingName, null), CultureInfo.InvariantCulture),
            NumberStyles.Integer, CultureInfo.InvariantCulture, out var version) ? version : 0;

    /// <summary>Records the project's database version (while it is open), so that the next check upgrades from it; 0 or less does nothing.</summary>
    public static void ForceDbVersion(Webbing.Projects.WebProject project, int dbVersion)
    {
        if (project == null) throw new ArgumentNullException(nameof(project));
        if (dbVersion <= 0) return;
        project.CheckThrowCanStoreSettings();
        project.SettingsDynamic.PersistValue(DbVersionSettingName, dbVersion.ToString(CultureInfo.InvariantCulture));
    }

    internal static void SetCurrentDbVersion(Webbing.Projects.WebProject project) =>
        project.SettingsDynamic.PersistValue(DbVersionSettingName, CurrentDbVersion.ToString(CultureInfo.InvariantCulture));

    public static WebProjectUpgradeCheckResult CheckUpdate(WebProjectUpgradeCheckInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        if (string.IsNullOrWhiteSpace(information.WebProjectBaseFolderPath)) throw new ArgumentException("Es ist kein Projektordner angegeben.", nameof(information));
        information.Progress?.CheckThrowCancel("Prüfe die Version des Projekts …");

        var path = new ZspFileOrDirectoryInfo(information.WebProjectBaseFolderPath);
        var folder = new DirectoryInfo(WebProjectHelper.NormalizeWebProjectPath(path) ?? information.WebProjectBaseFolderPath!);
        var result = new WebProjectUpgradeCheckResult { ProjectBasePath = folder.FullName, ProjectName = folder.Name, AllowUpgrade = true };

        if (!new WebProjectHelper().IsValidWebPath(path))
        {
            // A project file without a project database: the format before it.
            if (folder.Exists && folder.GetFiles(@"*" + WebProjectHelper.ProjectFileExtension).Length > 0)
            {
                result.NeedLegacyConverter = result.NeedUpgrade = result.IsMajorVersionUpgrade = result.ShouldAskConfirm = true;
                return result;
            }
            throw new InvalidOperationException($"Der Pfad „{folder.FullName}“ ist kein gültiges Webprojekt.");
        }

        result.DbVersion = GetDbVersion(folder);
        if (result.DbVersion > CurrentDbVersion)
        {
            // Made by a later version of the program: nothing to do here, and nothing that may be done.
            result.AllowUpgrade = false;
            return result;
        }

        var schemaBehind = ProjectDatabaseSchema.NeedsUpdate(new ProjectDatabaseInformationSqlCe(folder).CreateQuerier(null, true));
        result.IsMajorVersionUpgrade = result.DbVersion > 0 && result.DbVersion / 100 < CurrentDbVersion / 100;
        result.MajorUpgradeFromVersion = result.IsMajorVersionUpgrade ? result.DbVersion / 100 : 0;
        result.NeedUpgrade = information.Force || schemaBehind || (result.DbVersion > 0 && result.DbVersion < CurrentDbVersion);
        result.ShouldAskConfirm = result.IsMajorVersionUpgrade;
        return result;
    }

    /// <summary>
    /// Converts a project of the format before the project database with the external "upgrade" module
    /// (<see cref="WebProjectUpgradePerformInformation.UpgradeModuleDownloader"/> gives its program file),
    /// started with the project folder (and "--force", "--ignore-validation-errors", "--parent-process &lt;id&gt;").
    /// </summary>
    public static WebProjectUpgradePerformResult PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(WebProjectUpgradePerformInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var result = new WebProjectUpgradePerformResult
        {
            ProjectBasePath = information.WebProjectBaseFolderPath,
            OriginalSourceProjectBasePath = information.WebProjectBaseFolderPath,
        };
        try
        {
            information.Progress?.CheckThrowCancel("Lade das Upgrade-Modul …");
            var exe = information.UpgradeModuleDownloader?.Invoke()
                      ?? throw new InvalidOperationException("Es ist kein Upgrade-Modul angegeben.");
            var arguments = "\"" + information.WebProjectBaseFolderPath + "\"" +
                            (information.Force ? " --force" : string.Empty) +
                            (information.IgnoreValidationErrors ? " --ignore-validation-errors" : string.Empty) +
                            (information.ParentProcessID > 0 ? " --parent-process " + information.ParentProcessID.ToString(CultureInfo.InvariantCulture) : string.Empty);
            var infos = result.ExternalProcessInfos = new WebProjectUpgradePerformResultExternalProcessInfos
            {
                ExternalProcessPath = exe,
                ExternalProcessArguments = arguments,
                ExternalProcessWorkingDirectory = Path.GetDirectoryName(exe),
            };

            information.Progress?.CheckThrowCancel("Aktualisiere das Projekt mit dem Upgrade-Modul …");
            using var process = Process.Start(new ProcessStartInfo(exe, arguments)
            {
                UseShellExecute = false,
                WorkingDirectory = infos.ExternalProcessWorkingDirectory ?? Environment.CurrentDirectory,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            }) ?? throw new InvalidOperationException($"Das Upgrade-Modul „{exe}“ ließ sich nicht starten.");
            var error = process.StandardError.ReadToEndAsync();
            infos.ExternalProcessRemarks = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            infos.ExternalProcessExitCode = process.ExitCode;
            var errorText = error.GetAwaiter().GetResult().Trim();
            if (errorText.Length > 0) infos.ExternalProcessRemarks = (infos.ExternalProcessRemarks + Environment.NewLine + errorText).Trim();

            if (process.ExitCode == 0) result.WebProjectUpgradeResultRebuildSuggestion = WebProjectUpgradeResultRebuildType.Rebuild;
            else result.ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo
            {
                Type = WebProjectUpgradeErrorWarningType.Error,
                Text = $"Das Upgrade-Modul endete mit dem Exit-Code {process.ExitCode}.",
            });
        }
        catch (OperationCanceledException)
        {
            result.Cancelled = true;
        }
        catch (Exception x)
        {
            result.AddError(x);
        }
        return result;
    }
}
