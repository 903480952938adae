/*
 * Code-behind for a Blazor component that lists one category's file assets in a DevExpress grid
 * and tracks which asset is focused. A category id is set through FillWithCategoryFiles or kept
 * across parameter sets. doFill queries the project's asset manager for that category, projects
 * each asset into a compact view model as grid data, and focuses the first row. When the focused
 * row changes, the component raises SelectedFileChanged with the asset id, takes over the row's
 * category and asset, and recomputes the can* flags that gate the available actions. Import
 * requests go to the parent through ImportFiles with the current category id.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Main.Content;

public sealed partial class FileAssetFilesComponent : RalvenorComponentBase
{
    /// <summary>
    /// May still be null when doFill runs before the grid exists, which is why the focus call there
    /// is null-conditional.
    /// </summary>
    private DevExpress.Blazor.DxGrid grid;

    private int _selectedCategoryId;
    /// <summary>
    /// The category that was last loaded into GridData, so checkFill can skip redundant reloads;
    /// both ids start at 0, meaning no category.
    /// </summary>
    private int _previouslySelectedCategoryId;
    private WebFileAssetCompactViewModel? _selectedAsset;
    private bool canNew;
    private bool canDelete;
    private bool canImportFiles;
    private bool canMoveToFolder;
    private bool canMore;
    private bool canPaste;
    private bool canShowUsage;
    private bool canOverwriteWithOtherFile;
    private bool canOverwriteWithOriginalFile;
    private bool canCopyFilePath;
    private bool canCopyObjectID;
    private bool canOpenExternally;

    [Parameter]
    public AssetManagementFilesComponentModel Model { get; set; } = null!;

    /// <summary>
    /// Null whenever no positive category id is selected.
    /// </summary>
    private List<WebFileAssetCompactViewModel> GridData { get; set; }

    [Parameter]
    public EventCallback<FileAssetFilesSelectedFileChangedEventArgs> SelectedFileChanged { get; set; }

    [Parameter]
    public EventCallback<FileAssetFilesReloadCategoryEventArgs> ReloadCategory { get; set; }

    [Parameter]
    public EventCallback<FileAssetFilesImportFilesEventArgs> ImportFiles { get; set; }
    
    [Inject]
    private MainFormContext Context { get; set; } = null!;
    
    private void updateUi()
    {
        // Every flag needs a positive category id; all except New and Import also need a focused
        // asset.
        canNew = _selectedCategoryId > 0;
        canDelete = _selectedCategoryId > 0 && _selectedAsset is not null;
        canImportFiles = _selectedCategoryId > 0;
        canMoveToFolder = _selectedCategoryId > 0 && _selectedAsset is not null;
        canMore =  _selectedCategoryId > 0 && _selectedAsset is not null;
        canPaste = _selectedCategoryId > 0 && System.Windows.Forms.Clipboard.ContainsFileDropList() || NorvoFen.Main.Clipboard.ProducerClipboard.IsFileAssetOnClipboard;
        canShowUsage = _selectedCategoryId > 0 && _selectedAsset is not null;
        canOverwriteWithOtherFile = _selectedCategoryId > 0 && _selectedAsset is not null;
        canOverwriteWithOriginalFile = _selectedCategoryId > 0 && _selectedAsset is not null;
        canCopyFilePath = _selectedCategoryId > 0 && _selectedAsset is not null;
        canCopyObjectID = _selectedCategoryId > 0 && _selectedAsset is not null;
        canOpenExternally = _selectedCategoryId > 0 && _selectedAsset is not null;
    }

    /// <summary>
    /// Sets the category and reloads at once, even when the id equals the one already shown.
    /// </summary>
    public void FillWithCategoryFiles(int categoryId)
    {
        _selectedCategoryId = categoryId;
        doFill();
    }


    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        // Data is refreshed before the flags are computed, so the flags reflect the current
        // category.
        checkFill();
        
        updateUi();
    }

    private void checkFill()
    {
        // Reloads when Model or its tree source is null, or the category changed since the last
        // fill; for example, last filled 5 and now 7 reloads, while 5 and 5 with a tree source
        // skips.
        if (Model?.TreeDataSource == null || (_selectedCategoryId != _previouslySelectedCategoryId))
        {
            doFill();
        }
    }

    private void doFill()
    {
        // Zero or negative ids clear the grid and leave the previously loaded id unchanged.
        if (_selectedCategoryId <= 0)
        {
            GridData = null;
            return;
        }

        var assets = AppHost.MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(_selectedCategoryId);
        GridData = assets.Select(m => m.Transform()).ToList();

        // Recorded only after a load, so checkFill treats this category as current.
        _previouslySelectedCategoryId = _selectedCategoryId;

        var any = assets.Any();
        // An empty category leaves focus untouched.
        if (any)
        {
            grid?.SetFocusedRowIndex(0);
        }
        
    }

    private async Task OnProperties()
    {
        await Task.CompletedTask;
    }
    private async Task OnDelete()
    {
        await Task.CompletedTask;
    }
    
    private async Task OnImportFiles()
    { 
        // The parent receives the current category as the import target.
        await ImportFiles.InvokeAsync(new FileAssetFilesImportFilesEventArgs
        {
           CategoryId = _selectedCategoryId,
        });
    }
    private async Task OnMoveToFolder()
    {
        await Task.CompletedTask;
    }
    private async Task OnShowUsage()
    {
        await Task.CompletedTask;
    }

  private async Task OnOverwriteWithOtherFile()
  {
      await Task.CompletedTask;
  }
    private async Task OnOverwriteWithOriginalFile()
    {
        await Task.CompletedTask;
    }
    private async Task OnCopyFilePath()
    {
        await Task.CompletedTask;
    }
    private async Task OnCopyObjectID()
    {
        await Task.CompletedTask;
    }
    private async Task OnPaste()
    {
        await Task.CompletedTask;
    }
    private async Task OnOpenExternally()
    {
        await Task.CompletedTask;
    }

    private async Task OnFocusedRowChanged(DevExpress.Blazor.GridFocusedRowChangedEventArgs arg)
    {
        var focusedRow = (WebFileAssetCompactViewModel)arg.DataItem;
            
        // A null data item, meaning no focused row, raises no event and keeps the current
        // selection and flags.
        if(focusedRow is null) return;
        
        // The parent is notified before local state changes, so the flags update only after the
        // callback completes.
        await SelectedFileChanged.InvokeAsync(new FileAssetFilesSelectedFileChangedEventArgs
        {
            FileAssetId = focusedRow.Id,
        });
        
        // Category comes from the row itself, keeping it consistent with the focused asset.
        _selectedCategoryId = focusedRow.CategoryId;
        _selectedAsset = focusedRow;
        
        updateUi();
    }
}
