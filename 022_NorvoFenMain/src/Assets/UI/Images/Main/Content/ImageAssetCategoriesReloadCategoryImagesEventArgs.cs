namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

/// <summary>
/// Contains event data about a request to reload the results of a category
/// </summary>
public sealed class ImageAssetCategoriesReloadCategoryImagesEventArgs : EventArgs
{
    /// <summary>
    /// The ID of the category that has changed.
    /// </summary>
    public required int CategoryId { get; init; }

    /// <summary>
    /// The ID of the item to select in the category view.
    /// </summary>
    public int SelectAssetId { get; init; }
}
