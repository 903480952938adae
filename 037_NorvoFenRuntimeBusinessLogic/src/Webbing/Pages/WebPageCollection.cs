namespace NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

/// <summary>Pages as a query returns them, in the order of the tree.</summary>
public class WebPageCollection : List<WebPage>
{
    public WebPageCollection()
    {
    }

    public WebPageCollection(IEnumerable<WebPage> pages) : base(pages)
    {
    }
}
