namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>
/// Which file of an image asset is meant: the imported original, the working copy (scaled and
/// converted for the web, what pages show) or a thumbnail (made from the working copy when first
/// asked for). The names are the ones the callers use for these three.
/// </summary>
public enum ImageFileVersion1
{
    WorkingCopy = 0,
    Normal = WorkingCopy,
    Version2 = WorkingCopy,
    Large = WorkingCopy,
    Dynamic = WorkingCopy,
    Custom = WorkingCopy,
    Others = WorkingCopy,
    VisualWorking = WorkingCopy,
    WorkingCopyVisualOutput = WorkingCopy,
    WorkspaceVisualOutput = WorkingCopy,
    OptimizedForWebSecondary = WorkingCopy,

    Original = 1,
    Original1 = Original,
    Original2 = Original,
    OriginalSource = Original,
    SourceImg = Original,
    Imported = Original,
    ImportedFrom = Original,
    Lossless = Original,

    /// <summary>A small thumbnail (at most 160 pixels wide and high).</summary>
    Thumbnail = 2,
    Small = Thumbnail,
    SmallPreview = Thumbnail,

    /// <summary>A preview (at most 400 pixels wide and high).</summary>
    Preview = 3,
    ResizedPreview = Preview,
    Medium = Preview,

    /// <summary>A square figure of 192 by 192 pixels at most.</summary>
    Figure192x192 = 4,
}
