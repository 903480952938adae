using System.Net;
using NorvoFen.HtmlImporter.Tests;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>
/// A website served on 127.0.0.1 is imported into a new project through the HTML spider (043) and the HTML
/// importer (042), net48 programs that their client libraries start under Mono here.
/// </summary>
public sealed class WebsiteImportTests : IDisposable, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly ProjectFixture _fixture = new();

    public WebsiteImportTests()
    {
        FolderStorageManager = new FolderStorageManager(this);
        using (var project = _fixture.Open())
        {
            var infos = Directory.CreateDirectory(Path.Combine(_fixture.ProjectFolder.FullName, ProjectTemplate.InfosFolderName));
            File.WriteAllText(Path.Combine(infos.FullName, ProjectTemplate.ConfigurationFileName), "{\"name\":\"Import\",\"version\":\"1.0\",\"isSelectable\":false}");
        }
    }

    /// <summary>The program in its build folder (net48).</summary>
    private static string program(string part, string exe)
    {
        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        return Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", part, "bin", output.Parent!.Name, "net48", exe));
    }

    public void Dispose() => _fixture.Dispose();

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_fixture.Root.FullName, "global", kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    private WebProjectImportInformation information(string url, Func<CmsTypeDetectedInformation, bool>? cmsTypeDetected = null) => new()
    {
        SourceUrl = url,
        ProjectTemplate = new ProjectTemplate(_fixture.ProjectFolder),
        TempPath = Path.Combine(_fixture.Root.FullName, "import"),
        RebuildAfterImport = true,
        Cleanup = true,
        Context = new WebProjectContext { GlobalFolderEnvironment = this },
        HtmlSpiderModuleDownloader = () => program("043_NorvoFenHtmlSpiderTool", "obrizo.exe"),
        HtmlImportModuleDownloader = () => program("042_NorvoFenHtmlImporterTool", "zetahtmlimporter.exe"),
        CmsTypeDetected = cmsTypeDetected == null ? null : i => Task.FromResult(cmsTypeDetected(i)),
    };

    [Fact]
    public async Task TheWebsitesPagesAndTextsBecomeANewProjectAndItsWebsite()
    {
        using var server = new SiteServer();
        var stages = new List<int>();
        var info = information(server.Url + "index.html");
        info.Progress = i => stages.Add(i.Stage);

        var result = await new WebsiteImportController().ImportAsync(StoreInformation.All, info);

        Assert.Equal("TestCMS 1.0", result.SourceCmsType);
        Assert.Equal(2, result.ImportedPageCount);
        Assert.Equal(new[] { 1, 2, 3, 4 }, stages.Distinct());
        Assert.Equal(Path.Combine(FolderStorageManager.ProjectsFolder.FullName, "127.0.0.1"), result.ProjectFileOrFolderPath!.FullName);
        Assert.False(Directory.Exists(info.TempPath));

        using var project = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        project.Load(result.ProjectFileOrFolderPath);
        Assert.Equal("127.0.0.1", project.SettingsGeneral.WebName);
        Assert.Equal("TestCMS 1.0", project.SettingsDynamic.RetrieveValue(WebsiteImportController.ImportedFromCmsTypeSettingName, null));
        // The start page fills the template's start page, the other page follows it.
        var pages = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!);
        Assert.Equal(new[] { "Home", "Second" }, pages.Select(p => p.Name));
        var article = Assert.Single(project.PageManager.GetArticles(pages[1], PageActiveMode.All));
        Assert.Equal("Second page", article.Values["title"]);
        Assert.Contains("<a href=\"index.html\">Back</a>", (string)article.Values["text"]!);
        // The link of the start page to the second page leads to its new file.
        var home = Assert.Single(project.PageManager.GetArticles(pages[0], PageActiveMode.All));
        Assert.Contains("href=\"second.html#more\"", (string)home.Values["text"]!);
        // The picture both pages show is one image asset, named by its internal address; the website shows its copy.
        Assert.Equal(1, result.ImportedImageCount);
        var logo = Assert.Single(project.AssetManager.GetAllImageAssets());
        Assert.Contains($"src=\"oid://image/{logo.ObjectID}\"", (string)home.Values["text"]!);
        Assert.Equal(2, NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages.ImageAssetUsageDeterminationController.GetUsages(new[] { logo }, true).Length);
        var index = File.ReadAllText(Path.Combine(project.SettingsOutput.GetOutputBaseFolder().FullName, "index.html"));
        Assert.Contains("<h1>Welcome</h1>", index);
        Assert.Contains($"src=\"media/images/{logo.GetVisualOutputFileName()}\"", index);
        Assert.True(File.Exists(Path.Combine(project.SettingsOutput.GetOutputBaseFolder().FullName, "media", "images", logo.GetVisualOutputFileName()!)));
    }

    [Fact]
    public void DecliningTheDetectedCmsStopsTheImportBeforeAProjectIsMade()
    {
        using var server = new SiteServer();
        string? asked = null;
        var result = new WebsiteImportController().Import(StoreInformation.All, information(server.Url + "index.html", i =>
        {
            asked = i.CmsType;
            return false;
        }));

        Assert.Equal("TestCMS 1.0", asked);
        Assert.True(result.Aborted);
        Assert.Null(result.ProjectFileOrFolderPath);
        Assert.False(FolderStorageManager.ProjectsFolder.Exists && FolderStorageManager.ProjectsFolder.EnumerateDirectories().Any());
    }

    [Fact]
    public void APictureThatThePageTakesFromAnotherServerIsDownloadedIntoTheProject()
    {
        using var pictures = new SiteServer(new Dictionary<string, byte[]> { ["remote.png"] = TestSite.Logo });
        using var server = new SiteServer(new Dictionary<string, byte[]>
        {
            ["index.html"] = System.Text.Encoding.UTF8.GetBytes($"<html><head><title>Home</title></head><body><main><h1>Welcome</h1><img src=\"{pictures.Url}remote.png\"></main></body></html>"),
        });

        var result = new WebsiteImportController().Import(StoreInformation.All, information(server.Url + "index.html"));

        Assert.Equal(1, result.ImportedImageCount);
        using var project = new WebProject(new WebProjectContext(), ReadOnlyMode.ReadOnly);
        project.Load(result.ProjectFileOrFolderPath!);
        var picture = Assert.Single(project.AssetManager.GetAllImageAssets());
        Assert.Equal("remote", picture.Name);
        var home = Assert.Single(project.PageManager.GetArticles(project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!)[0], PageActiveMode.All));
        Assert.Contains($"src=\"oid://image/{picture.ObjectID}\"", (string)home.Values["text"]!);
    }

    /// <summary>The test site (or the given files) on a free loopback port.</summary>
    private sealed class SiteServer : IDisposable
    {
        private readonly HttpListener _listener = new();
        private readonly IReadOnlyDictionary<string, byte[]> _files;

        public SiteServer(IReadOnlyDictionary<string, byte[]>? files = null)
        {
            _files = files ?? TestSite.Files;
            Url = $"http://127.0.0.1:{ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort()}/";
            _listener.Prefixes.Add(Url);
            _listener.Start();
            Task.Run(serve);
        }

        public string Url { get; }

        public void Dispose() => _listener.Close();

        private void serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }

                var path = context.Request.Url!.AbsolutePath.TrimStart('/');
                if (_files.TryGetValue(path, out var content))
                {
                    context.Response.ContentType = path.EndsWith(".html") ? "text/html; charset=utf-8" : "image/png";
                    context.Response.OutputStream.Write(content, 0, content.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }

                context.Response.Close();
            }
        }
    }
}
