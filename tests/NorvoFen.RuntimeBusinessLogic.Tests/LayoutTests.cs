using System.Diagnostics;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Logo;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using WidgetPackageStorageCoordinator = NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.WidgetPackageStorageCoordinator;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class LayoutTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly LayoutFolderEnvironment _environment;

    public LayoutTests() => _environment = new LayoutFolderEnvironment(_fixture.Root);

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void ANewProjectIsRenderedWithTheShippedLayoutItsConfigurationAndArticleStyles()
    {
        using var project = open();
        var layout = project.GetLayout(throwOnNotExist: true)!;
        Assert.Equal("plain", layout.FolderNameIntelligent);
        Assert.Equal(FolderScope.Application, layout.Scope);
        Assert.False(layout.IsLayoutIncomplete());
        var areas = PageTemplateFileManager.GetPageTemplateInfo(project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!).First())!.AreaInfos;
        Assert.Equal(new[] { "content", "sidebar" }, areas.Select(a => a.Name));
        Assert.Equal(new[] { "text", "image" }, areas[1].ValidArticleStyles);
        Assert.Equal(new Version(1, 0), layout.Configuration.Version);
        var color = layout.Configuration.GetItemByUniqueID("main-color")!;
        Assert.Equal("#225588", color.DefaultValue);
        Assert.Equal("Breit", layout.Configuration.GetItemByUniqueID("content-width")!.TranslateListEntryFromValueToName("1200px"));

        var variant = project.GetVariant(true)!;
        Assert.Equal("standard", variant.FolderNameIntelligent);
        Assert.False(variant.CanNormalUserEdit(layout));
        Assert.Equal("#225588", variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = layout }).Value);

        var text = project.StyleManager.GetArticleStyleByName("TEXT")!;
        Assert.Equal(FolderScope.Layout, text.LoadedFromScope);
        Assert.Contains("{{field:text}}", text.GetItemTemplate(null)!.TextCode);
        Assert.Equal(new[] { "title", "text" }, text.GetFieldDefinitionsDeepFlat().Select(f => f.Name));
        Assert.True(text.GetFieldDefinitionsDeepFlat().Single(f => f.Name == "text").IsHtmlFieldType);
        Assert.Equal(new[] { "image", "text" }, project.StyleManager.GetAllArticleStyles().Select(s => s.Name).OrderBy(n => n));
        PageContentTests.AddArticle(project, PageContentTests.AddColumn(project, PageContentTests.AddPage(project, "Über uns")), "Willkommen");
        Assert.True(project.StyleManager.IsArticleStyleUsed("text"));
        Assert.False(project.StyleManager.IsArticleStyleUsed("image"));
    }

    [Fact]
    public void AChangedConfigurationValueGoesIntoAnAutomaticVariantAndIsReadBack()
    {
        using (var project = open())
        {
            var layout = project.GetLayout()!;
            var variant = project.GetVariant(false)!;
            Assert.Throws<InvalidOperationException>(() => variant.CheckThrowCanNormalUserEdit(layout));

            // As the automation server's logo import does: a protected variant is copied into the project first.
            var automatic = LayoutVariantController.RecordAutomaticVariant(layout, variant,
                new DirectoryInfo(Path.Combine(project.BaseFolderPath!.FullName, "layouts")));
            variant.Load(automatic);
            var value = variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = layout });
            value.Value = "#aa0000";
            value.ManuallyModified = true;
            variant.CheckThrowCanNormalUserEdit(layout);
            variant.Store();
            project.SettingsLayout.VariantFolderName = automatic.Name;
            project.SettingsLayout.Store();
        }

        using var again = open();
        var layoutAgain = again.GetLayout()!;
        var variantAgain = again.GetVariant(true)!;
        Assert.Equal(FolderScope.Project, variantAgain.Scope);
        Assert.True(variantAgain.IsAutomatic);
        var read = variantAgain.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = layoutAgain });
        Assert.Equal("#aa0000", read.Value);
        Assert.True(read.ManuallyModified);
        Assert.Equal("#ffffff", variantAgain.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "background-color", Layout = layoutAgain }).Value);
        Assert.NotNull(again.LayoutAndVariantLocator.GetVariantByFolderName("plain", variantAgain.FolderNameIntelligent));
        // The shipped variant stays as it was.
        Assert.Equal("#225588", again.LayoutAndVariantLocator.FindVariant(layoutAgain, "standard")!
            .GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = layoutAgain }).Value);
    }

    [Fact]
    public void ALogoImportedIntoTheProjectIsShownInItsSizeFromItsOwnVariant()
    {
        var source = new FileInfo(Path.Combine(_fixture.Root.FullName, "firmenlogo.png"));
        File.WriteAllBytes(source.FullName, new byte[] { 0x89, 0x50, 0x4E, 0x47 });
        using (var project = open())
        {
            var layout = project.GetLayout()!;
            Assert.Null(LayoutLogoController.GetLogo(layout, project.GetVariant(), "logo"));
            var logoItem = LayoutReadWriteImageHelper.DetectItem(layout, "logo", false)!;

            // As the automation server's logo import does.
            var import = LayoutController.HighLevelImportLogo(project, null, layout, source, null);
            Assert.Equal(LayoutFileOperationResultType.CopySucceed, import.ResultType);
            Assert.True(LayoutController.HighLevelSetImageDimensionToAdditionalPropertyFile(project, null, layout,
                LayoutReadWriteImageHelper.FindUniqueIdForDimension(layout, "logo", "width"),
                logoItem.GetAdditionalPropertyByName("heightUniqueID"), 240, 80).DidSucceed);
            Assert.Equal(LayoutFileOperationResultType.CopySucceed, LayoutController.HighLevelSetShowLogo(project, null, layout, true).ResultType);
            Assert.Equal(LayoutFileOperationResultType.NothingChanged, LayoutController.HighLevelSetShowLogo(project, null, layout, true).ResultType);
        }

        using var again = open();
        var variant = again.GetVariant(true)!;
        Assert.True(variant.IsAutomatic);
        var logo = LayoutLogoController.GetLogo(again.GetLayout(), variant, "logo")!;
        Assert.Equal("firmenlogo.png", logo.FilePath.Name);
        Assert.StartsWith(variant.BaseFolderPath.FullName, logo.FilePath.FullName);
        Assert.Equal((240, 80), (logo.Width, logo.Height));
        Assert.Equal(new System.Drawing.Size(240, 80), LayoutReadWriteImageHelper.LookupImageDimensions(again, "logo-width", "logo-height"));
        Assert.Equal("true", new LayoutItemReadWriterHelperController(again.GetLayout(), variant).GetItemFromLayout("show-logo"));
        // A second import in the read-only mode is refused, not thrown.
        using var readOnly = open(ReadOnlyMode.ReadOnly);
        Assert.False(LayoutController.HighLevelImportLogo(readOnly, null, readOnly.GetLayout()!, source, "logo").DidSucceed);
    }

    [Fact]
    public async Task ANewerLayoutIsDownloadedFromTheBackendAndTheProjectUsesIt()
    {
        var data = Path.Combine(_fixture.Root.FullName, "backend");
        writeLayoutZip(Path.Combine(data, "layouts", "plain", "2.0.zip"), "2.0");
        using var server = await BackendProcess.StartAsync(data);
        using var project = open();

        // The steps of the programs' layout download (scheduler, automation server).
        var first = checkDownload(server.BaseUrl, project.GetLayout(throwOnNotExist: true)!);
        var result = Assert.Single(first.LayoutResults);
        Assert.False(result.YourVersionIsUpToDate);
        DecompressionHelper.DecompressFiles(result.ContentBytes,
            Path.Combine(_environment.FolderStorageManager.GlobalLayoutsFolder.FullName, result.ContentFolderName));

        var installed = project.GetLayout(throwOnNotExist: true)!;
        Assert.Equal(FolderScope.GlobalOnly, installed.Scope);
        Assert.Equal(new Version(2, 0), installed.Configuration.Version);
        Assert.Equal("main", Assert.Single(PageTemplateFileManager.GetPageTemplateInfo(installed).AreaInfos).Name);
        Assert.True(Assert.Single(checkDownload(server.BaseUrl, installed).LayoutResults).YourVersionIsUpToDate);
    }

    [Fact]
    public async Task ANewerWidgetIsDownloadedAndReplacesTheInstalledOne()
    {
        var data = Path.Combine(_fixture.Root.FullName, "backend");
        writeZip(Path.Combine(data, "widgets", "text", "2.0.zip"),
            ("widget.json", """{ "name": "text", "version": "2.0" }"""), ("standard.html", "<p>{{field:text}}</p>"));
        // The widget as installed by an earlier download: version 1.0, in the global widgets folder.
        var installedFolder = new DirectoryInfo(Path.Combine(_environment.FolderStorageManager.WidgetsFolder.FullName, "text"));
        installedFolder.Create();
        File.WriteAllText(Path.Combine(installedFolder.FullName, "widget.json"), """{ "name": "text", "version": "1.0" }""");
        File.WriteAllText(Path.Combine(installedFolder.FullName, "standard.html"), "<div>{{field:text}}</div>");
        using var server = await BackendProcess.StartAsync(data);

        using (var project = open())
        {
            // The steps of the programs' widget download: the global styles with their versions, then install.
            var styles = new ScopedStylesReadController(project.Context.GetFolderScopeSearchContext(project), project.Context.WidgetDownloader)
                .ReadAllArticleStyles(false, true, true, LegacyInMemoryAdapterBehavior.CacheOnly, true);
            var infos = styles.AllStyles.Where(st => st.Scope == FolderScope.PureLocal).Select(st => new WidgetInfoApiModel
            {
                HaveWidgetVersionNumber = st.Style.Version.ToString(),
                WidgetFolderName = Path.GetFileName(st.Style.LoadedFromJsonFolderPath),
                WidgetID = string.Empty,
            }).ToArray();
            var result = Assert.Single(new WidgetsRestApiManager(new ServerInformation { BaseUrl = server.BaseUrl })
                .CheckDownloadWidgetsSync(new WidgetDownloadRequestApiModel { WidgetInfos = infos }).WidgetResults);
            Assert.False(result.YourVersionIsUpToDate);

            var broken = new MemoryStream();
            using (var zip = new ZipArchive(broken, ZipArchiveMode.Create, true)) zip.CreateEntry("readme.txt");
            Assert.Throws<InvalidOperationException>(() => WidgetPackageStorageCoordinator.Install(broken.ToArray(), installedFolder));
            Assert.Equal(new Version(1, 0), project.StyleManager.GetArticleStyleByName("text")!.Version);

            WidgetPackageStorageCoordinator.Install(result.ContentBytes, new DirectoryInfo(Path.Combine(installedFolder.Parent!.FullName, result.ContentFolderName)));
        }

        using var again = open();
        var text = again.StyleManager.GetArticleStyleByName("text")!;
        Assert.Equal(new Version(2, 0), text.Version);
        Assert.Equal(FolderScope.GlobalOnly, text.LoadedFromScope);
        Assert.Equal("<p>{{field:text}}</p>", text.GetItemTemplate("standard")!.TextCode);
    }

    [Fact]
    public void AProjectWithoutItsLayoutFailsWhereTheCallersCheck()
    {
        using var project = open();
        project.SettingsLayout.LayoutFolderName = string.Empty;
        project.SettingsLayout.Store();
        Assert.Null(project.GetLayout(false));
        Assert.Null(project.GetVariant(true));
        Assert.Throws<InvalidOperationException>(() => project.GetLayout(throwOnNotExist: true));

        Assert.False(IncompleteLayoutHelper.IsLayoutIncomplete(project));
        project.SettingsLayout.LayoutFolderName = "corporate";
        Assert.Null(project.GetLayout());
        Assert.True(IncompleteLayoutHelper.IsLayoutIncomplete(project));
        Assert.Null(project.LayoutAndVariantLocator.GetVariantByFolderName("corporate", "standard"));
        Assert.Equal("corporate", Assert.Throws<LayoutNotFoundException>(() => project.GetLayout(throwOnNotExist: true)).LayoutName);

        // The upgrade makes an empty folder for the missing layout, so the download asks for all of it.
        var created = project.GetLayout(attemptToCreateIfNotExists: true)!;
        Assert.True(created.IsLayoutIncomplete());
        Assert.Throws<FileNotFoundException>(() => created.Configuration);
        var request = Assert.Single(LayoutDownloadRequestFactory.Create(created, null).LayoutInfos!);
        Assert.True(request.IsIncomplete);
        Assert.Equal("corporate", request.LayoutID);
        // An incomplete folder is no layout to render with.
        Assert.Null(project.GetLayout());
    }

    private WebProject open(ReadOnlyMode mode = ReadOnlyMode.Off)
    {
        var project = new WebProject(new WebProjectContext { GlobalFolderEnvironment = _environment }, mode);
        project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        return project;
    }

    private static LayoutDownloadResponseApiModel checkDownload(string baseUrl, Layout layout)
    {
        var information = LayoutDownloadRequestFactory.Create(layout, new SafeApplicationEnvironmentInformation { VersionNo = "17.2" });
        return new LayoutsRestApiManager(new ServerInformation { BaseUrl = baseUrl }).CheckDownloadLayoutSync(new LayoutDownloadRequestApiModel
        {
            DownloadOnlyRequestedLayouts = information.DownloadOnlyRequestedLayouts,
            EnvironmentInfo = new LayoutEnvironmentInfoApiModel { VersionNo = information.EnvironmentInfo!.VersionNo },
            LayoutInfos = information.LayoutInfos!.Select(i => new LayoutInfoApiModel
            {
                LayoutID = i.LayoutID,
                LayoutFolderName = i.LayoutFolderName,
                HaveLayoutVersionNumber = i.HaveLayoutVersionNumber,
                IsIncomplete = i.IsIncomplete,
            }).ToArray(),
        });
    }

    private static void writeLayoutZip(string path, string version) =>
        writeZip(path,
            ("layout.json", $$"""{ "id": "plain", "name": "Schlicht", "version": "{{version}}", "items": [] }"""),
            ("templates/page.html", "<html><body>{{area:main}}</body></html>"));

    private static void writeZip(string path, params (string name, string text)[] entries)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        foreach (var (name, text) in entries)
        {
            using var writer = new StreamWriter(zip.CreateEntry(name).Open());
            writer.Write(text);
        }
    }

    /// <summary>The global folders of a test: below the test's temporary folder.</summary>
    private sealed class LayoutFolderEnvironment : IGlobalFolderEnvironment, IFolderStorageEnvironment
    {
        private readonly DirectoryInfo _root;

        public LayoutFolderEnvironment(DirectoryInfo root)
        {
            _root = root;
            FolderStorageManager = new FolderStorageManager(this);
        }

        public FolderStorageManager FolderStorageManager { get; }

        public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_root.FullName, "global", kind.ToString()));

        public string ExpandCommonUrlParameters(string url) => url;
    }
}

