namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

/// <summary>Paragraphs as a query returns them, in their order.</summary>
public class WebParagraphCollection : List<WebParagraph>
{
    public WebParagraphCollection()
    {
    }

    public WebParagraphCollection(IEnumerable<WebParagraph> items) : base(items)
    {
    }

    public void InsertBefore(WebParagraph item, WebParagraph before) => Insert(Math.Max(0, IndexOf(before)), item);

    public void InsertAfter(WebParagraph item, WebParagraph after)
    {
        var index = IndexOf(after);
        Insert(index < 0 ? Count : index + 1, item);
    }
}
