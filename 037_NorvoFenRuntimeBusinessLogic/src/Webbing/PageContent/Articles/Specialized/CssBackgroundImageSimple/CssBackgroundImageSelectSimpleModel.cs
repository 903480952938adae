using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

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

    public CssBackgroundImageSelectSimpleModel Clone() => (CssBackgroundImageSelectSimpleModel)MemberwiseClone();

    /// <summary>The same image and placing (CSS values compared without case).</summary>
    public bool IsEqualTo(CssBackgroundImageSelectSimpleModel? other) =>
        other != null &&
        string.Equals(ImageObjectID ?? string.Empty, other.ImageObjectID ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(Repeat ?? string.Empty, other.Repeat ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(Size ?? string.Empty, other.Size ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(Position ?? string.Empty, other.Position ?? string.Empty, StringComparison.OrdinalIgnoreCase) &&
        string.Equals(Attachment ?? string.Empty, other.Attachment ?? string.Empty, StringComparison.OrdinalIgnoreCase);

    /// <summary>The CSS declarations of the background (see <see cref="CssBackgroundImageSelectModelExtensions.AsString"/>).</summary>
    public string AsString(WebProject? project, CssBackgroundImageSelectModelExtensions.TranslateImageUrlDelegate? translateImageUrl = null) =>
        new CssBackgroundImageSelectModel { ImageObjectID = ImageObjectID, Repeat = Repeat, Size = Size, Position = Position, Attachment = Attachment }
            .AsString(project, translateImageUrl);
}