/// <summary>The backend stand-in (stubs/NorvoFenBackend) on a free loopback port.</summary>
internal sealed class BackendProcess : IDisposable
{
    private Process _process = null!;

    public string BaseUrl { get; private set; } = "";

    public static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    public static async Task<BackendProcess> StartAsync(string dataFolder)
    {
        var port = FreePort();

        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        var server = Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", "stubs", "NorvoFenBackend", "bin", output.Parent!.Name, "net10.0", "NorvoFenBackend.dll"));
        var backend = new BackendProcess { BaseUrl = $"http://127.0.0.1:{port}" };
        backend._process = Process.Start(new ProcessStartInfo("dotnet", $"\"{server}\" \"{dataFolder}\" --url {backend.BaseUrl}")
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
        })!;
        backend._process.OutputDataReceived += (_, _) => { };
        backend._process.ErrorDataReceived += (_, _) => { };
        backend._process.BeginOutputReadLine();
        backend._process.BeginErrorReadLine();

        for (var start = DateTime.UtcNow; ; await Task.Delay(100))
        {
            try
            {
                using var client = new TcpClient();
                await client.ConnectAsync(IPAddress.Loopback, port);
                return backend;
            }
            catch (SocketException) when (DateTime.UtcNow - start < TimeSpan.FromSeconds(30) && !backend._process.HasExited)
            {
            }
        }
    }

    public void Dispose()
    {
        if (!_process.HasExited)
        {
            _process.Kill();
            _process.WaitForExit(5000);
        }

        _process.Dispose();
    }
}
