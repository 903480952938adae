/*
 * Shows the project's image asset categories as a tree inside a Blazored modal and returns the
 * category the user picks. On each parameter update it fills the tree once and picks a node to
 * preselect. It then recomputes whether OK is allowed and creates the edit context if it does not
 * exist yet. After the first render it expands the tree to that node and selects it. A selection
 * change updates the model and the OK state. OK copies the id into the result and closes the
 * modal, while a popup close or disposal without OK or Cancel cancels it; didOkOrCancel keeps
 * either path from cancelling a second time.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Assets.UI.Images.Main.Models;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Assets.UI.Images.Other.CategorySelect
{
	public sealed partial class ImageAssetCategorySelectComponent : RalvenorComponentBase, IAsyncDisposable
	{
		#region UI

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private ImageAssetCategorySelectComponentModel Model { get; } = new();

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = null!;

		private ZetaDxTreeView? tree;

		[Parameter]
		public int CategoryIdToSelectInitially { get; set; }

		[Parameter]
		public int UnselectableCategoryId { get; set; }

		private WebAssetCategoryCompactViewModel? _treeNodeToSelect;

		private EditContext? editContext;
		private ValidationMessageStore? messageStore;
		private bool canOK;

		private bool didOkOrCancel;
		private bool _isInitiallyFilled = false;
		private const string formId = nameof(ImageAssetCategorySelectComponent) + "Form";
		private readonly ImageAssetCategorySelectComponentResult results = new();

		private void updateUi()
		{
			// Only a positive id that differs from the excluded one enables OK; with
			// UnselectableCategoryId 7, a selection of 7 or of nothing (0) leaves canOK false.
			canOK = Model.SelectedCategoryId > 0 &&
				Model.SelectedCategoryId != UnselectableCategoryId;
		}

		private void initiallyFill()
		{
			// OnParametersSetAsync runs on every parameter update, so this guard keeps later
			// updates from rebuilding the tree data or resetting the preselection.
			if (_isInitiallyFilled)
			{
				return;
			}

			_isInitiallyFilled = true;

			var project = MainHost.Instance.Project;
			var allAssetCategories = project
				.AssetManager
				.GetAllAssetCategories()
				.Where(c => c.Type == AssetType.Image)
				.ToList();

			var allTreeCategories = allAssetCategories.Transform();
			allTreeCategories.SortIntelli();

			Model.TreeDataSource = allTreeCategories;

			// If the requested id is 0 or matches no node, _treeNodeToSelect stays null and the
			// fallback below picks the first node instead.
			if (CategoryIdToSelectInitially > 0)
			{
				_treeNodeToSelect = allTreeCategories?.FirstOrDefault(n => n.Id == CategoryIdToSelectInitially);
			}

			// FirstOrDefault() gives null on an empty list, which happens when the project has no image
			// categories.
			_treeNodeToSelect ??= Model.TreeDataSource?.FirstOrDefault();
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			initiallyFill();

			updateUi();

			// The context is created only once, so later parameter updates do not attach the
			// validation handler a second time.
			if (editContext == null)
			{
				editContext = new(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			// The tree reference exists only after rendering, so preselection cannot happen
			// earlier; it runs on the first render only.
			if (firstRender &&
				tree != null &&
				_treeNodeToSelect != null)
			{
				tree.ExpandToNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
				tree.SelectNode(o => ((WebAssetCategoryCompactViewModel)o.DataItem).Id == _treeNodeToSelect.Id);
				_treeNodeToSelect = null;
			}
		}

		private async Task SelectionChanged(TreeViewNodeEventArgs obj)
		{
			if (obj.NodeInfo == null)
			{
				return;
			}

			WebAssetCategoryCompactViewModel? node = (WebAssetCategoryCompactViewModel?)obj.NodeInfo?.DataItem;
			// A node without a data item maps to 0, which updateUi treats as no selection and so
			// disables OK.
			Model.SelectedCategoryId = node?.Id ?? 0;

			updateUi();
			await Task.CompletedTask;
		}

		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				messageStore?.Clear();
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
			}
		}

		private async Task HidePopupOK()
		{
			try
			{
				results.SelectedCategoryId = Model.SelectedCategoryId;
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				return;
			}

			// Set before closing, so OnPopupClosed and DisposeAsync do not cancel an already
			// confirmed modal; if copying the id throws, the method returns early, the flag stays
			// false and the modal stays open.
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
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// If the component is torn down without OK or Cancel, the modal is still cancelled.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		#endregion
	}
}
