/*
 * Event data naming the category id a reload request concerns.
 */
namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed class FileAssetFilesReloadCategoryEventArgs : EventArgs
{
    public required int CategoryId { get; init; }
}
