using System.Globalization;
using System.Text;
using System.Xml.Linq;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;

/// <summary>
/// The sitemap.xml of a website: written by each build into the output while
/// <c>SettingsGeneral.SitemapGenerationOption</c> is not None and the website has a www address
/// (a sitemap lists absolute addresses): one &lt;url&gt; per built page. Removed once by the next
/// build after generating was switched off (<see cref="WantDeleteSitemap"/>). Dynamic settings
/// "Sitemap.WantDelete" and "Sitemap.LatestBuildDate" (as robots.txt keeps its own).
/// </summary>
public sealed class SitemapController
{
    public const string FileName = @"sitemap.xml";
    public const string WantDeleteKey = @"Sitemap.WantDelete";
    public const string LatestBuildDateKey = @"Sitemap.LatestBuildDate";

    private static readonly XNamespace ns = @"http://www.sitemaps.org/schemas/sitemap/0.9";

    private readonly WebProject _webProject;

    public SitemapController(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    private bool wantGenerate =>
        _webProject.SettingsGeneral.SitemapGenerationOption != ProjectSitemapGenerationOption.None &&
        _webProject.SettingsGeneral.BeautifiedWwwAddress != null;

    /// <summary>The next build removes sitemap.xml from the output (generating was switched off).</summary>
    public bool WantDeleteSitemap
    {
        get => _webProject.SettingsDynamic.RetrieveValue(WantDeleteKey, null) is { } v &&
               (v is true || string.Equals(v.ToString(), "true", StringComparison.OrdinalIgnoreCase));
        set => _webProject.SettingsDynamic.PersistValue(WantDeleteKey, value ? "true" : null);
    }

    /// <summary>True when the output's sitemap.xml is not the one the pages and settings give.</summary>
    public bool NeedGenerateSitemap
    {
        get
        {
            if (!wantGenerate) return false;
            var path = outputFilePath(_webProject.SettingsOutput.GetOutputBaseFolder());
            return !(File.Exists(path) && File.ReadAllText(path) == MakeSitemap(new SiteOutputMap(_webProject)));
        }
    }

    public string MakeSitemap(SiteOutputMap map)
    {
        var address = _webProject.SettingsGeneral.BeautifiedWwwAddress ?? string.Empty;
        var urlset = new XElement(ns + "urlset");
        foreach (var page in map.Pages)
        {
            var relative = map.GetRelativeOutputFilePath(page);
            if (relative == null) continue;
            var loc = page == map.StartPage && relative == @"index.html" ? address : address + relative;
            urlset.Add(new XElement(ns + "url", new XElement(ns + "loc", loc)));
        }

        return new XDeclaration("1.0", "utf-8", null) + "\n" + urlset + "\n";
    }

    /// <summary>Writes or removes sitemap.xml in <paramref name="outputFolder"/>; true when the file changed.</summary>
    public bool Process(DirectoryInfo outputFolder, SiteOutputMap map)
    {
        var path = outputFilePath(outputFolder);
        if (wantGenerate)
        {
            var text = MakeSitemap(map);
            if (File.Exists(path) && File.ReadAllText(path) == text) return false;
            File.WriteAllText(path, text, new UTF8Encoding(false));
            _webProject.SettingsDynamic.PersistValue(LatestBuildDateKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            _webProject.SettingsDynamic.Flush();
            return true;
        }

        if (!WantDeleteSitemap) return false;
        var existed = File.Exists(path);
        if (existed) File.Delete(path);
        WantDeleteSitemap = false;
        _webProject.SettingsDynamic.Flush();
        return existed;
    }

    private static string outputFilePath(DirectoryInfo outputFolder) => Path.Combine(outputFolder.FullName, FileName);
}
