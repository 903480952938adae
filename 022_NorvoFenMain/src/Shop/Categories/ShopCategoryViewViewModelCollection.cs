/*
 * Holds a list of category view models and serves as the virtual data source of a DevExpress
 * TreeList. The tree asks it for each node's cell values, child nodes and check state, and writes
 * check changes back through it. Items passed to the constructor or to Add get Owner set to this
 * collection. A node's children are loaded on its first request and then reused.
 */
using static DevExpress.XtraTreeList.TreeList;
using DevExpress.XtraTreeList;
using MoreLinq;
using SinKien.IBAN4Net;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Options;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

namespace NorvoFen.Main.Shop.Categories
{
  /// <summary>
  /// Beinhaltet eine Sammlung von Viewmodels mit Daten für < see cref="DevExpress.XtraTreeList.TreeList.IVirtualTreeListData"/>.
  /// </summary>
  public sealed class ShopCategoryViewViewModelCollection : BindingList<ShopCategoryViewViewModel>, IVirtualTreeListData
  {
    public ShopCategoryViewViewModelCollection(IList<ShopCategoryViewViewModel> collection) :
      base(collection)
    {
      collection.ForEach(i => i.Owner = this);
    }

    /// <summary>
    /// This method hides the non-virtual base Add, so Owner is set only when Add is called through
    /// this type.
    /// </summary>
    public void Add(ShopCategoryViewViewModel item)
    {
      item.Owner = this;
      base.Add(item);
    }

    /// <summary>
    /// IVirtualTreeListData. < see cref="IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo)"/>
    /// </summary>
    void IVirtualTreeListData.VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info)
    {
      var cmpnnt = (ShopCategoryViewViewModel)info.Node;
      // A filter node (Model null) shows "Alle Artikel" in the Name column. The IsActive column
      // shows a check mark for filter nodes or active categories, and a dash otherwise. A null
      // Column or an unknown field name keeps the existing CellData.
      info.CellData =
        info.Column?.FieldName switch
        {
          "Name" => cmpnnt.IsFilterNode ?
            "Alle Artikel" :
            cmpnnt.Model.Name,
          "IsActive" => cmpnnt.IsFilterNode || cmpnnt.Model.IsActive ?
            "✓" :
            "—",
          "FilterSearchString" => cmpnnt.IsFilterNode ?
            string.Empty :
            cmpnnt.FilterSearchString,
          _ =>
            info.CellData,
        };

      // For the checkbox column, the value is replaced by the node's IsSelected.
      if (info.IsCheckState)
      {
        info.CellData = cmpnnt.IsSelected;
      }
    }

    /// <summary>
    /// IVirtualTreeListData. < see cref="IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo)"/>.
    /// </summary>
    void IVirtualTreeListData.VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info)
    {
      var cmpnnt = (ShopCategoryViewViewModel)info.Node;
      // Filter nodes get no children. Any other node loads its children on the first request, and
      // later requests return the same collection.
      if (!cmpnnt.IsFilterNode)
      {
        cmpnnt.EnsureChildrenPresent();
        info.Children = cmpnnt.Children;
      }
    }

    /// <summary>
    /// IVirtualTreeListData. < see cref="IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo)"/>
    /// </summary>
    void IVirtualTreeListData.VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info)
    {
      // Only checkbox changes are stored; edits to other cells are ignored.
      if (info.IsCheckState)
      {
        var cmpnnt = (ShopCategoryViewViewModel)info.Node;
        cmpnnt.IsSelected = ConvertHelper.ToBoolean(info.NewCellData);
      }
    }
  }
}
