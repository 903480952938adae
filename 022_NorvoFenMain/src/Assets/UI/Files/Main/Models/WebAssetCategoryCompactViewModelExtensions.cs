/*
 * Converts backend category records into compact view models and sorts them by name. The list
 * Transform maps each element through the single-item Transform. That method creates a new view
 * model and fills it with FillFromOther.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.Main.Properties;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Files.Main.Models;

public static class WebAssetCategoryCompactViewModelExtensions
{
    public static void SortIntelli(this List<WebAssetCategoryCompactViewModel> list)
    {
        // Orders the list case-insensitively by name; a null list is skipped by the
        // null-conditional call.
        list?.Sort((a, b) => a.Name.CompareNoCase(b.Name));
    }
    
    public static List<WebAssetCategoryCompactViewModel>? Transform(this List<WebAssetCategory>? model)
    {
        if (model == null)
        {
            // A null input gives null, and an empty list gives an empty list.
            return null;
        }
        
        return model.Select(m => m.Transform()).ToList();
    }

    public static void FillFromOther(this WebAssetCategoryCompactViewModel @this, WebAssetCategory? other)
    {
        @this.Id = other.ID;
        @this.ParentId = other.ParentID;
        @this.Name = other.UINameIntelligent;
        
        // A folder whose ParentID is zero or negative is treated as the root, so its name is
        // replaced by the localized root text. For example, ParentID 0 gives the root text, while
        // ParentID 5 keeps UINameIntelligent.
        if (other is { Type: AssetType.Folder, ParentID: <= 0 })
        {
            @this.Name = Resources.Str_UIAssets_RootNodeText;
        }
    }

    public static WebAssetCategoryCompactViewModel? Transform(this WebAssetCategory? model)
    {
        var r = new WebAssetCategoryCompactViewModel();
        r.FillFromOther(model);
        return r;
    }
}
