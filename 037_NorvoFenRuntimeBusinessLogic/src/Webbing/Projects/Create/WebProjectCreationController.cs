using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

/// <summary>
/// Creates a new, empty website project: its folder (in the projects folder, named after the
/// website), the database with its schema, the general settings, and a project folder with a
/// start page. (A project template's content is laid over it by the templates area.)
/// </summary>
public sealed class WebProjectCreationController
{
    public const string StartPageName = @"Startseite";
    public const string StartPageFileName = @"index";

    private readonly WebProjectCreateContext _context;

    public WebProjectCreationController(WebProjectCreateContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public Task<WebProjectCreateResult> CreateProjectAsync(WebProjectCreateInformation information, CancellationToken cancellationToken = default) =>
        Task.Run(() =>
        {
            cancellationToken.ThrowIfCancellationRequested();
            return CreateProject(information);
        }, cancellationToken);

    public WebProjectCreateResult CreateProject(WebProjectCreateInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var webName = information.WebName?.Trim();
        if (string.IsNullOrEmpty(webName)) throw new ArgumentException("Der Name der Website darf nicht leer sein.", nameof(information));

        var folder = information.ProjectFolderPath ?? uniqueFolder(projectsFolder(information), webName!);
        if (folder.Exists && folder.EnumerateFileSystemInfos().Any())
        {
            throw new InvalidOperationException($"Der Ordner „{folder.FullName}“ ist nicht leer.");
        }

        progress($"Lege das Webprojekt „{webName}“ an …");
        folder.Create();
        var template = information as ProjectTemplates.Core.WebProjectCreateInformation2 is { ProjectTemplate: not null } withTemplate ? withTemplate : null;
        if (template == null) new ProjectDatabaseInformationSqlCe(folder).CreateDatabase();
        else
        {
            progress($"Übernehme die Projektvorlage „{template.ProjectTemplate!.Name}“ …");
            try { ProjectTemplates.Core.ProjectTemplateCreationController.CopyTemplate(template, folder); }
            catch { folder.Delete(true); throw; }
        }

        var context = _context.Context ?? new WebProjectContext { GlobalFolderEnvironment = information.GlobalFolderEnvironment };
        using (var project = new WebProject(context, ReadOnlyMode.Off))
        {
            // The new project is filled through QuickLoad: it is not opened for the user yet.
            project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
            project.QuickLoad(new ZspFileOrDirectoryInfo(folder));

            project.SettingsGeneral.WebName = webName;
            project.SettingsGeneral.Store();
            project.SettingsOutput.Store();
            // A new empty project is of this version (a template keeps its own, upgraded when older).
            if (template == null) Upgrading.WebProject.WebProjectUpgradeController.SetCurrentDbVersion(project);

            if (template != null && project.PageManager.RootProjectFolder is { } templateFolder)
            {
                // The template brings its pages: its project folder is named after the website.
                templateFolder.Name = webName!;
                templateFolder.Store(StoreInformation.All);
                template.FinishAction?.Invoke(project);
                project.Close(RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
                progress("Das Webprojekt wurde angelegt.");
                return new WebProjectCreateResult(new ZspFileOrDirectoryInfo(folder));
            }

            progress("Lege die Startseite an …");
            var projectFolder = project.PageManager.FactorNewProjectFolder();
            projectFolder.Name = webName!;
            projectFolder.OrderPosition = 0;
            projectFolder.Store(StoreInformation.All);

            var startPage = WebPageManager.FactorNewPage(projectFolder);
            startPage.Name = StartPageName;
            startPage.FileName = StartPageFileName;
            startPage.OrderPosition = 0;
            startPage.Store(StoreInformation.All);

            template?.FinishAction?.Invoke(project);
            project.Close(RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
        }

        progress("Das Webprojekt wurde angelegt.");
        return new WebProjectCreateResult(new ZspFileOrDirectoryInfo(folder));
    }

    private DirectoryInfo projectsFolder(WebProjectCreateInformation information)
    {
        var environment = information.GlobalFolderEnvironment ?? _context.Context?.GlobalFolderEnvironment
            ?? throw new InvalidOperationException("Es ist kein Projektordner bekannt, in dem das Webprojekt angelegt werden kann.");
        return environment.FolderStorageManager.ProjectsFolder;
    }

    /// <summary>The folder for the website's name in the projects folder; "Name (2)" and so on when it is taken.</summary>
    private static DirectoryInfo uniqueFolder(DirectoryInfo projectsFolder, string webName)
    {
        var safeName = new string(webName.Select(c => Path.GetInvalidFileNameChars().Contains(c) ? '_' : c).ToArray());
        var candidate = new DirectoryInfo(Path.Combine(projectsFolder.FullName, safeName));
        for (var index = 2; candidate.Exists && candidate.EnumerateFileSystemInfos().Any(); index++)
        {
            candidate = new DirectoryInfo(Path.Combine(projectsFolder.FullName, $"{safeName} ({index})"));
        }

        return candidate;
    }

    private void progress(string text) => _context.ProgressAction?.Invoke(new CreateNotifyInfo(text));
}
