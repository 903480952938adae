using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>
/// What a website import takes: the address of the website, the project template the new project
/// is made from, where the download goes, the tools (the spider and the importer, as the paths of
/// their programs) and the program's callbacks.
/// </summary>
public sealed class WebProjectImportInformation
{
    public string? SourceUrl { get; init; }

    public ProjectTemplate? ProjectTemplate { get; init; }

    /// <summary>The name of the new website; else the host name of <see cref="SourceUrl"/>.</summary>
    public string? WebNameOverride { get; init; }

    /// <summary>The folder the website is downloaded into.</summary>
    public string? TempPath { get; init; }

    /// <summary>Only download the website; make no project.</summary>
    public bool DownloadOnlyNoImport { get; init; }

    /// <summary>Delete the downloaded files at the end.</summary>
    public bool Cleanup { get; init; }

    /// <summary>Build the new project at the end.</summary>
    public bool RebuildAfterImport { get; init; }

    public Func<bool>? IsOnlineChecker { get; init; }

    public Cancelable? WantCancel { get; init; }

    public ImportProgressAction? Progress { get; init; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; init; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; init; }

    public IBackupEnvironment? BackupEnvironment { get; init; }

    /// <summary>Gives the path of the spider program (obrizo.exe), downloaded when needed.</summary>
    public Func<string>? HtmlSpiderModuleDownloader { get; init; }

    /// <summary>Gives the path of the importer program (zetahtmlimporter.exe), downloaded when needed.</summary>
    public Func<string>? HtmlImportModuleDownloader { get; init; }

    public Func<string>? UpgradeModuleDownloader { get; init; }

    public Func<UpgradeWithLinkedDllInformation, WebProjectUpgradePerformResult>? UpgradeWithLinkedDll { get; init; }

    public IntPtr ParentWindowHandle { get; init; }

    public WebProjectContext? Context { get; init; }

    /// <summary>Asked when the download found the kind of website; false stops the import.</summary>
    public Func<CmsTypeDetectedInfo, bool>? CmsTypeDetected { get; init; }

    public Func<string, string>? GetOnlineCommandUrl { get; init; }

    public LoggingInfos? LoggingInfos { get; init; }

    public Action<WebProject>? FinishAction { get; init; }
}
