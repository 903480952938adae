namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>The file type of the working copy that an import makes.</summary>
public enum ImageImportDestinationFormat
{
    /// <summary>The best web type for the source: JPEG stays JPEG, GIF/WebP/SVG stay, the rest becomes PNG.</summary>
    Web = 0,
    /// <summary>For an image placed in a text (the quick import of the editors): as <see cref="Web"/>.</summary>
    Inline = Web,
    SameAsSource = 1,
    OriginalWithHandler = SameAsSource,
    Jpeg = 2,
}
