using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Preparing;

/// <summary>What the host hands the <see cref="WebProjectPreparationController"/>.</summary>
public sealed class WebProjectPreparationControllerContext
{
    public WebProjectContext? Context { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    public LoggingInfos? LoggingInfos { get; set; }

    /// <summary>The projects are read from its projects folder.</summary>
    public IBackupEnvironment? BackupEnvironment { get; set; }

    /// <summary>Returns the path of the upgrade module's program (empty when it is not there).</summary>
    public Func<string>? UpgradeModuleDownloader { get; set; }

    public IntPtr ParentWindowHandle { get; set; }

    public Func<string, string>? GetOnlineCommandUrl { get; set; }
}
