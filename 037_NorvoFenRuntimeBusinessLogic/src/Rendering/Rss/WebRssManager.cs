using System.Globalization;
using System.Text;
using System.Xml.Linq;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

/// <summary>
/// The RSS feed of a website (rss.xml in the output): written by each build while
/// <c>SettingsGeneral.RssGenerationOption</c> is not None and the website has a www address (feed
/// links are absolute). One item per active article of the built pages that is marked for the feed
/// (<c>RssFlag</c>; with <see cref="ProjectRssGenerationOption.IncludeAllArticles"/> every one) and stands in an area that the layout does not close to feeds
/// (<c>allowRssFeedFromArticles</c>); it links to the article on its page. Removed once by the next
/// build after generating was switched off (<see cref="RssHelper.GetWantDeleteRss"/>).
/// </summary>
public sealed class WebRssManager
{
    public const string FileName = @"rss.xml";
    public const string LatestBuildDateKey = @"Rss.LatestBuildDate";

    private readonly WebProject _webProject;

    public WebRssManager(WebProject webProject)
    {
        _webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
    }

    private bool wantGenerate =>
        _webProject.SettingsGeneral.RssGenerationOption != ProjectRssGenerationOption.None &&
        _webProject.SettingsGeneral.BeautifiedWwwAddress != null;

    /// <summary>True when the output's rss.xml is not the one the articles and settings give.</summary>
    public bool NeedGenerateRss
    {
        get
        {
            if (!wantGenerate) return false;
            var path = Path.Combine(_webProject.SettingsOutput.GetOutputBaseFolder().FullName, FileName);
            return !(File.Exists(path) && File.ReadAllText(path) == MakeRss(new SiteOutputMap(_webProject)));
        }
    }

    public string MakeRss(SiteOutputMap map)
    {
        var address = _webProject.SettingsGeneral.BeautifiedWwwAddress ?? string.Empty;
        var areas = _webProject.GetLayout()?.Configuration.Areas;
        var channel = new XElement("channel",
            new XElement("title", _webProject.SettingsGeneral.WebName ?? string.Empty),
            new XElement("link", address),
            new XElement("description", _webProject.SettingsGeneral.WebName ?? string.Empty));

        foreach (var page in map.Pages)
        {
            var relative = map.GetRelativeOutputFilePath(page);
            if (relative == null) continue;
            foreach (var article in _webProject.PageManager.GetArticles(page, PageActiveMode.Active))
            {
                if (!article.RssFlag && _webProject.SettingsGeneral.RssGenerationOption != ProjectRssGenerationOption.IncludeAllArticles) continue;
                var area = areas?.FirstOrDefault(a => string.Equals(a.Name, article.AreaName, StringComparison.OrdinalIgnoreCase));
                if (area != null && !area.AllowRssFeedFromArticles) continue;

                var link = address + relative + "#article-" + article.ObjectID;
                var item = new XElement("item",
                    new XElement("title", string.IsNullOrWhiteSpace(article.Name) ? page.Name : article.Name),
                    new XElement("link", link),
                    new XElement("guid", link));
                if (!string.IsNullOrWhiteSpace(article.Excerpt)) item.Add(new XElement("description", article.Excerpt));
                var date = article.ModifyDate ?? article.CreateDate;
                if (date != null) item.Add(new XElement("pubDate", date.Value.ToUniversalTime().ToString("r", CultureInfo.InvariantCulture)));
                channel.Add(item);
            }
        }

        return new XDeclaration("1.0", "utf-8", null) + "\n" + new XElement("rss", new XAttribute("version", "2.0"), channel) + "\n";
    }

    /// <summary>Writes or removes rss.xml in <paramref name="outputFolder"/>; true when the file changed.</summary>
    public bool Process(DirectoryInfo outputFolder, SiteOutputMap map)
    {
        var path = Path.Combine(outputFolder.FullName, FileName);
        if (wantGenerate)
        {
            var text = MakeRss(map);
            if (File.Exists(path) && File.ReadAllText(path) == text) return false;
            File.WriteAllText(path, text, new UTF8Encoding(false));
            _webProject.SettingsDynamic.PersistValue(LatestBuildDateKey, DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
            _webProject.SettingsDynamic.Flush();
            return true;
        }

        if (!RssHelper.GetWantDeleteRss(_webProject)) return false;
        var existed = File.Exists(path);
        if (existed) File.Delete(path);
        RssHelper.SetWantDeleteRss(_webProject, false);
        return existed;
    }
}
