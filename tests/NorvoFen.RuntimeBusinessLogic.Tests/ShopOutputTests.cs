using System.Xml;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Rendering;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Xunit;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What switching the shop on or off and filling it (022's shop filling) rest on.</summary>
public sealed class ShopOutputTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public ShopOutputTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    /// <summary>A page "Shop" with an article of a shop-zone widget and a page "Start" with a text; the shop page's ID.</summary>
    private int addShopAndOtherPage()
    {
        var folder = Directory.CreateDirectory(Path.Combine(_project.BaseFolderPath!.FullName, "article-styles", "artikel"));
        File.WriteAllText(Path.Combine(folder.FullName, "widget.json"),
            "{\"name\":\"artikel\",\"zone\":\"Shop\",\"defaultItemTemplateName\":\"standard\",\"itemTemplates\":[{\"fileNameNoExt\":\"standard\",\"uiName\":\"Standard\"}]}");
        File.WriteAllText(Path.Combine(folder.FullName, "standard.html"), "<div class=\"shop-article\"></div>");
        _project.StyleManager.ClearCache();

        PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        var shopPage = PageContentTests.AddPage(_project, "Shop");
        new WebArticle(_project) { ParagraphColumn = PageContentTests.AddColumn(_project, shopPage), Name = "Tasse", StyleName = "artikel", IsActive = false }.Store();
        return shopPage.ID;
    }

    private sealed class TestBuildParameterInfo : BuildParameterInfo
    {
        public TestBuildParameterInfo(WebProject webProject, StoreInformation storeInformation)
            : base(webProject, storeInformation, true)
        {
        }
    }

    [Fact]
    public void TheShopsRenderJobsAreThePagesThatShowShopWidgetsPerFlavour()
    {
        var shopPageID = addShopAndOtherPage();

        var jobs = new ShopRenderJobCreationController(_project.CreateShopContext()).GenerateJobs(null, StoreInformation.All, true);

        Assert.All(jobs, job => Assert.Equal(shopPageID, job.OriginalID));
        Assert.Equal(new[] { OutputFlavor.Production, OutputFlavor.Preview }, jobs.Select(job => job.StoreInformation!.OutputFlavor));
    }

    [Fact]
    public void TheShopGeneratorAddsTheShopsJobsOnlyWhenForcedOrItsOutputIsDirty()
    {
        var shopPageID = addShopAndOtherPage();
        var shop = _project.CreateShopContext();
        var parameters = new TestBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Preview));
        var generator = new ShopGenerator(new MySimplyShopDummyRenderingCentral(shop, OutputFlavor.Preview), OutputFlavor.Preview, parameters);

        generator.CheckGenerate(false);
        Assert.Empty(parameters.JobsToCopy);

        new ShopDirtyController(shop, false).SetDirty(OutputFlavor.Preview, true, ShopDirtyItem.Website, "Shop wurde deaktiviert.");
        generator.CheckGenerate(false);
        generator.CheckGenerate(true);
        var job = Assert.Single(parameters.JobsToCopy);
        Assert.Equal(shopPageID, job.OriginalID);
        Assert.Equal(OutputFlavor.Preview, job.StoreInformation!.OutputFlavor);
    }

    [Fact]
    public void ABranchShapedContentBecomesAnArticleGroupContainerWithItsAssetLists()
    {
        var doc = new XmlDocument();
        doc.LoadXml("<branch name=\"Shop\"><image name=\"a\"/><file name=\"b\"/><page name=\"Shop\"/><image name=\"c\"/></branch>");

        ArticleGroupContainerEnsurer.EnsureContainer(doc);

        var container = doc.SelectSingleNode("articleGroup")!;
        Assert.Equal("Shop", container.Attributes!["name"]!.Value);
        Assert.Equal(new[] { "a", "c" }, container.SelectNodes("imageAssets/image")!.Cast<XmlElement>().Select(e => e.GetAttribute("name")));
        Assert.Single(container.SelectNodes("fileAssets/file")!.Cast<XmlNode>());
        Assert.Single(container.SelectNodes("page")!.Cast<XmlNode>());
        Assert.Empty(container.SelectNodes("image")!.Cast<XmlNode>());
    }

    [Fact]
    public void ClosingAllShopGuardsMakesTheNextAccessCheckTheTablesAgain()
    {
        _project.EnsureShopConnectionPoolGuard();
        _project.DataQuerier!.ExecuteNonQuery("DROP TABLE [ShopSettings]");
        _project.EnsureShopConnectionPoolGuard();
        Assert.ThrowsAny<Exception>(() => _project.DataQuerier.ExecuteValue("SELECT COUNT(*) FROM [ShopSettings]"));

        ShopConnectionPoolGuard.CloseAll();
        _project.EnsureShopConnectionPoolGuard();

        Assert.Equal(0, Convert.ToInt32(_project.DataQuerier.ExecuteValue("SELECT COUNT(*) FROM [ShopSettings]")));
    }
}
