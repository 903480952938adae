using System.Configuration;
using System.Drawing;
using System.IO.Compression;
using System.Net;
using System.Text;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.AutomationServer.ProjectRead;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>
/// What the downloads of templates and widgets leave when the backend (a stand-in answering one
/// request) sends nothing or asks for a rebuild, and the options of the branch re-apply. In the
/// collection of the other test that points the backend address elsewhere.
/// </summary>
[Collection(BackendCollection.Name)]
public sealed class DownloadAndReApplyTests : IClassFixture<TestProject>
{
    private readonly TestProject _project;

    public DownloadAndReApplyTests(TestProject project) => _project = project;

    private string P => _project.ProjectPath;

    /// <summary>Answers every POST with <paramref name="json"/> while the backend address points here.</summary>
    private static IDisposable backendAnswering(string json)
    {
        var listener = new HttpListener();
        var url = $"http://127.0.0.1:{ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort()}";
        listener.Prefixes.Add(url + "/");
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(json));
                context.Response.Close();
            }
        });
        setBackend(url);
        return new Disposer(() => { setBackend(null); listener.Close(); });
    }

    private static void setBackend(string? url)
    {
        var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        config.AppSettings.Settings.Remove("alternativeBackendBaseUrl");
        if (url != null) config.AppSettings.Settings.Add("alternativeBackendBaseUrl", url);
        config.Save();
        ConfigurationManager.RefreshSection("appSettings");
        NorvoFen.BackendRuntime.Helper.BackendHelper.InvalidateResolvedBaseUrl();
    }

    private sealed class Disposer(Action action) : IDisposable
    {
        public void Dispose() => action();
    }

    [Fact]
    public void OutdatedTemplateStaysWhenTheServerSendsNoContent()
    {
        var environment = new AutomationFolderEnvironment();
        var name = "vorlage-" + Guid.NewGuid().ToString("N");
        var folder = environment.FolderStorageManager.GlobalProjectTemplatesFolder.CreateSubdirectory(name);
        var configuration = Path.Combine(folder.CreateSubdirectory("infos").FullName, "project.json");
        File.WriteAllText(configuration, "{\"name\":\"Vorlage\",\"version\":\"1.0\"}");
        try
        {
            using (backendAnswering($"{{\"ProjectTemplateResults\":[{{\"ContentFolderName\":\"{name}\",\"YourVersionIsUpToDate\":false}}]}}"))
            {
                Assert.Throws<InvalidOperationException>(() => AutomationProjectTemplateDownloadController.CheckDownloadProjectTemplate(environment, new ProjectTemplate(folder), CancellationToken.None));
            }

            Assert.True(File.Exists(configuration));
        }
        finally
        {
            folder.Delete(true);
        }
    }

    [Fact]
    public void WidgetUpdateThatAsksForARebuildMarksAllPages()
    {
        var environment = new AutomationFolderEnvironment();
        var name = "widget-" + Guid.NewGuid().ToString("N");
        var package = new MemoryStream();
        using (var zip = new ZipArchive(package, ZipArchiveMode.Create, true))
        using (var writer = new StreamWriter(zip.CreateEntry("widget.json").Open()))
        {
            writer.Write($"{{\"name\":\"{name}\",\"version\":\"2.0\",\"itemTemplates\":[]}}");
        }

        using var project = new WebProject(new WebProjectContext { GlobalFolderEnvironment = environment, CachingEnvironment = environment }, ReadOnlyMode.Off);
        project.Load(new ZspFileOrDirectoryInfo(P));
        project.DependencyManager.SetPagesBuilt(project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All), StoreInformation.All, "Test");
        try
        {
            using (backendAnswering($"{{\"AdditionalInfos\":[{{\"Key\":\"__mustRebuildWebsite\",\"Value\":\"true\"}}],\"WidgetResults\":[{{\"ContentFolderName\":\"{name}\",\"YourVersionIsUpToDate\":false,\"ContentBytes\":\"{Convert.ToBase64String(package.ToArray())}\"}}]}}"))
            {
                Assert.True(AutomationWidgetDownloadController.CheckDownloadWidgets(project));
            }

            Assert.NotEmpty(project.PageManager.GetAllPageIDs(PageActiveMode.All, PageDirtyMode.OnlyDirty, StoreInformation.All));
        }
        finally
        {
            var widget = environment.FolderStorageManager.WidgetsFolder.CombineDirectory(name);
            if (widget.Exists) widget.Delete(true);
        }
    }

    [Fact]
    public async Task ReApplyKeepsTheAssetsItIsAskedToKeep()
    {
        var destination = Directory.CreateTempSubdirectory("norvofen-branch-reapply-");
        try
        {
            var export = NorvoFenProjectTools.CreateBranchContentExport(_project.Service, P, destination.FullName, "Paket");
            var picture = Path.Combine(destination.FullName, "bild.png");
            using (var bitmap = new Bitmap(20, 10)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            NorvoFenProjectTools.ImportImageAsset(_project.Service, P, picture);

            var result = await NorvoFenProjectTools.ReApplyBranchContentPackage(_project.Service, P, export.Export.FilePath!, confirmReApplyBranch: true,
                confirmNoBackup: true, clearImageAssetsBefore: false, clearFileAssetsBefore: false, importLogo: false);

            var summary = result.Summary!;
            Assert.Equal((false, 1, 1), (summary.ClearedAssetsBefore, summary.ImageCountBefore, summary.ImageCountAfter));
        }
        finally
        {
            destination.Delete(true);
        }
    }
}

/// <summary>The tests that point the backend address (an application setting of the test process) at a stand-in run one after the other.</summary>
[CollectionDefinition(Name)]
public sealed class BackendCollection
{
    public const string Name = "Backend address";
}
