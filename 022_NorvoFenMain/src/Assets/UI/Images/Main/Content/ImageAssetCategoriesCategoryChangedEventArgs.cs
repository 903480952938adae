namespace NorvoFen.Main.Assets.UI.Images.Main.Content;

/// <summary>
/// Contains event data about a category change.
/// </summary>
public sealed class ImageAssetCategoriesCategoryChangedEventArgs : EventArgs
{
    /// <summary>
    /// The ID of the category that has changed.
    /// </summary>
    public required int CategoryId { get; init; }
}
