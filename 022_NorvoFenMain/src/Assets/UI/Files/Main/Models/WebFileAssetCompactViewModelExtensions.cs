/*
 * Converts backend file assets into compact view models and sorts them by name. It follows the
 * same pattern as the category extensions: the list Transform maps each item, and the single-item
 * Transform creates a view model and fills it with FillFromOther.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.Main.Properties;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Files.Main.Models;

public static class WebFileAssetCompactViewModelExtensions
{
    public static void SortIntelli(this List<WebFileAssetCompactViewModel> list)
    {
        // Orders the list case-insensitively by name; a null list is skipped.
        list?.Sort((a, b) => a.Name.CompareNoCase(b.Name));
    }
    
    public static List<WebFileAssetCompactViewModel>? Transform(this List<WebFileAsset>? model)
    {
        if (model == null)
        {
            return null;
        }
        
        return model.Select(m => m.Transform()).ToList();
    }

    public static void FillFromOther(this WebFileAssetCompactViewModel @this, WebFileAsset? other)
    {
        @this.Id = other.ID;
        @this.CategoryId = other.CategoryID;
        @this.Name = other.Name;
        @this.ObjectId = other.ObjectID;
        @this.Size = other.FileSize;
        @this.Modified = other.FileChangeDate;
        // Size keeps the raw byte count, and the formatted text is computed once here for display.
        @this.SizeFormatted = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.FormatFileSize(other.FileSize);
        // The "g" pattern gives the current culture's short date followed by its short time.
        @this.ModifiedFormatted = other.FileChangeDate.ToString("g");
    }

    public static WebFileAssetCompactViewModel? Transform(this WebFileAsset? model)
    {
        var r = new WebFileAssetCompactViewModel();
        r.FillFromOther(model);
        return r;
    }
}
