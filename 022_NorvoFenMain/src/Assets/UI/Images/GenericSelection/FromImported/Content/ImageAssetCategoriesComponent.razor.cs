/*
 * Shows the current project's picture asset categories as a tree, chooses one category to select
 * at the start, and passes the user's later selections on. The first time parameters are set with
 * a non-null Model, doFill loads and filters the categories. It stores them in
 * Model.FromImported_TreeDataSource and remembers which node should start selected.
 * BuildRenderTree shows a loading indicator until that data exists, then the tree. After a render,
 * OnAfterRender expands and selects the remembered node through the captured tree reference.
 * Selection changes raise SelectedCategoryChanged and write the chosen id back to
 * Model.FromImported_SelectedCategoryId.
 */
using System.Collections;
using Blazored.Modal;
using DevExpress.Blazor;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.Shell;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.UI.Shared.Actions;
using NorvoFen.Main.UI.Shared.Extensions;
using NorvoFen.Main.UI.Shared.Overlay;
using NorvoFen.Main.UI.Shared.Overlay.License;
using NorvoFen.Main.UI.Shared.Overlay.Media;
using NorvoFen.Main.UI.Shared.Overlay.Network;
using NorvoFen.Main.UI.Shared.Overlay.Paths;
using NorvoFen.Main.UI.Shared.Overlay.SynchronizationDone;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.FromImported.Content;

public sealed class ImageAssetCategoriesComponent : RalvenorComponentBase
{
    [Parameter]
    public GenericSelectionComponentModel? Model { get; set; }

    [Parameter]
    public IntermediateGenericSelectionComponentResult? Results { get; set; }

    /// <summary>
    /// Set by the reference capture in BuildRenderTree and null until the tree branch has rendered,
    /// so every use goes through a null-conditional call.
    /// </summary>
    private ZetaDxTreeView? tree;

    /// <summary>
    /// Node waiting to be expanded and selected; doFill sets it and OnAfterRender uses it and then
    /// clears it.
    /// </summary>
    private WebAssetCategoryCompactViewModel? _treeNodeToSelect;

    /// <summary>
    /// Makes the fill happen once, so later parameter updates neither rebuild the data source nor
    /// reset the selection.
    /// </summary>
    private bool _didInitiallyFill;

    private void updateUi()
    {
    }

