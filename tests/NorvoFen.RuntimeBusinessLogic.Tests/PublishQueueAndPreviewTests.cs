using System.Data;
using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The publish queue, the page addresses of the preview and the forced copy of the layout's files, on a built project of two pages.</summary>
public sealed class PublishQueueAndPreviewTests : IDisposable, IPreviewOutputWebServerEnvironment
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly WebPage _about;

    public PublishQueueAndPreviewTests()
    {
        _project = new WebProject(new WebProjectContext { PreviewOutputWebServerEnvironment = this }, ReadOnlyMode.Off);
        _project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        _about = PageContentTests.AddPage(_project, "Über uns");
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, _about), "Geschichte");
        article.Values["text"] = "<p>Gegründet 1999.</p>";
        article.Store();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    public string InternalPreviewBaseFullAbsoluteUrl => "http://127.0.0.1:9/preview/";
    public string ExternalPreviewBaseFullAbsoluteUrl => "http://127.0.0.1:9/output";
    public string ExternalPreviewBaseFullRootAbsoluteUrl => "http://127.0.0.1:9/";
    public string PreviewWebServerGetFileUrl => string.Empty;
    public string PreviewWebServerInlineEditingBaseUrl => string.Empty;
    public string ApacheInternalPreviewBaseFullAbsoluteUrl => string.Empty;
    public string ApacheExternalPreviewBaseFullAbsoluteUrl => string.Empty;

    private sealed class TestBuildParameterInfo : BuildParameterInfo
    {
        public TestBuildParameterInfo(WebProject webProject) : base(webProject, new StoreInformation(OutputFlavor.Production), false)
        {
        }
    }

    private RenderEngineResult build()
    {
        var bpi = new TestBuildParameterInfo(_project);
        bpi.AutoConfigureForBuild(null!, ProgressGuiMode.ToStdoutOnly);
        return new RenderEngine(new RenderEngineContext { WebProject = _project }).Process(bpi);
    }

    private Task publishAsync(string targetFolder)
    {
        _project.SettingsPublishing.PublishingServer = new WebPublishingServer { WebPublishingProtocol = WebPublishingProtocolType.FileCopy, ServerFolder = targetFolder };
        var ppi = new PublishParameterInfo(_project, new StoreInformation(OutputFlavor.WebRaw));
        ppi.AutoConfigureForPublish();
        return new PublishEngineManager(_project, null, null).ProcessAsync(ppi);
    }

    private List<PublishFileOperationJobInfo> queuedJobs()
    {
        var table = _project.DataQuerier!.ExecuteTable("SELECT * FROM [PublishFileOperationJob]", new DataCacheInformation("PublishFileOperationJob"));
        return table.Rows.Cast<DataRow>().Select(row =>
        {
            var job = new PublishFileOperationJobInfo(_project);
            job.Load(row);
            return job;
        }).ToList();
    }

    [Fact]
    public async Task TheFilesOfAFailedPublishStayQueuedAndASuccessfulOneLeavesNone()
    {
        build();
        // A file where the target folder should be: nothing can be copied below it.
        var blocked = Path.Combine(_fixture.Root.FullName, "blocked");
        File.WriteAllText(blocked, "x");

        await Assert.ThrowsAnyAsync<Exception>(() => publishAsync(blocked));

        var queued = queuedJobs();
        var output = _project.SettingsOutput.GetOutputBaseFolder();
        Assert.Equal(output.EnumerateFiles("*", SearchOption.AllDirectories).Count(), queued.Count);
        var page = Assert.Single(queued, j => j.RelativePath == "ueber-uns.html");
        Assert.Equal(Path.Combine(output.FullName, "ueber-uns.html"), page.AbsolutePath);
        Assert.True(page.ID > 0);

        await publishAsync(Path.Combine(_fixture.Root.FullName, "target"));
        Assert.Empty(queuedJobs());
    }

    [Fact]
    public async Task ClearingThePublishListsEmptiesTheQueueAndTheNextPublishSendsAllFilesAgain()
    {
        build();
        await publishAsync(Path.Combine(_fixture.Root.FullName, "target"));
        var unchanged = new PublishParameterInfo(_project, StoreInformation.All);
        unchanged.AutoConfigureForPublish();
        Assert.Empty(unchanged.PageJobsToCopy);

        PublishFileOperationManager.ClearCacheAll(_project);

        Assert.Empty(queuedJobs());
        var again = new PublishParameterInfo(_project, StoreInformation.All);
        again.AutoConfigureForPublish();
        Assert.Equal(2, again.PageJobsToCopy.Count);
    }

    [Fact]
    public void APagesPreviewAddressAndFileAreFilledFromTheHostsAddressesAndTheOutputMap()
    {
        var url = _project.CompletePaths(GeneralPreviewHelper.DefaultLocalPreviewUrlUnexpanded, _about, new StoreInformation(OutputFlavor.LocalPreview));
        var file = _project.CompletePaths(WebProjectSettingsOutput.LocalPreviewFilePath, _about, new StoreInformation(OutputFlavor.LocalPreview));
        var output = _project.CompletePaths(GeneralPreviewHelper.DefaultLocalOutputUrlUnexpanded, _about, new StoreInformation(OutputFlavor.Production));

        Assert.Equal("http://127.0.0.1:9/preview/ueber-uns.html", url);
        Assert.Equal(Path.GetFullPath(Path.Combine(_project.SettingsOutput.GetPreviewBaseFolder().FullName, "ueber-uns.html")), Path.GetFullPath(file));
        Assert.Equal("http://127.0.0.1:9/output/ueber-uns.html", output);
        Assert.Equal(_project.PageManager.GetAbsolutePageOutputFilePath(_about, null, new StoreInformation(OutputFlavor.LocalPreview))!.FullName, Path.GetFullPath(file));
    }

    [Fact]
    public void TheInternalAddressesOfATextLeadToThePagesAndArticlesInTheOutput()
    {
        var home = _project.PageManager.GetPageChildPages(_project.PageManager.RootProjectFolder!)[0];
        var target = _project.PageManager.GetArticles(_about, PageActiveMode.All)[0];
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, home), "Links");
        article.Values["text"] = $"<a href=\"oid://page/{_about.ObjectID}\">Über uns</a> <a href=\"oid://article/{target.ObjectID}\">Geschichte</a> <img src=\"oid://image/weg\">";
        article.Store();

        build();

        var index = File.ReadAllText(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, "index.html"));
        Assert.Contains("<a href=\"ueber-uns.html\">Über uns</a>", index);
        Assert.Contains($"<a href=\"ueber-uns.html#article-{target.ObjectID}\">Geschichte</a>", index);
        // An image that is gone keeps its address.
        Assert.Contains("<img src=\"oid://image/weg\">", index);
    }

    [Fact]
    public void ForcingTheTemplateAssetsByCleanRemovesTheCopiesAndTheNextBuildCopiesThemAgain()
    {
        build();
        var layoutCopies = new DirectoryInfo(Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, PageHtmlRenderer.LayoutOutputFolderName));
        var count = layoutCopies.EnumerateFiles("*", SearchOption.AllDirectories).Count();
        Assert.Empty(build().CopiedFiles);

        LayoutController.HighLevelForceAllTemplateAssetsCopied(_project, byClean: true, message: "Logo geändert");

        Assert.False(layoutCopies.Exists && layoutCopies.EnumerateFiles().Any());
        Assert.Equal(count, build().CopiedFiles.Count(f => f.StartsWith(PageHtmlRenderer.LayoutOutputFolderName + "/")));
    }
}
