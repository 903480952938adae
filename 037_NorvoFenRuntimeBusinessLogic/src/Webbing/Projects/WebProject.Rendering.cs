using NorvoFen.RuntimeBusinessLogic.Rendering.Rss;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    /// <summary>The RSS feed of the website.</summary>
    public WebRssManager RssManager => AreaState(() => new WebRssManager(this));
}
