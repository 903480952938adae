namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>How an image is imported: the working copy's type and the size it is reduced to (proportionally, never enlarged).</summary>
public class WebImageImportFormat
{
    public ImageImportDestinationFormat DstType { get; set; } = ImageImportDestinationFormat.Web;

    public int MaxWidth { get; set; } = int.MaxValue;

    public int MaxHeight { get; set; } = int.MaxValue;

    /// <summary>True when MaxWidth was asked for (not the project's default limit); the import reduces to MaxWidth either way.</summary>
    public bool SetMaxWidth { get; set; }

    /// <summary>True when MaxHeight was asked for (not the project's default limit); the import reduces to MaxHeight either way.</summary>
    public bool SetMaxHeight { get; set; }
}
