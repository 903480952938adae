namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// The file of an image asset whose name in the output is asked for. All copies of an image are
/// written under its one visual output file name (<see cref="WebImageAsset.GetVisualOutputFileName(ImageFileVersion3)"/>);
/// the names are the ones the callers use.
/// </summary>
public enum ImageFileVersion3
{
    None = 0,
    WorkingCopy = None,
    Working = None,
    WorkingCopyVisualOutput = None,
    WorkspaceVisualOutput = None,
    Version1 = None,
    ContentCopy = None,
    FullContent = None,
    AltFile = None,
    Edit2 = None,
    Teaser = None,
    Large16x9 = None,
    ListPreview = None,
    VectorOriginal = None,
}
