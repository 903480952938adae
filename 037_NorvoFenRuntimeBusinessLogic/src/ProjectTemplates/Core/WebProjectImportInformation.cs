using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>
/// An import of a website from its address into a new project (<see cref="WebsiteImportController"/>): the website
/// is downloaded by the HTML spider module, read by the HTML import module, and its pages and texts are laid
/// into a new project made from <see cref="ProjectTemplate"/> (the import boilerplate template).
/// </summary>
public sealed class WebProjectImportInformation
{
    /// <summary>The address of the website (http or https).</summary>
    public string? SourceUrl { get; set; }

    public ProjectTemplate? ProjectTemplate { get; set; }

    /// <summary>The website's name; without it the host name of <see cref="SourceUrl"/>.</summary>
    public string? WebNameOverride { get; set; }

    /// <summary>The working folder of the download (empty or not there); without it one in the temporary folder.</summary>
    public string? TempPath { get; set; }

    /// <summary>Only download the website into <see cref="TempPath"/>; no project is made.</summary>
    public bool DownloadOnlyNoImport { get; set; }

    /// <summary>Remove the working folder at the end.</summary>
    public bool Cleanup { get; set; }

    /// <summary>Build the new project's website at the end.</summary>
    public bool RebuildAfterImport { get; set; }

    /// <summary>The host's context of the new project.</summary>
    public WebProjectContext? Context { get; set; }

    public Func<bool>? IsOnlineChecker { get; set; }

    public Cancelable? WantCancel { get; set; }

    public ImportProgressAction? Progress { get; set; }

    /// <summary>Asked once the source's CMS is recognised; false stops the import.</summary>
    public Func<CmsTypeDetectedInformation, Task<bool>>? CmsTypeDetected { get; set; }

    /// <summary>Makes sure the HTML spider module is there and returns its program file (obrizo.exe).</summary>
    public Func<string>? HtmlSpiderModuleDownloader { get; set; }

    /// <summary>Makes sure the HTML import module is there and returns its program file (zetahtmlimporter.exe).</summary>
    public Func<string>? HtmlImportModuleDownloader { get; set; }

    public Func<string>? UpgradeModuleDownloader { get; set; }

    /// <summary>The program's upgrade of the new project when the template is of an earlier version.</summary>
    public Func<UpgradeWithLinkedDllInformation, WebProjectUpgradePerformResult>? UpgradeWithLinkedDll { get; set; }

    public ILayoutDownloadProcessImplementer? LayoutDownloader { get; set; }

    public IWidgetDownloadProcessImplementer? WidgetDownloader { get; set; }

    public IBackupEnvironment? BackupEnvironment { get; set; }

    public IntPtr ParentWindowHandle { get; set; }

    public Func<string, string>? GetOnlineCommandUrl { get; set; }

    public RuntimeBase.App.LoggingInfos? LoggingInfos { get; set; }

    /// <summary>Called with the new project, still open, at the end of the import.</summary>
    public Action<Webbing.Projects.WebProject>? FinishAction { get; set; }
}
