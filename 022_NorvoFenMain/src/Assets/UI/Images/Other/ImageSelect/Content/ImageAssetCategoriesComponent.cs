/*
 * Shows the project's image asset categories as a tree and reports which one the user picks. On
 * the first parameter set, it reads the image categories from the host project, optionally keeps
 * only those with images, and transforms and sorts them into the model's tree data source. It also
 * chooses one node to preselect. Rendering shows a loading placeholder until that source exists,
 * and otherwise shows a tree view built from the flat list through Id and ParentId. After a
 * render, the chosen node is revealed and selected once. User selection raises
 * SelectedCategoryChanged and writes the id back to the model.
 */
using DevExpress.Blazor;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

namespace NorvoFen.Main.Assets.UI.Images.Other.ImageSelect.Content;

public sealed class ImageAssetCategoriesComponent : RalvenorComponentBase
{
  #region Parameters
  [Inject] private MainFormContext Context { get; set; }
  #endregion Parameters


  [Parameter]
  public SelectImageComponentModel Model { get; set; }

  [Parameter]
  public SelectImageComponentResult Results { get; set; }


  private ZetaDxTreeView tree;

  /// <summary>
  /// The node that the next render should reveal. doFill sets it, and OnAfterRender consumes it and
  /// sets it back to null, so a preselection is applied only once. Null means nothing is pending.
  /// </summary>
  private WebAssetCategoryCompactViewModel _treeNodeToSelect;




