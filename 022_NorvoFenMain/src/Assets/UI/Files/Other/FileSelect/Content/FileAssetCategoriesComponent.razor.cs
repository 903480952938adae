/*
 * Shows the file-asset categories from Model.TreeDataSource as a tree and keeps the chosen
 * category in sync with Model. On the first parameter set, doFill picks one node to preselect and
 * stores it in _treeNodeToSelect. After the next render, OnAfterRender applies that choice to the
 * tree once. When the user selects a node, its Id is written back to Model and reported through
 * SelectedCategoryChanged.
 */
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Extensions;
using NorvoFen.Main.Widgets.DataLoading;

namespace NorvoFen.Main.Assets.UI.Files.Other.FileSelect.Content;

public sealed partial class FileAssetCategoriesComponent : RalvenorComponentBase
{
    [Inject] private Shell.MainWindow.Context.MainFormContext Context { get; set; }
    
    [Parameter]
    public SelectFileComponentModel Model { get; set; }

    private ZetaDxTreeView tree;

    /// <summary>
    /// Pending preselection: set by doFill, applied and then cleared in OnAfterRender.
    /// </summary>
    private WebAssetCategoryCompactViewModel? _treeNodeToSelect;
    
    private void updateUi()
    {
    }
    
    [Parameter]
    public EventCallback<FileAssetCategoriesCategoryChangedEventArgs> SelectedCategoryChanged { get; set; }

    private bool _didInitiallyFill = false;
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Fills only once, so later parameter updates do not reset the user's selection.
        if (_didInitiallyFill) return;
        _didInitiallyFill = true;
        doFill();
        updateUi();
    }

    private async Task SelectionChanged(TreeViewNodeEventArgs obj)
    {
        if (obj.NodeInfo == null) return;
        var model = obj.NodeInfo.DataItem as WebAssetCategoryCompactViewModel;
        // A missing or unexpected data item yields 0, meaning no category.
        if (Model != null) Model.SelectedCategoryId = model?.Id ?? 0;

        await SelectedCategoryChanged.InvokeAsync(new FileAssetCategoriesCategoryChangedEventArgs()
        {
            CategoryId = model?.Id ?? 0,
        });
    }

    /// <summary>
    /// The preselection order is SelectedCategoryId, then WantFillFilesForCategoryId, then the
    /// first node. For example, SelectedCategoryId 0 and WantFillFilesForCategoryId 7 choose Id 7,
    /// or the first node if Id 7 is absent. A null or empty source leaves nothing preselected.
    /// </summary>
    private void doFill()
    {
        if (Model?.TreeDataSource?.Count > 0)
        {
            if (Model.SelectedCategoryId > 0)
            {
                _treeNodeToSelect =
                    Model.TreeDataSource.FirstOrDefault(d => d.Id == Model.SelectedCategoryId);
            }
            else if (Model.WantFillFilesForCategoryId > 0) // für die Einstellung, man will Dateien aus eine Kategorie
            {
                _treeNodeToSelect =
                    Model.TreeDataSource.FirstOrDefault(d => d.Id == Model.WantFillFilesForCategoryId);
            }

            if (_treeNodeToSelect == null)
            {
                _treeNodeToSelect = Model.TreeDataSource.FirstOrDefault();
            }
        }
    }

    /// <summary>
    /// Runs after rendering because the tree reference exists only then. The tree first expands the
    /// ancestors, then selects the node, then expands the node itself. The casts assume every
    /// node's data item is a WebAssetCategoryCompactViewModel.
    /// </summary>
    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);

        if (_treeNodeToSelect != null)
        {
            // ReSharper disable once MethodSupportsCancellation
            tree?.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);

            // ReSharper disable once MethodSupportsCancellation
            tree?.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
            
            // ReSharper disable once MethodSupportsCancellation
            tree?.SetNodeExpanded(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id, expanded: true);
            
            // Clearing the node makes later renders leave the user's selection alone.
            _treeNodeToSelect = null;
        }
    }
}

public sealed class FileAssetCategoriesCategoryChangedEventArgs :
EventArgs
{
    /// <summary>
    /// 0 stands for no category selected.
    /// </summary>
    public required int CategoryId { get; init; }
}
