/*
 * Event data carrying the category id targeted by an import-files request.
 */
namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed class FileAssetFilesImportFilesEventArgs : EventArgs
{
    public required int CategoryId { get; init; }
}
