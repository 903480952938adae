namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

/// <summary>Containers as a query returns them, in their order.</summary>
public class WebContainerCollection : List<WebContainer>
{
    public WebContainerCollection()
    {
    }

    public WebContainerCollection(IEnumerable<WebContainer> items) : base(items)
    {
    }

    public void InsertBefore(WebContainer item, WebContainer before) => Insert(Math.Max(0, IndexOf(before)), item);

    public void InsertAfter(WebContainer item, WebContainer after)
    {
        var index = IndexOf(after);
        Insert(index < 0 ? Count : index + 1, item);
    }
}
