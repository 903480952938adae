namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// The names some callers give the files of an image asset; each is one of <see cref="ImageFileVersion1"/>
/// (same numbers), and the asset's methods take both.
/// </summary>
public enum ImageFileVersion
{
    Normal = ImageFileVersion1.WorkingCopy,
    Rendered = ImageFileVersion1.WorkingCopy,
    Full = ImageFileVersion1.WorkingCopy,
    InReport = ImageFileVersion1.WorkingCopy,
    FallbackFile = ImageFileVersion1.WorkingCopy,

    Source = ImageFileVersion1.Original,
    InOriginalSize = ImageFileVersion1.Original,
    PureOriginalNoProgressiveJpeg = ImageFileVersion1.Original,

    MiddleView = ImageFileVersion1.Preview,
}
