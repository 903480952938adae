using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Rendering.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.FaviconsEtAl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What a build writes beside the pages: sitemap.xml, the favicons; and the jobs a build still has to do.</summary>
public sealed class SitemapRssFaviconTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly WebPage _about;

    public SitemapRssFaviconTests()
    {
        _project = _fixture.Open();
        _about = PageContentTests.AddPage(_project, "Über uns");
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private sealed class TestBuildParameterInfo : BuildParameterInfo
    {
        public TestBuildParameterInfo(WebProject webProject)
            : base(webProject, new StoreInformation(OutputFlavor.Production), false)
        {
        }
    }

    private RenderEngineResult build()
    {
        var bpi = new TestBuildParameterInfo(_project);
        bpi.AutoConfigureForBuild(null!, ProgressGuiMode.ToStdoutOnly);
        return new RenderEngine(new RenderEngineContext { WebProject = _project }).Process(bpi);
    }

    private string outputPath(string relativePath) =>
        Path.Combine(_project.SettingsOutput.GetOutputBaseFolder().FullName, relativePath);

    [Fact]
    public void ABuildWithSitemapOnListsThePagesUnderTheWwwAddress_AndRemovesItOnceSwitchedOff()
    {
        _project.SettingsGeneral.WwwAddress = "www.example.org";
        _project.SettingsGeneral.SitemapGenerationOption = ProjectSitemapGenerationOption.Generate;
        _project.SettingsGeneral.Store();
        Assert.True(new SitemapController(_project).NeedGenerateSitemap);

        build();
        var sitemap = File.ReadAllText(outputPath("sitemap.xml"));
        Assert.Contains("<loc>https://www.example.org/</loc>", sitemap);
        Assert.Contains("<loc>https://www.example.org/ueber-uns.html</loc>", sitemap);
        Assert.False(new SitemapController(_project).NeedGenerateSitemap);

        _project.SettingsGeneral.SitemapGenerationOption = ProjectSitemapGenerationOption.None;
        _project.SettingsGeneral.Store();
        new SitemapController(_project).WantDeleteSitemap = true;
        build();
        Assert.False(File.Exists(outputPath("sitemap.xml")));
        Assert.False(new SitemapController(_project).WantDeleteSitemap);
    }

    [Fact]
    public void FaviconsImportedFromAPngAreWrittenByTheNextBuild()
    {
        var png = Path.Combine(_fixture.Root.FullName, "logo.png");
        using (var bitmap = new Bitmap(64, 64))
        {
            using (var g = Graphics.FromImage(bitmap)) g.Clear(Color.SteelBlue);
            bitmap.Save(png, ImageFormat.Png);
        }

        new FaviconsEtAlHelper(_project).ImportSourceImage(png);
        var controller = new FaviconsEtAlController(_project);
        Assert.True(controller.DidEverSetNewFavicons);
        Assert.True(controller.NeedGenerateFaviconsEtAl);

        var result = build();
        Assert.Contains("favicon.ico", result.CopiedFiles);
        Assert.True(new FileInfo(outputPath("favicon.ico")).Length > 0);
        using (var touch = Image.FromFile(outputPath("apple-touch-icon.png"))) Assert.Equal(180, touch.Width);
        Assert.False(new FaviconsEtAlController(_project).NeedGenerateFaviconsEtAl);
        Assert.DoesNotContain("favicon.ico", build().CopiedFiles);
    }

    [Fact]
    public void AChangedPageShowsInTheJobList_UntilItIsBuilt()
    {
        using var manager = new RenderFileOperationManager(_project, new StoreInformation(OutputFlavor.Production));
        build();
        Assert.Empty(manager.GetAllDirtyJobsForGui());

        _about.Title = "Wer wir sind";
        _about.Store(StoreInformation.All);
        var job = Assert.Single(manager.GetAllDirtyJobsForGui());
        Assert.Equal(_about.ID, job.OriginalID);
        Assert.Equal(RenderFileOperationType.RenderPage, job.OperationType);
        Assert.Equal("ueber-uns.html", job.RelativePath1);

        Assert.Equal(new[] { _about.ID }, build().BuiltPageIDs);
        Assert.Empty(manager.GetAllDirtyJobsForGui());
    }

    [Fact]
    public void ClearingAllRenderJobsEmptiesTheJobList_UntilAPageChanges()
    {
        build();
        _about.Title = "Wer wir sind";
        _about.Store(StoreInformation.All);
        using var manager = new RenderFileOperationManager(_project, StoreInformation.All);
        Assert.NotEmpty(manager.GetAllDirtyJobsForGui());

        // As the internal lists' "remove all" and the build configuration's "clear rendering queue" call it.
        RenderFileOperationManager.ClearCacheAll(_project);
        Assert.Empty(manager.GetAllDirtyJobsForGui());

        _about.Description = "Das Team";
        _about.Store(StoreInformation.All);
        Assert.Equal(new[] { _about.ID, _about.ID }, manager.GetAllDirtyJobsForGui().Select(j => j.OriginalID));
    }

    [Fact]
    public void TheRssFeedHoldsTheMarkedArticlesOfAreasOpenToFeeds()
    {
        _project.SettingsGeneral.WwwAddress = "https://www.example.org";
        _project.SettingsGeneral.RssGenerationOption = ProjectRssGenerationOption.Active;
        _project.SettingsGeneral.Store();
        var marked = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, _about), "Neuigkeit");
        marked.RssFlag = true;
        marked.Store();
        PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, _about), "Nicht im Feed").Store();
        var sidebar = new WebContainer(_project) { Page = _about, AreaName = "sidebar" };
        sidebar.Store();
        var sidebarParagraph = new WebParagraph(_project) { Container = sidebar };
        sidebarParagraph.Store();
        var sidebarColumn = new WebParagraphColumn(_project) { Paragraph = sidebarParagraph };
        sidebarColumn.Store();
        var inSidebar = PageContentTests.AddArticle(_project, sidebarColumn, "Seitenleiste");
        inSidebar.RssFlag = true;
        inSidebar.Store();

        Assert.Contains("rss.xml", build().CopiedFiles);
        var rss = File.ReadAllText(outputPath("rss.xml"));
        Assert.Contains("<link>https://www.example.org/ueber-uns.html#article-" + marked.ObjectID + "</link>", rss);
        Assert.DoesNotContain("Nicht im Feed", rss);
        Assert.DoesNotContain("Seitenleiste", rss);
        Assert.False(_project.RssManager.NeedGenerateRss);
    }
}
