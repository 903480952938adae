using static DevExpress.XtraTreeList.TreeList;
using DevExpress.XtraTreeList;
using SinKien.IBAN4Net;
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Options;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized;

namespace NorvoFen.Main.Shop.Categories
{
  /// <summary>
  /// Beinhaltet ein Viewmodel für Daten für < see cref="DevExpress.XtraTreeList.TreeList.IVirtualTreeListData"/>.
  /// </summary>
  /// <remarks>
  /// Eine optimierte Tree-Anzeige kann auf Basis von < see cref="DevExpress.XtraTreeList.TreeList.IVirtualTreeListData"/> für eine Baumstruktur angezeigt werden,
  /// welche auf weitere Lazy-Loading-Strategien fokussiert, dabei zwar Besonderheiten definiert, ansonsten aber sehr maßgeblich auf
  /// <see cref="NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Optimized.ShopCategoryInListController"/> beruht.
  /// 
  /// Dieses Viewmodel definiert die minimal geladenen Eigenschaften < see cref="ID"/> und < see cref="ParentID"/>, 
  /// welche für die minimalen Operationen erforderlich sind.
  /// 
  /// ViewModel der skinnable Tree-Ansicht; arbeitet auf < see cref="NorvoFen.RuntimeBusinessLogic.Shop.Models.Optimized.ShopCategoryInListModel"/>.
  /// </remarks>
  public sealed class ShopCategoryViewViewModel : IOrderPosition, IExtendedTreeHierarchy
  {
    #region Erweiterte Entitäten

    public ShopCategoryViewViewModel(ShopCategoryInListModel viewModel)
    {
      Model = viewModel;
    }

    public ShopCategoryInListModel Model { get; }

    /// <summary>
    /// Owner.
    /// </summary>
    public ShopCategoryViewViewModelCollection Owner { get; set; }

    public ShopCategoryViewViewModelCollection Children { get; set; }

    /// <summary>
    /// FilterSearchString.
    /// </summary>
    public string FilterSearchString
    {
      get
      {
        return Model.Name + " " + Model.Description;
      }
    }

    /// <summary>
    /// Gibt an, ob der Knoten ein 'Filter'-Knoten ist oder nicht; dabei ist diese Klasse als erweitertes ViewModel für alle Typen zuständig, 
    /// wer keinen besonderen Filter-Knoten darstellen muss, kann hier < see langword="false"/> zurückgeben.
    /// Bei Filterknoten sind viele Eigenschaften nicht definiert/nicht implementiert, wer besondere Filterknoten darstellen will,
    /// muss die Implementierungen entsprechend weiter anpassen.
    /// </summary>
    public bool IsFilterNode
    {
      // A node without a model is a filter node, such as "Alle Artikel". Many members fall back to
      // defaults for it.
      get
      {
        return 
          Model == null;
      }
    }

    /// <summary>
    /// Gibt an, ob der Knoten ausgewählt ist oder nicht.
    /// </summary>
    public bool IsSelected
    {
      get; set;
    }

    /// <summary>
    /// IExtendTreeHierarchy. < see cref="IExtendedTreeHierarchy.ID"/>
    /// </summary>
    public int ID
    {
      get
      {
        // Filter nodes report 0 as their ID and parent ID, which is the same value used for a
        // root-level parent.
        return Model?.Id ?? 0;
      }
    }

    /// <summary>
    /// IExtendTreeHierarchy. < see cref="IExtendedTreeHierarchy.ParentID"/>
    /// </summary>
    public int ParentID
    {
      get
      {
        return Model?.ParentId ?? 0;
      }
    }

    /// <summary>
    /// IOrderPosition. < see cref="ZetaAsync.IOrderPosition.OrderPosition"/> 
    /// </summary>
    int IOrderPosition.OrderPosition
    {
      get
      {
        // Filter nodes sort with int.MinValue, so they always order before every real category.
        return Model?.OrderPosition ?? int.MinValue;
      }
      set
      {
        if (Model != null)
        {
          Model.OrderPosition = value;
        }
      }
    }

    /// <summary>
    /// IOrderPosition. < see cref="ZetaAsync.IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation)"/>.
    /// </summary>
    void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
    {
      // Only real categories are persisted; for a filter node, storing the order is a no-op.
      if (Model != null)
      {
        var sc = new RuntimeBusinessLogic.Shop.Controllers.Primary.ShopCategoryController(AppHost.MainHost.Instance.ShopContext);
        ShopStoreHelper.ProtectStore(() =>
        {
          sc.StoreOrderPosition(Model.Id, Model.OrderPosition);
        });
      }
    }

    /// <summary>
    /// IExtendTreeHierarchy. < see cref="IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy)"/>.
    /// </summary>
    void IExtendedTreeHierarchy.SetAndStoreNewParent(IExtendedTreeHierarchy parent)
    {
      if (Model != null)
      {
        var p = (ShopCategoryViewViewModel)parent;
        var sc = new RuntimeBusinessLogic.Shop.Controllers.Primary.ShopCategoryController(AppHost.MainHost.Instance.ShopContext);
        // A null parent, or a filter-node parent, moves the category to the root (ParentId 0). The
        // model is updated before the store call, so it keeps the new parent even if the protected
        // store fails.
        Model.ParentId = p?.Model?.Id ?? 0;
        ShopStoreHelper.ProtectStore(() =>
        {
          sc.SetNewParent(Model.Id, Model.ParentId);
        });
      }
    }
    #endregion
  }
}
