/*
 * Holds the popup's state: the category tree, the selected category, and a category id to fill
 * once the files pane exists.
 */
using NorvoFen.Main.Assets.UI.Files.Main.Models;

namespace NorvoFen.Main.Assets.UI.Files.Main;

public sealed class AssetManagementFilesComponentModel
{
    public List<WebAssetCategoryCompactViewModel>? TreeDataSource { get; set; }
    
    public int SelectedCategoryId { get; set; }
    
    public int? WantFillFilesForCategoryId { get; set; }
}
