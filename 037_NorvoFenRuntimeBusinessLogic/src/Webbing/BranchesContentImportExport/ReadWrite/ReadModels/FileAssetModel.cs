namespace NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.ReadWrite.ReadModels;

/// <summary>A file asset as a branch package holds it (a <c>file</c> node and its file).</summary>
public sealed class FileAssetModel
{
    public string? ObjectID { get; set; }

    public string? Name { get; set; }

    public string? Description { get; set; }

    public int OrderPosition { get; set; }

    public string? SourceFileName { get; set; }

    public string? VisualOutputFileName { get; set; }

    public string? AlternativeVirtualRelativeOutputFolder { get; set; }

    /// <summary>The folder of the asset's category below the files folder ("a/b"); empty for none.</summary>
    public string? RelativeSourceFolderPath { get; set; }

    /// <summary>The file in the package's media folder; null when the content is embedded.</summary>
    public FileInfo? SourceFilePath { get; set; }

    /// <summary>The file's content when the package embeds it.</summary>
    public byte[]? Content { get; set; }
}