    [Parameter]
    public EventCallback<ImageAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }

    [Parameter]
    public EventCallback<ImageAssetCategoriesReloadCategoryImagesEventArgs> ReloadCategoryImages { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // A null Model leaves the flag false, so the fill still happens on a later parameter set
        // once a Model arrives.
        if (_didInitiallyFill || Model == null)
        {
            return;
        }

        _didInitiallyFill = true;
        doFill();
        updateUi();
    }

    /// <summary>
    /// Nothing happens when NodeInfo is null. If the data item is not a
    /// WebAssetCategoryCompactViewModel, id 0 is reported and stored. The callback is awaited
    /// before the Model is updated.
    /// </summary>
    private async Task SelectionChanged(TreeViewNodeEventArgs obj)
    {
        if (obj.NodeInfo != null)
        {
            var categoryCompactViewModel = obj.NodeInfo.DataItem as WebAssetCategoryCompactViewModel;

            await SelectedCategoryChanged.InvokeAsync(new ImageAssetCategoriesCategoryChangedEventArgs()
            {
                CategoryId = categoryCompactViewModel?.Id ?? 0
            });

            if (Model != null)
            {
                Model.FromImported_SelectedCategoryId = categoryCompactViewModel?.Id ?? 0;
            }
        }
    }

    [Inject]
    private MainFormContext Context { get; set; }
    private void doFill()
    {
        if (Model == null)
        {
            return;
        }

        var project = MainHost.Instance.Project!;
        // Only Picture categories are kept, and with FromImported_OnlyShowAlbumsWithImage set,
        // categories without images are dropped too.
        var temp = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Picture).ToList();
        if (Model.FromImported_OnlyShowAlbumsWithImage)
        {
            temp = temp.Where(c => c.HasImages()).ToList();
        }

        // The filtered categories are turned into compact view models and passed through
        // SortIntelli before being stored as the tree's data.
        var categories = temp.Transform();
        categories.SortIntelli();
        Model.FromImported_TreeDataSource = categories;

        if (Model.FromImported_SelectedCategoryId > 0)
        {
            _treeNodeToSelect = Model.FromImported_TreeDataSource?.FirstOrDefault(d => d.Id == Model.FromImported_SelectedCategoryId);
        }
        else if (Model.FromImported_WantFillImagesForCategoryId is > 0)
        {
            _treeNodeToSelect = Model.FromImported_TreeDataSource?.FirstOrDefault(d => d.Id == Model.FromImported_WantFillImagesForCategoryId.Value);
        }
        else if (Model.Parameters?.SelectedAsset?.CategoryID is > 0)
        {
            _treeNodeToSelect = Model.FromImported_TreeDataSource?.FirstOrDefault(d => d.Id == Model.Parameters.SelectedAsset.CategoryID) ??
                                Model.FromImported_TreeDataSource?.FirstOrDefault();
        }
        else if (Model.Parameters?.Category?.ID is > 0)
        {
            _treeNodeToSelect = Model.FromImported_TreeDataSource?
                                    .FirstOrDefault(d => d.Id == Model.Parameters.Category.ID) ??
                                Model.FromImported_TreeDataSource?.FirstOrDefault();
        }
        else
        {
            _treeNodeToSelect = Model.FromImported_TreeDataSource?.FirstOrDefault();
        }

        // Keeps the model in step with the node the tree will select; 0 means no selection.
        Model.FromImported_SelectedCategoryId = _treeNodeToSelect?.Id ?? 0;
    }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_treeNodeToSelect != null)
        {
            // The tree is expanded down to the target, the target is selected, and then the
            // target's own children are opened.
            tree?.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem!).Id == _treeNodeToSelect.Id);
            tree?.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem!).Id == _treeNodeToSelect.Id);
            tree?.SetNodeExpanded(o => ((WebAssetCategoryCompactViewModel)o.DataItem!).Id == _treeNodeToSelect.Id, true);
            // Clearing the pending node stops later renders from selecting it again and overriding
            // the user's own clicks.
            _treeNodeToSelect = null;
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "h-100");
        builder.AddAttribute(2, "id", "ImageAssetCategoriesComponent");

        // The data source is still null before doFill has run, so a loading placeholder is shown
        // instead of the tree.
        if (Model?.FromImported_TreeDataSource == null)
        {
            builder.OpenComponent<Loading>(3);
            builder.AddComponentParameter(4, "AlternativeText", "Alben laden…");
            builder.AddComponentParameter(5, "CssClass", "p-3");
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<ZetaDxTreeView>(6);
            builder.AddComponentParameter(7, "Data", (IEnumerable)Model.FromImported_TreeDataSource);
            builder.AddComponentParameter(8, "CssClass", "zp-treeview-no-button");
            builder.AddComponentParameter(9, "ExpandButtonIconCssClass", "bi bi-chevron-right");
            builder.AddComponentParameter(10, "CollapseButtonIconCssClass", "bi bi-chevron-down");
            // Expanding or collapsing needs a double click, so a single click only selects the
            // node.
            builder.AddComponentParameter(11, "NodeExpandCollapseAction", TreeViewNodeExpandCollapseAction.NodeDoubleClick);
            builder.AddComponentParameter(12, "AllowSelectNodes", true);
            builder.AddComponentParameter(13, "SelectionChanged",
                EventCallback.Factory.Create<TreeViewNodeEventArgs>(this, async e => await SelectionChanged(e)));
            // The flat list becomes a hierarchy through ParentId, with Id as the key and Name as
            // the text.
            builder.AddAttribute(14, "DataMappings", (RenderFragment)(mappingBuilder =>
            {
                mappingBuilder.OpenComponent<DxTreeViewDataMapping>(15);
                mappingBuilder.AddComponentParameter(16, "Text", "Name");
                mappingBuilder.AddComponentParameter(17, "Key", "Id");
                mappingBuilder.AddComponentParameter(18, "IconCssClass", "bi bi-folder");
                mappingBuilder.AddComponentParameter(19, "ParentKey", "ParentId");
                mappingBuilder.CloseComponent();
            }));
            builder.AddAttribute(20, "NodeTextTemplate", (RenderFragment<ITreeViewNodeInfo>)(context => textBuilder =>
            {
                var category = (WebAssetCategoryCompactViewModel)context.DataItem!;
                textBuilder.OpenElement(21, "span");
                textBuilder.AddAttribute(22, "class", "zp-treeview-item-text");
                // Right-clicking the node text does not open the browser's context menu.
                textBuilder.AddEventPreventDefaultAttribute(23, "oncontextmenu", true);
                textBuilder.AddContent(24, category.Name);
                textBuilder.CloseElement();
            }));
            builder.AddComponentReferenceCapture(25, value => tree = (ZetaDxTreeView)value);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }
}

/// <summary>
/// Carries the chosen category id, which is 0 when the node's data item could not be read as a
/// category.
/// </summary>
public sealed class ImageAssetCategoriesCategoryChangedEventArgs : EventArgs
{
    public required int CategoryId { get; init; }
}

public sealed class ImageAssetCategoriesReloadCategoryImagesEventArgs : EventArgs
{
    public required int CategoryId { get; init; }

    /// <summary>
    /// Defaults to 0 when not set at creation.
    /// </summary>
    public int SelectAssetId { get; init; }
}
