/*
 * Shows a modal dialog where the user picks a file asset category from a tree, and hands the
 * picked id back to the caller. The extension method opens the component inside a ref-count guard
 * and passes the initial and unselectable category ids as parameters. It unwraps the result only
 * when the dialog was confirmed. The component fills its tree once from the project's file
 * categories and selects the initial node after the first render. It keeps the current selection
 * in a model that decides whether OK is allowed. OK copies the selection into a result object, and
 * any close or disposal without OK or Cancel is routed to cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Files.Main.Models;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

namespace NorvoFen.Main.Assets.UI.Files.Other.CategorySelect;

public static class FileAssetCategorySelectComponentHelper
{
    #region Methods

    /// <summary>
    /// Returns null when the dialog was not confirmed, otherwise the result that holds the chosen
    /// category id.
    /// </summary>
    public static async Task<FileAssetCategorySelectComponentResult> ShowFileAssetCategorySelectComponentIntelli(this IModalService modal, int categoryIdToSelectInitially, int unselectableCategoryId)
	{
		var resultWithModal = await modal.ShowFileAssetCategorySelectComponent(categoryIdToSelectInitially, unselectableCategoryId);
		
		if (resultWithModal.Confirmed)
			return resultWithModal.GetData<FileAssetCategorySelectComponentResult>();

		return null;
	}

    private static async Task<ModalResult> ShowFileAssetCategorySelectComponent(this IModalService modal, int categoryIdToSelectInitially, int unselectableCategoryId)
    {
		// Both showing the dialog and awaiting its result happen inside the guarded call, so the
		// guarded section lasts until the dialog closes.
		var result = await ModalRefCountGuard.GuardCallAsync<ModalResult>(async () =>
		{
			var formOptions = new ModalOptions()
			{
				UseCustomLayout = true
			};

			// The keys come from nameof on the component's parameters, so renaming those
			// properties keeps the values bound.
			var parameters = new ModalParameters()
			{
				{ nameof(FileAssetCategorySelectComponent.CategoryIdToSelectInitially),
                categoryIdToSelectInitially },
				{ nameof(FileAssetCategorySelectComponent.UnselectableCategoryId),
                unselectableCategoryId }
			};

			var modalReference = modal.Show<FileAssetCategorySelectComponent>(
                string.Empty,
                parameters,
                formOptions);

            var addressFormModalResult = await modalReference.Result;

			return addressFormModalResult;
		});

        return result;
    }

    #endregion
}


public sealed class FileAssetCategorySelectComponentModel
{
	#region Properties

	public List<WebAssetCategoryCompactViewModel> TreeDataSource { get; set; }
    public int SelectedCategoryId { get; set; }

    #endregion
}


public sealed class FileAssetCategorySelectComponentResult
{
	#region Properties

	public int SelectedCategoryId { get; set; }

    #endregion
}

public sealed partial class FileAssetCategorySelectComponent : RalvenorComponentBase, IAsyncDisposable
{
    #region Fields

    private ZetaDxTreeView tree;
    /// <summary>
    /// Holds the tree data and the current selection, and is also the model of the EditContext.
    /// </summary>
    private readonly FileAssetCategorySelectComponentModel Model = new();
    private readonly FileAssetCategorySelectComponentResult results = new();
    /// <summary>
    /// Set in initiallyFill and cleared once the tree has applied it, so it is applied on the first
    /// render only.
    /// </summary>
    private WebAssetCategoryCompactViewModel _treeNodeToSelect;

    private EditContext editContext;
    private ValidationMessageStore messageStore;

    private bool canOK;
    /// <summary>
    /// Set before closing so that OnPopupClosed and DisposeAsync do not cancel a dialog that was
    /// already closed.
    /// </summary>
    private bool didOkOrCancel;
    private bool _isInitiallyFilled;
    private const string formId = "FileAssetCategorySelectComponentForm";

    #endregion

    #region Properties

    [CascadingParameter]   // defines a cascading parameter
    private BlazoredModalInstance BlazoredModal { get; set; }
    [Inject]
    private MainFormContext Context { get; set; }

    // defines parameters to pass in
    [Parameter]
	public int CategoryIdToSelectInitially { get; set; }
	[Parameter]
	public int UnselectableCategoryId { get; set; }

    #endregion

    #region Methods

    private void updateUi()
	{
        // Zero means nothing is selected. For example, with UnselectableCategoryId 7, selecting
        // category 7 keeps OK disabled, while selecting 3 enables it.
        canOK = Model.SelectedCategoryId > 0 && Model.SelectedCategoryId != UnselectableCategoryId;
    }

	private void initiallyFill()
    {
        // Parameters can be set more than once, and this flag keeps the tree data and the initial
        // selection from being rebuilt.
        if (_isInitiallyFilled)
            return;

        _isInitiallyFilled = true;
        var project = MainHost.Instance.Project;
        var allCategories = project.AssetManager.GetAllAssetCategories().Where(c => c.Type == AssetType.Files).ToList();

        var viewModels = allCategories.Transform();
        viewModels.SortIntelli();

        Model.TreeDataSource = viewModels;

        // An initial id of 0, or one that is not found, falls back to the first entry of the
        // sorted list. An empty list leaves nothing to select.
        if (CategoryIdToSelectInitially > 0)
            _treeNodeToSelect = viewModels?.FirstOrDefault(n => n.Id == CategoryIdToSelectInitially);
        
        if (_treeNodeToSelect == null)
            _treeNodeToSelect = Model.TreeDataSource?.FirstOrDefault();
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        // The tree reference exists only after rendering, so selection happens here. The tree
        // expands to the node first so that a nested node becomes visible.
        if (firstRender && tree != null && _treeNodeToSelect != null)
        {
            tree.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
            tree.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);

			_treeNodeToSelect = null;
        }
    }

    protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

        initiallyFill();
        updateUi();

        // The EditContext is created once, so the validation handler is attached only once.
        if (editContext == null)
        {
            editContext = new EditContext(Model);
            editContext.OnValidationRequested += HandleValidationRequested;
            messageStore = new ValidationMessageStore(editContext);
        }
    }

    private async Task SelectionChanged(TreeViewNodeEventArgs obj)
    {
        if (obj.NodeInfo == null)
            return;

        // A node whose data item is null yields id 0, which disables OK.
        var info = (WebAssetCategoryCompactViewModel)obj.NodeInfo?.DataItem;
        Model.SelectedCategoryId = info?.Id ?? 0;
        updateUi();
		await Task.CompletedTask;
	}

	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
		}
		catch (Exception excep)
		{
			MainHost.Instance.NotifyAboutException(excep);
		}
	}

	private async Task HidePopupOK()
    {
        try
        {
            // If this fails, the exception is reported and the dialog stays open.
            results.SelectedCategoryId = Model.SelectedCategoryId;
        }
        catch (Exception excep)
        {
            MainHost.Instance.NotifyAboutException(excep);
            return;
        }

		didOkOrCancel = true;
        await BlazoredModal.CloseAsync(ModalResult.Ok(results));
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    private async Task OnPopupClosed()
    {
        // Closing the popup without OK or Cancel counts as a cancel.
        if (!didOkOrCancel)
            await HidePopupCancel();
    }

    #endregion

    #region  IAsyncDisposable

    public async ValueTask DisposeAsync()
    {
        // Disposing the component without an earlier OK or Cancel also cancels the modal.
        if (!didOkOrCancel)
            await HidePopupCancel();
    }

	#endregion
}
