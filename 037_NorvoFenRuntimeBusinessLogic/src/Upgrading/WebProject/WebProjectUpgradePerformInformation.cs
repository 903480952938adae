using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>How a project folder is upgraded (see <see cref="Core.WebProjectUpgrader"/>).</summary>
public sealed class WebProjectUpgradePerformInformation
{
    public string? WebProjectBaseFolderPath { get; set; }

    /// <summary>Loads the project writable for the upgrade (else it is loaded here).</summary>
    public Func<string, Webbing.Projects.WebProject>? QuickLoadWebProjectFunc { get; set; }

    public bool Force { get; set; }

    /// <summary>The upgrade works on the project folder itself (always so here; the backup made first is the way back).</summary>
    public bool ForceRealWebProjectBaseFolder { get; set; }

    public bool IsMajorUpgrade { get; set; }

    public bool NeedLegacyConverter { get; set; }

    public int MajorUpgradeFromVersion { get; set; }

    public bool ShowUI { get; set; }

    /// <summary>Keep the copy of the project that the external module worked on when it fails.</summary>
    public bool KeepTemporaryProjectOnError { get; set; }

    /// <summary>A project that doesn't validate after the upgrade is kept, its errors listed as warnings.</summary>
    public bool IgnoreValidationErrors { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    /// <summary>A backup of the project is made into its backups folder before the upgrade.</summary>
    public IBackupEnvironment? BackupEnvironment { get; set; }

    public ICachingEnvironment? CachingEnvironment { get; set; }

    /// <summary>Makes sure the "upgrade" dynamic module is there and returns its program file.</summary>
    public Func<string>? UpgradeModuleDownloader { get; set; }

    public int ParentProcessID { get; set; }

    public IntPtr ParentWindowHandle { get; set; }

    /// <summary>The upgrade's layout of the new version (null: the project's current layout).</summary>
    public string? SkinName { get; set; }

    public Cancelable? Progress { get; set; }

    public RuntimeBase.App.LoggingInfos? LoggingInfos { get; set; }
}
