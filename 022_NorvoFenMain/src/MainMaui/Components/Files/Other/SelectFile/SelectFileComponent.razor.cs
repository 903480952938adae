/*
 * Modal dialog for picking file assets. It hosts a category tree and a file list, and it forwards
 * category selection and reload events from the tree to the file list by category Id. An
 * EditContext over the model is built on the first parameter set, with a validation handler that
 * clears the message store. OK closes the modal with the results object. Cancel, closing the popup
 * and disposal all lead to a cancel, guarded by didOkOrCancel.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Content;
using NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile.Content;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.SelectFile
{
	public sealed partial class SelectFileComponent: RalvenorComponentBase, IAsyncDisposable
	{
		[Inject]
		private MainFormContext Context { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; }

		private SelectFileComponentModel Model { get; } = new SelectFileComponentModel();

		/// <summary>
		/// Handed back through ModalResult.Ok. One instance lasts for the component's lifetime.
		/// </summary>
		private readonly SelectFileComponentResult results = new SelectFileComponentResult();

		[Parameter]
		public int FileAssetId { get; set; }

		[Parameter]
		public AssetSelectionMode SelectionMode { get; set; }

		[Parameter]
		public bool EnableNoneButton { get; set; } = true;

		[Parameter]
		public string AllowedFileTypes { get; set; }

		private EditContext editContext;
		private ValidationMessageStore messageStore;
		/// <summary>
		/// Set before OK or Cancel closes the modal, so OnPopupClosed and DisposeAsync do not
		/// cancel a second time.
		/// </summary>
		private bool didOkOrCancel;

		private FileAssetCategoriesComponent categoriesComponent;
		private FileAssetFilesComponent filesComponent;

		private const string formId = "SelectFileComponentForm";

		private void updateUi()
		{
		}

		private void initiallyFill()
		{
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			initiallyFill();

			updateUi();

			// Built only once, so later parameter sets reuse the context and store and the handler
			// stays subscribed a single time.
			if (editContext == null)
			{
				editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;

				messageStore = new ValidationMessageStore(editContext);
			}
		}

		private void OnFileAssetCategoriesReloadCategory(FileAssetCategoriesReloadCategoryEventArgs args)
		{
			filesComponent?.FillWithCategoryFiles(args.CategoryId);
		}

		private void OnFileAssetCategoriesSelectedCategoryChanged(FileAssetCategoriesCategoryChangedEventArgs args)
		{
			filesComponent?.FillWithCategoryFiles(args.CategoryId);
		}

		private void OnFileAssetFilesReloadCategory(FileAssetFilesReloadCategoryEventArgs args)
		{
		}

		private void OnFileAssetFilesSelectedFileChanged(FileAssetFilesSelectedFileChangedEventArgs args)
		{
		}

		private void OnFileAssetFilesImportFiles(FileAssetFilesImportFilesEventArgs args)
		{
		}

		/// <summary>
		/// Any exception while clearing is reported through the host instead of being thrown into
		/// validation.
		/// </summary>
		private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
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
		/// Disposal without an earlier OK or Cancel cancels the modal, so the caller awaiting the
		/// result still gets a cancellation.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}
	}
}
