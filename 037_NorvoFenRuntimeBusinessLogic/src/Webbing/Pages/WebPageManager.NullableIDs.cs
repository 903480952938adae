namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>The page with this ID; null for no ID (e.g. nothing selected) or a page that is gone.</summary>
    public WebPage? GetPageByID(int? pageID) => pageID is { } id ? GetPageByID(id) : null;
}
