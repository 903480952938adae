using System.Drawing;
using System.Drawing.Imaging;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleContainer;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the preview's inline editing renders and asks on its own: one article, one container, a container's first row.</summary>
public sealed class PreviewRenderingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public PreviewRenderingTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void AnArticleAndItsContainerAreRenderedAsThePageRendersThem()
    {
        var page = PageContentTests.AddPage(_project, "Vorschau");
        var column = PageContentTests.AddColumn(_project, page);
        var first = PageContentTests.AddArticle(_project, column, "Eins", 1);
        first.Values["text"] = "<p>Erster Text</p>";
        first.Store();
        var second = PageContentTests.AddArticle(_project, column, "Zwei", 2);
        second.Values["text"] = "<p>Zweiter Text</p>";
        second.IsActive = false;
        second.Store();

        var article = SingleArticleRenderController.RenderSingleArticle(first);
        Assert.Contains("Erster Text", article.Text);

        var container = SingleContainerRenderController.RenderSingleContainer(column.Container!);
        Assert.Contains("Erster Text", container.Text);
        Assert.DoesNotContain("Zweiter Text", container.Text);
    }

    [Fact]
    public void AnImageArticlesAltTextThatNamesThePictureStaysAsWritten()
    {
        var picture = Path.Combine(_fixture.Root.FullName, "Brotkorb.png");
        using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture, ImageFormat.Png);
        var image = new WebImageAsset(_project);
        WebImageAssetImportController.SafeImport(StoreInformation.All, image, picture, "Brotkorb.png", null);
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Bäckerei")), "Brot");
        article.StyleName = "image";
        article.Values["image"] = image.ObjectID;
        article.Values["alt"] = "Brotkorb";
        article.Store();

        var text = SingleArticleRenderController.RenderSingleArticle(article).Text;

        Assert.Contains($"<img src=\"media/images/{image.GetVisualOutputFileName()}\"", text);
        Assert.Equal("Brotkorb", Regex.Match(text, "alt=\"([^\"]*)\"").Groups[1].Value);
    }

    [Fact]
    public void OnlyAContainersFirstRowStartsIt()
    {
        var page = PageContentTests.AddPage(_project, "Reihen");
        var firstRow = PageContentTests.AddColumn(_project, page).Paragraph!;
        var container = firstRow.Container!;
        var secondRow = new WebParagraph(_project) { Container = container, OrderPosition = firstRow.OrderPosition + 1 };
        secondRow.Store();

        Assert.True(container.IsNewContainerStart(firstRow));
        Assert.False(container.IsNewContainerStart(secondRow));
    }
}
