using System.IO.Compression;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Upgrading.Core;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class TemplateTests : IDisposable, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly ProjectFixture _fixture = new();

    public TemplateTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
    }

    public void Dispose() => _fixture.Dispose();

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_fixture.Root.FullName, "global", kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    /// <summary>The fixture's project with a page "Über uns", as a template of the given database version.</summary>
    private DirectoryInfo makeTemplate(int dbVersion)
    {
        using (var project = _fixture.Open())
        {
            var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
            page.Name = "Über uns";
            page.Store(StoreInformation.All);
            WebProjectUpgradeController.ForceDbVersion(project, dbVersion);
        }
        var infos = Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, ProjectTemplate.InfosFolderName));
        File.WriteAllText(Path.Combine(infos.FullName, ProjectTemplate.ConfigurationFileName), "{\"name\":\"Firma\",\"version\":\"1.0\",\"minLic\":\"Start\"}");
        return _fixture.ProjectFolder;
    }

    private WebProjectCreateResult create(ProjectTemplate template, string name, Action<WebProject>? finish = null) =>
        new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() }).CreateProject(new WebProjectCreateInformation2
        {
            WebName = name,
            ProjectFolderPath = new DirectoryInfo(Path.Combine(_fixture.Root.FullName, "neu", name)),
            ProjectTemplate = template,
            UpgradeWithLinkedDll = i => WebProjectUpgrader.Upgrade(new WebProjectUpgradePerformInformation { WebProjectBaseFolderPath = i.WebProjectBaseFolderPath }, this, null),
            FinishAction = finish,
        });

    [Fact]
    public void AProjectIsMadeFromATemplateOfAnOlderVersionAndUpgraded()
    {
        var template = new ProjectTemplate(makeTemplate(1500));
        WebProject? finished = null;

        var folder = create(template, "Neue Firma", p => finished = p).ProjectFileOrFolderPath.Directory!;

        Assert.NotNull(finished);
        Assert.False(Directory.Exists(Path.Combine(folder.FullName, ProjectTemplate.InfosFolderName)));
        Assert.Equal(WebProjectUpgradeController.CurrentDbVersion, WebProjectUpgradeController.GetDbVersion(folder));
        using var project = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        project.Load(new ZspFileOrDirectoryInfo(folder));
        Assert.Equal("Neue Firma", project.SettingsGeneral.WebName);
        Assert.Equal("Neue Firma", project.PageManager.RootProjectFolder!.Name);
        Assert.Contains(project.PageManager.GetAllPagesFlat(), p => p.Name == "Über uns");
    }

    [Fact]
    public async Task ATemplateDownloadedFromTheBackendIsFoundAndUsed()
    {
        var templateFolder = makeTemplate(WebProjectUpgradeController.CurrentDbVersion);
        var data = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "backend", "project-templates", "firma"));
        ZipFile.CreateFromDirectory(templateFolder.FullName, Path.Combine(data.FullName, "1.0.zip"));
        using var server = await BackendProcess.StartAsync(data.Parent!.Parent!.FullName);

        // What the programs' download controllers do: ask for the (missing) template, unpack the answer.
        var answer = Assert.Single(new ProjectTemplatesRestApiManager(new ServerInformation { BaseUrl = server.BaseUrl })
            .CheckDownloadProjectTemplateSync(new ProjectTemplateDownloadRequestApiModel
            {
                WantSingleElementOnly = true,
                DontAddNewElements = true,
                ProjectTemplateInfos = new[] { new ProjectTemplateInfoApiModel { ProjectTemplateFolderName = "firma", HaveProjectTemplateVersionNumber = "0.0", IsIncomplete = true } },
            }).ProjectTemplateResults);
        DecompressionHelper.DecompressFiles(answer.ContentBytes, Path.Combine(FolderStorageManager.GlobalProjectTemplatesFolder.FullName, answer.ContentFolderName));

        var folders = new FolderScopeSearchHelper(new FolderScopeSearchContext(this, null, null)).GetFolders(FolderKind.ProjectTemplates, FolderSortOrder.OfDisplay);
        var template = Assert.Single(ProjectTemplateSelectionController.GetAllProjectTemplates(folders, false), t => t.FolderName == "firma");
        Assert.False(IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(template));
        Assert.Equal(new Version(1, 0), template.Configuration.Version);

        var folder = create(template, "Geladen").ProjectFileOrFolderPath.Directory!;
        Assert.True(new WebProjectHelper().IsValidWebPath(new ZspFileOrDirectoryInfo(folder)));
    }

    [Fact]
    public void AnIncompleteTemplateIsRefusedAndLeavesNoFolder()
    {
        var incomplete = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "leer", ProjectTemplate.InfosFolderName)).Parent!;
        File.WriteAllText(Path.Combine(incomplete.FullName, ProjectTemplate.InfosFolderName, ProjectTemplate.ConfigurationFileName), "{\"isSelectable\":false}");
        var template = new ProjectTemplate(incomplete);

        Assert.True(IncompleteProjectTemplateHelper.IsProjectTemplateIncomplete(template));
        Assert.Throws<InvalidOperationException>(() => create(template, "Kaputt"));
        Assert.False(Directory.Exists(Path.Combine(_fixture.Root.FullName, "neu", "Kaputt")));
    }
}
