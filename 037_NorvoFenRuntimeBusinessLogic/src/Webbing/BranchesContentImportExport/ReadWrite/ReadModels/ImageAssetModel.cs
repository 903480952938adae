namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;

/// <summary>An image asset as a branch package holds it (an <c>image</c> node and its original file).</summary>
public sealed class ImageAssetModel
{
    public string? ObjectID { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public int OrderPosition { get; set; }

    /// <summary>The object ID of its image category (an <c>imageCategory</c> node of the package).</summary>
    public string? CategoryObjectID { get; set; }

    /// <summary>The name of its image category, for a package read without its categories.</summary>
    public string? CategoryName { get; set; }

    public string? SourceFileName { get; set; }

    public string? VisualOutputFileName { get; set; }

    public int Compression { get; set; }

    /// <summary>The size of the working copy in the exporting project (0: not limited).</summary>
    public int Width { get; set; }

    public int Height { get; set; }

    /// <summary>The original file in the package's media folder; null when the content is embedded.</summary>
    public FileInfo? SourceFilePath { get; set; }

    /// <summary>The original file's content when the package embeds it.</summary>
    public byte[]? Content { get; set; }
}
