/*
 * Holds the dialog inputs: empty folder and name by default, with single-file export on.
 */
namespace NorvoFen.Main.Developer.ExportBranch;

public sealed class ExportBranchComponentModel
{
    public string FolderPath { get; set; } = string.Empty;

    public string Name { get; set; } = string.Empty;

    public bool ExportAsSingleFile { get; set; } = true;
}
