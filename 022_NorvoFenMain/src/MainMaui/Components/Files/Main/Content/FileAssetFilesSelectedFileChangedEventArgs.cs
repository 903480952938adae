/*
 * Event data carrying the id of the newly focused file asset.
 */
namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed class FileAssetFilesSelectedFileChangedEventArgs : EventArgs
{
    public required int FileAssetId { get; init; }
}
