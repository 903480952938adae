/*
 * Holds the selection component's state: the GenericImageSelectionParameters it was opened with,
 * plus FromImported_ fields for a category tree, the selected category, a pending category fill
 * and an album filter.
 */
using System.Collections.Generic;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main.Models;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;

#nullable enable

public sealed class GenericSelectionComponentModel
{
    public GenericImageSelectionParameters Parameters { get; set;} = new GenericImageSelectionParameters();

    public int? FromImported_WantFillImagesForCategoryId { get; set; } = null;

    public int FromImported_SelectedCategoryId { get; set; }

    public List<WebAssetCategoryCompactViewModel>? FromImported_TreeDataSource { get; set; }

    public bool FromImported_OnlyShowAlbumsWithImage { get; set; }
}
