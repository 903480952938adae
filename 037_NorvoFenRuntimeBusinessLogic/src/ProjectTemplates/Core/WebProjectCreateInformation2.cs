using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>
/// A new website project made from a project template (<see cref="ProjectTemplate"/>): given to
/// WebProjectCreationController.CreateProject, which copies the template (<see cref="ProjectTemplateCreationController"/>).
/// </summary>
public sealed class WebProjectCreateInformation2 : WebProjectCreateInformation
{
    public ProjectTemplate? ProjectTemplate { get; set; }

    /// <summary>Whether the backend can be reached (an incomplete template needs the download first).</summary>
    public Func<bool>? IsOnlineChecker { get; set; }

    /// <summary>The program's upgrade of the copy when the template is of an earlier version.</summary>
    public Func<UpgradeWithLinkedDllInformation, WebProjectUpgradePerformResult>? UpgradeWithLinkedDll { get; set; }

    /// <summary>The caller builds the whole website after the creation (the creation itself builds nothing).</summary>
    public bool WantFullBuild { get; set; }

    /// <summary>Called with the new project, still open, at the end of the creation.</summary>
    public Action<Webbing.Projects.WebProject>? FinishAction { get; set; }

    public Func<string, string>? GetOnlineCommandUrl { get; set; }

    public RuntimeBase.App.LoggingInfos? LoggingInfos { get; set; }
}
