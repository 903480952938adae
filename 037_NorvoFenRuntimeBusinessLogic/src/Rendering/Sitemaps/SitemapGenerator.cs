using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;

/// <summary>
/// Where the sitemap.xml a build wrote (<see cref="SitemapController"/>) lies for a page's website in a flavour's output.
/// </summary>
public sealed class SitemapGenerator
{
    private readonly MySimplySingleArticleDummyRenderingCentral _renderingCentral;

    public SitemapGenerator(MySimplySingleArticleDummyRenderingCentral renderingCentral, WebPage page, OutputFlavor outputFlavor)
    {
        _renderingCentral = renderingCentral ?? throw new ArgumentNullException(nameof(renderingCentral));
    }

    public SitemapInfo GetSitemapInfo(WebPage page) =>
        new() { SitemapFilePath = new FileInfo(Path.Combine(_renderingCentral.GetOutputBaseFolder().FullName, SitemapController.FileName)) };
}

/// <summary>The sitemap file of a website's output (it may not exist).</summary>
public sealed class SitemapInfo
{
    public FileInfo? SitemapFilePath { get; set; }
}
