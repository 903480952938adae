/*
 * Starts a web project upgrade through the linked new converter runtime and returns the
 * controller's result unchanged. It packs the caller's settings and host services into two
 * information objects. Project loading, backups, global folders and PHP checks are all served by
 * MainHost.Instance, with separate delegates for read-write and read-only loads. Progress
 * callbacks are reduced to a bare notification, and one command-line flag decides whether a failed
 * upgrade keeps its temporary project.
 */
#nullable enable
using System;
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.Logging;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.RuntimeApp.Upgrading;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.Main.ProjectUpgrading;

public sealed class HighLevelUpgradeResult
{
    public bool MustRebuild { get; set; }
}

public static class HighLevelUpgradeWithLinkedDllHelper
{
    public static WebProjectUpgradePerformResult Upgrade(UpgradeWithLinkedDllInformation information, nint handle)
    {
        return WebProjectNewUpgradeController
            .PerformUpgradeWithLinkedNewConverterRuntime(
                new WebProjectUpgradePerformInformation
                {
                    WebProjectBaseFolderPath = information.WebProjectBaseFolderPath,
                    QuickLoadWebProjectFunc = path => MainHost.Instance.SimpleLoadWebProject(
                        path, mode: ReadOnlyMode.Disabled),
                    Force = information.Force,
                    ForceRealWebProjectBaseFolder = false,
                    Progress = new Cancelable(_ =>
                    {
                        // The payload the controller reports is dropped and null is forwarded, so
                        // ProgressAction only learns that progress happened. Returning Continue
                        // every time means this callback never asks the upgrade to stop.
                        information.ProgressAction?.Invoke(null);
                        return CancelMode.Continue;
                    }),
                    IsMajorUpgrade = information.UpgradeCheckResult.IsMajorVersionUpgrade,
                    NeedLegacyConverter = information.UpgradeCheckResult.NeedLegacyConverter,
                    MajorUpgradeFromVersion = information.UpgradeCheckResult.MajorUpgradeFromVersion,
                    LayoutDownloader = new LayoutDownloadController(),
                    WidgetDownloader = new WidgetDownloadController(),
                    IgnoreValidationErrors = false,
                    KeepTemporaryProjectOnError = hasCmdLineFlag("--keep-temp-files"),
                    UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", null),
                    ParentWindowHandle = handle,
                    BackupEnvironment = MainHost.Instance,
                    LoggingInfos = LogFileManager.LoggingInfos
                },
                new WebProjectNewUpgradeControllerAdditionalInformation
                {
                    GlobalFolderEnvironment = MainHost.Instance,
                    PhpCheckEnvironment = MainHost.Instance,
                    QuickLoadWebProjectReadOnlyFunc = path => MainHost.Instance.SimpleLoadWebProject(
                        path, mode: ReadOnlyMode.Enabled)
                });
    }

    /// <summary>
    /// True only when a non-empty name matches a whole command-line argument, ignoring case:
    /// "--KEEP-TEMP-FILES" matches but "--keep-temp-files=1" does not. The array from
    /// GetCommandLineArgs starts with the program name, which is compared too.
    /// </summary>
    private static bool hasCmdLineFlag(string name)
    {
        return !string.IsNullOrEmpty(name)
            && Environment.GetCommandLineArgs().Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
    }
}
