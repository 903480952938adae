using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.Main.Shop.Categories;

/// <summary>
/// The tree of the shop's categories in the category management and in the category selection.
/// </summary>
public class ShopCategoriesTreeList : MyTreeList
{
}
