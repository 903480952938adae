/*
 * Backs a modal popup that hosts a category pane and a files pane, and returns where the user
 * wants to navigate. Category and file events send a category id to the files pane. If the pane
 * reference is not set yet, the id is parked in the model instead. A go-to request copies its
 * target into the result and closes the popup with OK. The didOkOrCancel flag makes a popup close
 * or a disposal fall back to Cancel only when neither the OK nor the Cancel path has run.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Assets.UI.Usage;
using NorvoFen.Main.Assets.UI.Files.Main.Content;
using Task = System.Threading.Tasks.Task;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.Assets.UI.Files.Main;

public sealed partial class AssetManagementFilesComponent : IAsyncDisposable
{
    [CascadingParameter]
    private BlazoredModalInstance? BlazoredModal { get; set; }

    [Inject]
    private MainFormContext Context { get; set; } = null!;
    
    private AssetManagementFilesComponentModel Model { get; } = new();
    
    private AssetManagementFilesComponentResult results { get; } = new();

    private bool didOkOrCancel;

    private FileAssetFilesComponent? filesComponent;
    
    private bool _initiallyFilled;

    private ShellInlineProgressState? inlineProgress;

    /// <summary>
    /// True only when a progress state exists and reports IsRunning; a null state counts as not
    /// busy.
    /// </summary>
    private bool isBusy => inlineProgress is { IsRunning: true };

    private void updateUi()
    {
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        // The callback re-renders through InvokeAsync so progress updates reach the renderer on
        // its own context.
        inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
    }
    
    private void initiallyFill()
    {
        // OnParametersSetAsync runs on every parameter change, so this guard makes the first fill
        // run once.
        if (_initiallyFilled)
        {
            return;
        }

        _initiallyFilled = true;
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();

        updateUi();
    }

    private void OnFileAssetCategoriesReloadCategoryFiles(FileAssetCategoriesReloadCategoryFilesEventArgs args)
    {
        if (filesComponent == null)
        {
            // Later events overwrite this value, so only the most recent category id is kept for
            // the pending fill.
            Model.WantFillFilesForCategoryId = args.CategoryId;
            return;
        }
        
        filesComponent?.FillWithCategoryFiles(args.CategoryId);
    }
    
    private void OnFileAssetCategoriesSelectedCategoryChanged(FileAssetCategoriesCategoryChangedEventArgs args)
    {
        if (filesComponent == null)
        {
            Model.WantFillFilesForCategoryId = args.CategoryId;
            return;
        }
        
        filesComponent?.FillWithCategoryFiles(args.CategoryId);
    }
    
    private void OnFileAssetFilesReloadCategory(FileAssetFilesReloadCategoryEventArgs args)
    {
        if (filesComponent == null)
        {
            Model.WantFillFilesForCategoryId = args.CategoryId;
            return;
        }
        
        filesComponent?.FillWithCategoryFiles(args.CategoryId);
    }
    
    private  void OnFileAssetFilesSelectedFileChanged(FileAssetFilesSelectedFileChangedEventArgs args)
    {
    }
    
    private async Task OnNotifyNeedToGoto(FileAssetFilesGotoEventArgs arg)
    {
        // These fields are assigned before the close, so they remain set even when HidePopupOK
        // returns early because progress is running.
        results.WantGoto = true;
        results.PageID = arg.PageID;
        results.ArticleID = arg.ArticleID;
        results.GotoType = arg.GotoType;
        results.AttributeID = arg.AttributeID;
        results.AttributeName = arg.AttributeName;

        await HidePopupOK();
    }

    private async Task HidePopupCancel()
    {
        if (isBusy)
        {
            return;
        }

        // Set before awaiting the cancel, so the OnPopupClosed or DisposeAsync that the close
        // triggers does not cancel a second time.
        didOkOrCancel = true;

        await BlazoredModal.SafeCancelAsync();
    }
    
    private async Task HidePopupOK()
    {
        if (isBusy)
        {
            return;
        }

        didOkOrCancel = true;
        
        // The result object travels as OK data, and the opener reads it back with GetData.
        await BlazoredModal!.CloseAsync(ModalResult.Ok<AssetManagementFilesComponentResult>(results));
    }
    
    private async Task OnPopupClosed()
    {
        // A close that came from neither button is treated as a cancel.
        if (!didOkOrCancel) { await HidePopupCancel(); }
    }

    public async ValueTask DisposeAsync()
    {
        // Disposal without a prior OK or Cancel cancels the modal. If progress is still running,
        // HidePopupCancel returns without doing anything.
        var disposeAgain = !didOkOrCancel;

        if (disposeAgain)
        {
            await HidePopupCancel();
        }
    }

    private async Task RunLocalProgressAsync(string text, Func<Task> action)
    {
        // The action runs through the shared progress state. While that state reports running, the
        // OK and Cancel paths are ignored.
        await inlineProgress!.RunImmediateAsync(action, text);
    }
}
