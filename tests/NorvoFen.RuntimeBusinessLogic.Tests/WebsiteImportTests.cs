using System.Drawing;
using System.Drawing.Imaging;
using NorvoFen.HtmlImporter.MainConsole.Shared;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class WebsiteImportTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public WebsiteImportTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void AReadWebsiteBecomesPagesInItsMenuTreeWithLinksToTheNewPagesAndItsImagesAsAssets()
    {
        // What the importer reads from a downloaded site: the start page, a page in the menu below it, one outside the menu.
        var site = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "site")).FullName;
        string file(string name) => Path.Combine(site, name);
        using (var bitmap = new Bitmap(10, 10)) bitmap.Save(file("logo.png"), ImageFormat.Png);
        var model = new ImportedModel
        {
            RootPageUniqueImportIDs = new[] { file("index.html") },
            AllPages = new[] { file("index.html"), file("team.html"), file("impressum.html") }.Select(p => new ImportedPageModel { UniqueImportID = p }).ToArray(),
            PageTitles = new[] { "Willkommen", "Team", "Impressum" },
            AllArticles = new[]
            {
                new ImportedArticleModel { UniqueImportID = file("index.html") + "#article", Heading = "Hallo", HtmlContent = "<h1>Hallo</h1><p><a href=\"team.html\">Team</a><img src=\"logo.png\"></p>" },
                new ImportedArticleModel { UniqueImportID = file("team.html") + "#article", Heading = "Wir", HtmlContent = "<p>Wir sind <a href=\"index.html#oben\">hier</a>.</p>" },
                new ImportedArticleModel { UniqueImportID = file("impressum.html") + "#article", Heading = "Impressum", HtmlContent = "<p>Adresse</p>" },
            },
            RootMenuItemUniqueImportIDs = new[] { "menu1" },
            AllMenuItems = new[]
            {
                new ImportedMenuModel { UniqueImportID = "menu1", OriginalUrl = "index.html", BaseUrlWithFolder = new Uri(site + "/").AbsoluteUri, ChildItemUniqueImportIDs = new[] { "menu2" } },
                new ImportedMenuModel { UniqueImportID = "menu2", OriginalUrl = "team.html", BaseUrlWithFolder = new Uri(site + "/").AbsoluteUri, ParentItemUniqueImportID = "menu1" },
            },
        };

        new WebsiteImportContentWriter(_project, model, StoreInformation.All, (_, _) => { }).Write();

        var folder = _project.PageManager.RootProjectFolder!;
        var start = Assert.Single(_project.PageManager.GetPageChildPages(folder), p => p.Name == "Willkommen");
        var team = Assert.Single(_project.PageManager.GetPageChildPages(start));
        var imprint = Assert.Single(_project.PageManager.GetPageChildPages(folder), p => p.Name == "Impressum");
        Assert.Equal("Team", team.Name);
        Assert.False(imprint.IsVisible);

        var home = Assert.Single(_project.PageManager.GetArticles(start, PageActiveMode.All));
        Assert.Equal("Hallo", home.Values["title"]);
        var image = Assert.Single(_project.AssetManager.GetImageAssetsByCategoryID(_project.AssetManager.GetRootAssetCategories(Webbing.Assets.AssetType.Image)[0].ID));
        Assert.Equal($"<p><a href=\"team.html\">Team</a><img src=\"media/images/{image.GetVisualOutputFileName()}\"></p>", home.Values["text"]);
        Assert.Contains($"href=\"{start.FileName}.html\"", (string)_project.PageManager.GetArticles(team, PageActiveMode.All)[0].Values["text"]!);
    }
}
