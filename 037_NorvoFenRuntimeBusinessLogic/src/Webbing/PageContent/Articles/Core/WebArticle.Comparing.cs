namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

public partial class WebArticle : IComparable<WebArticle>
{
    /// <summary>The order of articles among their siblings: by order position, then by ID; null comes last.</summary>
    public int CompareTo(WebArticle? other)
    {
        if (other == null) return -1;
        var byPosition = OrderPosition.CompareTo(other.OrderPosition);
        return byPosition != 0 ? byPosition : ID.CompareTo(other.ID);
    }
}