  #region Events
  #region SelectedCategoryChanged
  [Parameter]
  public EventCallback<ImageAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }
  #endregion SelectedCategoryChanged

  #region ReloadCategoryImages
  [Parameter]
  public EventCallback<ImageAssetCategoriesReloadCategoryImagesEventArgs> ReloadCategoryImages { get; set; }
  #endregion ReloadCategoryImages
  #endregion Events


  private void updateUi()
  {
  }


  
  #region OnParametersSetAsync

  //A flag to indicate if the tree has been filled
  private bool _didInitiallyFill = false;

  /// <summary>
  /// The flag is set before filling, so later parameter updates, even ones that bring a different
  /// Model, do not rebuild the tree.
  /// </summary>
  protected override async Task OnParametersSetAsync()
  {
    await base.OnParametersSetAsync();

    if (_didInitiallyFill)
    {
      return;
    }

    _didInitiallyFill = true;

    doFill();

    updateUi();
  }
  #endregion


  #region SelectionChanged
  /// <summary>
  /// A node without a category view model reports 0. The event fires before
  /// Model.SelectedCategoryId is updated, so handlers still see the previous id on the model.
  /// </summary>
  private async Task SelectionChanged(TreeViewNodeEventArgs obj)
  {
    if (obj.NodeInfo != null)
    {
      var model = obj.NodeInfo.DataItem as WebAssetCategoryCompactViewModel;

      await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs
      {
        CategoryId = model?.Id ?? 0,
      });

      if (Model != null)
      {
        Model.SelectedCategoryId = model?.Id ?? 0;
      }

    }
  }
  #endregion SelectionChanged




  #region doFill
  private void doFill()
  {
    if (Model == null)
    {
      return;
    }

    var project = MainHost.Instance.Project;

    // ==== Albums finden
    var l = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Images).ToList();

    // The comparison with true makes a null value behave like false.
    if (Model.OnlyShowAlbumsWithImage == true)
    {
      l = l.Where(c => c.HasImages()).ToList();
    }

    var result = l.Transform();
    result.SortIntelli();

    Model.TreeDataSource = result;

    // === Ausgewählten wählen
    if (Model.SelectedCategoryId > 0)
    {
      // The first positive id wins, in this order: selected category, pending category, the
      // selected asset's category, then the parameter category. For example, with
      // SelectedCategoryId 0 and WantFillImagesForCategoryId 7, node 7 is chosen, or null if it
      // was filtered out. Only the last two branches fall back to the first node.
      _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.SelectedCategoryId);
    }
    else if (Model.WantFillImagesForCategoryId is > 0)
    {
      _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.WantFillImagesForCategoryId.Value);
    }
    else if (Model.Parameters?.SelectedAsset?.CategoryID is > 0)
    {
      _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.Parameters.SelectedAsset.CategoryID) ?? Model.TreeDataSource?.FirstOrDefault();
    }
    else if (Model.Parameters?.Category?.ID is > 0)
    {
      _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault(d => d.Id == Model.Parameters.Category.ID) ?? Model.TreeDataSource?.FirstOrDefault();
    }
    else
    {
      _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault();
    }
  }
  #endregion doFill




  #region OnAfterRender
  protected override void OnAfterRender(bool firstRender)
  {
    base.OnAfterRender(firstRender);

    if (_treeNodeToSelect != null)
    {
      // Expands the ancestors so the node is visible, selects it, and then expands the node
      // itself.
      tree?.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
      tree?.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
      tree?.SetNodeExpanded(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id, true);

      // The pending node is cleared even when the tree reference is not captured yet.
      _treeNodeToSelect = null;
    }
  }
  #endregion OnAfterRender




  #region BuildRenderTree
  protected override void BuildRenderTree(RenderTreeBuilder builder)
  {
    builder.OpenElement(0, "div");
    builder.AddAttribute(1, "id", "ImageAssetCategoriesComponent");

    // The loading placeholder shows while Model or its data source is null. doFill leaves the
    // source null when Model is null.
    if (Model?.TreeDataSource == null)
    {
      builder.OpenComponent<Loading>(2);
      builder.AddComponentParameter(3, "AlternativeText", "Alben laden…");
      builder.AddComponentParameter(4, "CssClass", "p-3");
      builder.CloseComponent();
    }
    else
    {
      builder.OpenElement(5, "div");
      builder.AddAttribute(6, "class", "h-100 p-3 pe-0 zp-scrollbar");

      builder.OpenComponent<ZetaDxTreeView>(7);
      // The list is passed as a non-generic IEnumerable to match the tree's Data parameter.
      builder.AddComponentParameter(8, "Data", (System.Collections.IEnumerable)Model.TreeDataSource);
      builder.AddComponentParameter(9, "CssClass", "");
      builder.AddComponentParameter(10, "ExpandButtonIconCssClass", "bi bi-chevron-right");
      builder.AddComponentParameter(11, "CollapseButtonIconCssClass", "bi bi-chevron-down");
      builder.AddComponentParameter(12, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
      builder.AddComponentParameter(13, "AllowSelectNodes", true);
      builder.AddComponentParameter(14, "SelectionChanged",
        EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, e => SelectionChanged(e)));

      // The tree builds its hierarchy from the flat list by matching each item's ParentId to
      // another item's Id.
      builder.AddAttribute(15, "DataMappings", (RenderFragment)(mappings =>
      {
        mappings.OpenComponent<DxTreeViewDataMapping>(16);
        mappings.AddComponentParameter(17, "Text", "Name");
        mappings.AddComponentParameter(18, "Key", "Id");
        mappings.AddComponentParameter(19, "IconCssClass", "bi bi-folder");
        mappings.AddComponentParameter(20, "ParentKey", "ParentId");
        mappings.CloseComponent();
      }));

      builder.AddAttribute(21, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(context => text =>
      {
        var item = (WebAssetCategoryCompactViewModel)context.DataItem;

        text.OpenElement(22, "span");
        text.AddAttribute(23, "class", "zp-treeview-item-text");
        // Stops the browser's own context menu from opening over node text.
        text.AddEventPreventDefaultAttribute(24, "oncontextmenu", true);
        text.AddContent(25, item.Name);
        text.CloseElement();
      }));

      // Keeps the tree instance so that OnAfterRender can expand and select nodes.
      builder.AddComponentReferenceCapture(26, value => tree = (ZetaDxTreeView)value);
      builder.CloseComponent();

      builder.CloseElement();
    }

    builder.CloseElement();
  }
  #endregion BuildRenderTree
}



#region Args
public sealed class ImageAssetCategoriesCategoryChangedEventArgs : EventArgs
{
  /// <summary>
  /// The category the user selected, or 0 when the node carried no category.
  /// </summary>
  public required int CategoryId { get; init; }
}


public sealed class ImageAssetCategoriesReloadCategoryImagesEventArgs : EventArgs
{
  public required int CategoryId { get; init; }
  /// <summary>
  /// Optional. It stays 0 unless a raiser sets it.
  /// </summary>
  public int SelectAssetId { get; init; }
}
#endregion Args
