/*
 * Carries the chosen category id from the selector back to its callers.
 */
namespace NorvoFen.Main.Assets.UI.Images.Other.CategorySelect;

public sealed class ImageAssetCategorySelectComponentResult
{
    public int SelectedCategoryId { get; set; }
}
