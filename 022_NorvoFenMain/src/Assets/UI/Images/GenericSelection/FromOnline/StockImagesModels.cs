using NorvoFen.Main.Assets.UI.Images.TileGallery;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromOnline;

/// <summary>
/// Maps between <c>NorvoFen.BackendRuntime</c> helper models and UI view models.
/// </summary>
public static class StockImagesApiModelHelper
{
    public static StockImagesCategoryViewModel TransformToViewModel(this NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper.StockImagesCategory model)
    {
        // ParentId is not set here, so every mapped category keeps the default of 0.
        return new StockImagesCategoryViewModel
        {
            ID = model.ID,
            Name = model.Name,
            ImageCount = model.ImageCount
        };
    }

    public static TileItem TransformToTile(this NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper.StockImagesPhoto model)
    {
        // Tag keeps the whole source photo so a tile selected in the gallery can be mapped back to
        // the original photo. Title falls back to an empty string when the photo has no name;
        // ImageUrl is copied as is and may stay null.
        return new TileItem
        {
            Id = model.ID,
            Title = model.Name ?? string.Empty,
            ImageUrl = model.ImageThumbnailUrl,
            Tag = model
        };
    }
}
/// <summary>
/// Represents image categories
/// </summary>
public sealed class StockImagesCategoryViewModel
{
    /// <summary>Gets or sets the category identifier.</summary>
    public int ID { get; set; }

    /// <summary>Gets or sets the category name.</summary>
    public string? Name { get; set; }

    /// <summary>Gets or sets the number of images available for this category.</summary>
    public int ImageCount { get; set; }

    /// <summary>Gets or sets the parent category identifier.</summary>
    public int ParentId { get; set; }
}
