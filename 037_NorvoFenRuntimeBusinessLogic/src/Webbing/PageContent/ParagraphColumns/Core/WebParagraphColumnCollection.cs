namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

/// <summary>Paragraph columns as a query returns them, in their order.</summary>
public class WebParagraphColumnCollection : List<WebParagraphColumn>
{
    public WebParagraphColumnCollection()
    {
    }

    public WebParagraphColumnCollection(IEnumerable<WebParagraphColumn> items) : base(items)
    {
    }
}
