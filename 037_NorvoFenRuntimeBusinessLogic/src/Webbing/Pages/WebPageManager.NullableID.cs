namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

public partial class WebPageManager
{
    /// <summary>The page of an ID the forms may not have (none chosen: null); null without one.</summary>
    public WebPage? GetPageByID(int? pageID) => pageID is > 0 ? GetPageByID(pageID.Value) : null;
}
