using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Header;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Publishing;

/// <summary>
/// Applies a branch content package to a project again, as the scheduler's "re-apply-branch" does:
/// the package's content replaces the project's (<see cref="BranchContentImportController.Import"/>
/// with the job's ClearAllBefore), then its logo is imported unless the job says otherwise. The
/// project given to the constructor is used when it is the one the job names and is loaded; else
/// the job's project is opened for the time of the job. A failure is kept in
/// <see cref="CanceledOrFailed"/> and <see cref="FailureText"/>.
/// </summary>
public sealed class NativeBranchContentReApplyAction
{
    private readonly WebProject? _webProject;

    /// <param name="application">The program that runs the action (not needed by the action itself).</param>
    /// <param name="webProject">A loaded project, used when it is the job's project.</param>
    public NativeBranchContentReApplyAction(object? application, WebProject? webProject)
    {
        Application = application;
        _webProject = webProject;
    }

    public object? Application { get; }

    /// <summary>Null until <see cref="Handle"/> ran; then whether it failed.</summary>
    public bool? CanceledOrFailed { get; private set; }

    public string? FailureText { get; private set; }

    public void Handle(NativeJobInformation information)
    {
        try
        {
            if (information == null) throw new ArgumentNullException(nameof(information));
            if (string.IsNullOrWhiteSpace(information.ProjectPath)) throw new ArgumentException("Es ist kein Projekt angegeben.", nameof(information));
            var source = new ZspFileOrDirectoryInfo(information.SourcePath);
            if (string.IsNullOrWhiteSpace(information.SourcePath) || !source.Exists)
            {
                throw new FileNotFoundException($"Branchen-Datei oder -Ordner „{information.SourcePath}“ ist nicht vorhanden.", information.SourcePath);
            }

            var folder = WebProjectHelper.NormalizeWebProjectPath(information.ProjectPath);
            if (_webProject?.BaseFolderPath is { } loaded && folder != null &&
                loaded.FullName.TrimEnd(Path.DirectorySeparatorChar).Equals(folder.TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
            {
                apply(_webProject, source, information);
            }
            else
            {
                using var project = new WebProject(_webProject?.Context ?? new WebProjectContext(), ReadOnlyMode.Off);
                project.Load(new ZspFileOrDirectoryInfo(information.ProjectPath));
                apply(project, source, information);
            }

            CanceledOrFailed = false;
            FailureText = null;
        }
        catch (Exception x) when (x is not OutOfMemoryException)
        {
            LogAndTraceHelper.LogWarn($"Die Branche „{information?.SourcePath}“ konnte nicht angewendet werden: {x.Message}");
            CanceledOrFailed = true;
            FailureText = x.Message;
        }
    }

    private static void apply(WebProject project, ZspFileOrDirectoryInfo source, NativeJobInformation information)
    {
        BranchContentImportController.Import(new BranchContentImportInformation
        {
            SourcePath = source,
            WebProject = project,
            ClearAllBefore = information.ClearAllBefore,
            HeaderArticleImageScalingInformation = new HeaderArticleImageScalingInformation(),
        });
        if (!information.ImportLogo) return;
        BranchContentImportController.ImportLogoOnly(new BranchContentImportInformation
        {
            SourcePath = source,
            WebProject = project,
            ClearAllBefore = false,
        });
    }
}
