namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;

/// <summary>
/// A background of an element: an image (its reference <c>oid://image/&lt;ObjectID&gt;</c>), a colour and
/// the CSS values of <c>background-repeat</c>, <c>-size</c>, <c>-position</c>, <c>-attachment</c>.
/// </summary>
public class CssBackgroundImageSelectModel
{
    public string? ImageObjectID { get; set; }

    public string? Color { get; set; }

    public string? Repeat { get; set; }

    public string? Size { get; set; }

    public string? Position { get; set; }

    public string? Attachment { get; set; }

    /// <summary>Neither image nor colour: nothing to show.</summary>
    public bool IsEmpty() => string.IsNullOrWhiteSpace(ImageObjectID) && string.IsNullOrWhiteSpace(Color);
}
