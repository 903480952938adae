using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.Categories
{
  public static class ShopCategoryViewViewModelCollectionExtensions
  {
    /// <summary>
    /// Bestimmt, ob die Drop-Operation unzulässig, erlaubt, oder nicht gezeigt wird.
    /// </summary>
    /// <param name="self"></param>
    /// <param name="sourceTih">Quelle des Drag/Drop-Elements.</param>
    /// <param name="op">Type der Drag/Drop-Operation.</param>
    /// <returns>Wert von < see cref="DragDropEffects"/>.</returns>
    public static DragDropEffects CanDropOntoMe(this ShopCategoryViewViewModel self, ShopCategoryViewViewModel sourceTih, ExtendedTreeDropOperationType op)
    {
      // Every drop is accepted as a move, whatever the source or the operation type.
      return DragDropEffects.Move;
    }

    /// <summary>
    /// Verarbeitet ein Drop.
    /// </summary>
    /// <param name="self">Ziel der Drag/Drop-Operation.</param>
    /// <param name="sourceTih">Quelle des Drag/Drop-Elements.</param>
    /// <param name="tree">TreeList.</param>
    /// <param name="op">Type der Drag/Drop-Operation.</param>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static void HandleDropOntoMe(this TreeListNode self, TreeListNode sourceTih, MyTreeList tree, ExtendedTreeDropOperationType op)
    {
      // The check runs before the drop so that a node bound to some other record type fails loudly
      // instead of being moved.
      if (!(tree.GetDataRecordByNode(self) is ShopCategoryViewViewModel))
      {
        throw new ArgumentOutOfRangeException(
          $"Ungültiger Typ; nur „{typeof(ShopCategoryViewViewModel)}“ zulässig, " +
          $"„{tree.GetDataRecordByNode(self).GetType()}“ vorhanden.");
      }

      tree.DoDropElement(sourceTih, self, op, StoreInformation.All, false);
    }

    /// <summary>
    /// Stellt sicher, dass alle Children-Einträge enthalten sind, sofern möglich (< see cref="ShopCategoryViewViewModel.Model"/> ungleich <see langword="null"/>).
    /// </summary>
    /// <param name="node">Knoten der Tree-Ansicht anhand < see cref="ShopCategoryViewViewModel"/></param>
    public static void EnsureChildrenPresent(this ShopCategoryViewViewModel node)
    {
      // A non-null Children is never reloaded, so children added to the store later stay hidden
      // until the node is rebuilt. A filter node (Model null) has no children to load.
      if (node.Children == null && node.Model != null)
      {
        var fc = AppHost.MainHost.Instance.ShopContext;
        node.Children = // Für optimierte Ansicht hier mit ShopCategoryInListController arbeiten
          new ShopCategoryViewViewModelCollection(
            new ShopCategoryInListController(fc)
            .GetChildCategories(node.Model.Id)
            .Select(
              m => new ShopCategoryViewViewModel(m)).ToList());
      }
    }
  }
}
