/*
 * Returned after a successful export: the destination path and the single-file flag.
 */
namespace NorvoFen.Main.Developer.ExportBranch;

public sealed class ExportBranchComponentResult
{
    public string DestinationFilePath { get; init; }

    public bool ExportAsSingleFile { get; init; }
}
