namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Represents an asset (media file) in the project.
/// </summary>
public sealed record AssetInfo(
    string Type,
    int Id,
    string ObjectId,
    string Name,
    int CategoryId,
    string CategoryName,
    string SourceFileName,
    string VisualOutputFileName,
    long? SizeInBytes
);
