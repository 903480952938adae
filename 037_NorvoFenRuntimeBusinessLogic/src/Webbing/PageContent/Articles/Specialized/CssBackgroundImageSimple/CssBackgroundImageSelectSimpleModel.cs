namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

/// <summary>A background image of an element without colour: the image's reference and the CSS values of its placing.</summary>
public class CssBackgroundImageSelectSimpleModel
{
    public string? ImageObjectID { get; set; }

    public string? Repeat { get; set; }

    public string? Size { get; set; }

    public string? Position { get; set; }

    public string? Attachment { get; set; }

    /// <summary>No image: nothing to show.</summary>
    public bool IsEmpty() => string.IsNullOrWhiteSpace(ImageObjectID);
}
