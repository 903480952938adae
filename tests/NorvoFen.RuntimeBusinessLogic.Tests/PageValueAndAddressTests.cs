using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

public sealed class PageValueAndAddressTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public PageValueAndAddressTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void APageDialogDerivesFileNameAddressParentFoldersAndAFreeObjectID()
    {
        var parent = add(_project.PageManager.RootProjectFolder!, "Produkte & Preise");
        var page = add(parent, "Über uns");
        var other = add(parent, "Andere");
        other.ObjectID = "ueber-uns";
        other.Store(StoreInformation.All);
        page.FolderName = "info";

        var controller = new WebPageValueCalculationController(_project);
        var info = new WebPageValueCalculationInformation { CalculationContext = WebPageValueCalculationContext.Editing, ElementToEdit = page };

        Assert.Equal("ueber-uns", controller.CalculateFileName(info));
        Assert.Equal("/info/ueber-uns.html", controller.CalculateRelativeUrl(info));
        Assert.Equal("produkte-preise", controller.CalculateParentFolderHierarchy(info));
        Assert.Equal("ueber-uns-" + page.ID, controller.CalculateObjectID(info));
        Assert.Equal("Kon takt", WebPageValueCalculationController.SanitizePageName("  Kon\ntakt "));
    }

    [Fact]
    public void APageInAFolderReachesTheRootThroughOneStepPerFolder()
    {
        var page = add(_project.PageManager.RootProjectFolder!, "Team");
        page.FolderName = "firma/leute";
        page.Store(StoreInformation.All);

        Assert.Equal("../../", new WebPageController(_project).GetPathToRoot(page));
        Assert.Null(new WebPageController(_project).GetAbsolutePageUrlOnWebServer(page, null, new StoreInformation(OutputFlavor.Deploying)));

        _project.SettingsGeneral.WwwAddress = "https://www.example.org/";
        Assert.Equal("https://www.example.org/firma/leute/team.html",
            new WebPageController(_project).GetAbsolutePageUrlOnWebServer(page, null, new StoreInformation(OutputFlavor.Deploying)));
    }

    [Fact]
    public void SwitchingOnUrlRewritingRecordsEveryPageAddressOnce()
    {
        var page = add(_project.PageManager.RootProjectFolder!, "Kontakt");
        page.FileName = "kontakt";
        page.Store(StoreInformation.All);
        var filler = new UrlRewritingInitialDBFiller(_project);
        Assert.True(filler.MustFill);

        filler.CheckFill(null);
        filler.CheckFill(null);

        Assert.False(new UrlRewritingInitialDBFiller(_project).MustFill);
        var names = _project.DataQuerier!.ExecuteTable("SELECT [UrlName] FROM [PageUrlRewriteInfo]")
            .Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]).ToList();
        Assert.Equal(1, names.Count(n => n == "kontakt"));
    }

    [Fact]
    public void APageIsBuiltWithTheTemplateItChoseAndOthersWithTheDefault()
    {
        // The project's own copy of its layout, with a second page template.
        var shipped = _project.GetLayout(true)!;
        var own = Path.Combine(_fixture.ProjectFolder.FullName, FolderScopeSearchHelper.ProjectLayoutsFolderName, shipped.BaseFolderPath.Name);
        foreach (var file in shipped.BaseFolderPath.GetFiles("*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(own, Path.GetRelativePath(shipped.BaseFolderPath.FullName, file.FullName));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            file.CopyTo(target);
        }
        File.WriteAllText(Path.Combine(own, Layout.TemplatesFolderName, "wide.html"), "<html><body class=\"wide\"></body></html>");

        var project = _project;
        var wide = add(project.PageManager.RootProjectFolder!, "Breit");
        wide.TemplateFile = "wide";
        wide.Store(StoreInformation.All);
        var plain = add(project.PageManager.RootProjectFolder!, "Normal");

        var reloaded = project.PageManager.GetPageByID(wide.ID)!;
        Assert.Equal("wide.html", reloaded.TemplateFile);
        Assert.Equal(Layout.PageTemplateFileName, PageTemplateFileManager.GetPageTemplateInfo(plain)!.FileName);
        var renderer = new PageHtmlRenderer(project, new SiteOutputMap(project), project.GetLayout(true), null, null);
        Assert.Contains("class=\"wide\"", renderer.Render(reloaded));
        Assert.DoesNotContain("class=\"wide\"", renderer.Render(plain));
    }

    private WebPage add(WebPage parent, string name)
    {
        var page = WebPageManager.FactorNewPage(parent);
        page.Name = name;
        page.Store(StoreInformation.All);
        return page;
    }
}
