using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;

namespace NorvoFen.Main.Shop.Categories;

/// <summary>
/// The tree of the shop's categories in the category management and in the category selection.
/// </summary>
public class ShopCategoriesTreeList : MyTreeList
{
    /// <summary>The checked categories' nodes, at all levels, in tree order.</summary>
    public List<TreeListNode> CheckedNodes => GetAllCheckedNodes();
}
