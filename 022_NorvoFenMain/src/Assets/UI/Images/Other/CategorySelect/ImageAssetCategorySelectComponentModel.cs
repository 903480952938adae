/*
 * Holds the category tree the selector shows, plus the id of the category currently selected in
 * it.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Assets.UI.Images.Main.Models;

namespace NorvoFen.Main.Assets.UI.Images.Other.CategorySelect;

public sealed class ImageAssetCategorySelectComponentModel
{
    public List<WebAssetCategoryCompactViewModel> TreeDataSource { get; set; }
    public int SelectedCategoryId { get; set; }
}
