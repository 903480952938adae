/*
 * Shows a large modal popup for managing files, with a category pane on the left and a files pane
 * on the right. Both panes receive the same Model instance. When the category pane reports a
 * selection or a reload, the matching handler tells the captured files pane to load that
 * category's files. The footer button, the popup's own Closed event and disposal all lead to a
 * cancel. The didOkOrCancel flag stops a second close once one has started.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Files.Main.Content;
using NorvoFen.Main.MainMaui.Components.Files.Main.Models;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Main
{
	public sealed class AssetManagementFilesComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// The same instance goes to both child panes, so anything one pane puts into it is visible
		/// to the other.
		/// </summary>
		private readonly AssetManagementFilesComponentModel Model = new AssetManagementFilesComponentModel();

		/// <summary>
		/// Passed back as the payload when the modal closes with Ok.
		/// </summary>
		private readonly AssetManagementFilesComponentResult results = new AssetManagementFilesComponentResult();
		[Inject]
		private MainFormContext Context { get; set; } = null!;
		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;
		private EditContext? editContext;
		private ValidationMessageStore? messageStore;
		/// <summary>
		/// Set before any close is awaited, so the Closed event or DisposeAsync that may follow
		/// does not cancel a modal that is already closing.
		/// </summary>
		private bool didOkOrCancel = false;
		private void updateUi()
		{
		}
		private void initiallyFill()
		{
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			this.initiallyFill();

			this.updateUi();
			// OnParametersSetAsync runs on every parameter update, so this guard creates the
			// context only once. Without it the handler would be subscribed again and the message
			// store replaced each time.
			if (editContext == null)
			{
				editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}
		/// <summary>
		/// The reference is null until the body has rendered and the capture at sequence 26/36 has
		/// run, so early events are ignored instead of throwing.
		/// </summary>
		private void OnFileAssetCategoriesReloadCategory(FileAssetCategoriesReloadCategoryEventArgs args)
		{
			if (filesComponent != null)
			{
				filesComponent.FillWithCategoryFiles(args.CategoryId);
			}
		}
		/// <summary>
		/// A selection change and a reload take the same path: the files pane is refilled for the
		/// category id in the event args.
		/// </summary>
		private void OnFileAssetCategoriesSelectedCategoryChanged(FileAssetCategoriesCategoryChangedEventArgs args)
		{
			if (filesComponent != null)
			{
				filesComponent.FillWithCategoryFiles(args.CategoryId);
			}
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
		/// Clears earlier custom messages at the start of each validation pass. An exception goes
		/// to the host's notifier instead of escaping into the form's validation call.
		/// </summary>
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				if (messageStore != null)
				{
					messageStore.Clear();
				}
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);
			}
		}

		/// <summary>
		/// Both references are set by AddComponentReferenceCapture while the body renders, and stay
		/// null until then.
		/// </summary>
		FileAssetCategoriesComponent? categoriesComponent = null;
		FileAssetFilesComponent? filesComponent = null;

		private async Task HidePopupOK()
		{
			didOkOrCancel = true;
			// Closes with Ok and hands the result object to whoever awaits the modal reference.
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}
		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			// The flag is set before the await, so a Closed event raised during cancellation finds
			// it true and does not cancel again.
			await BlazoredModal.SafeCancelAsync();
		}
		/// <summary>
		/// Handles the popup closing by itself, for example through its header close button. It
		/// cancels only if no button has already closed it.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}
		/// <summary>
		/// If the component is disposed while the modal is still open, this routes through the same
		/// cancel path so the modal is not left without a result.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// The sequence numbers are fixed literals that Blazor's diffing uses to match frames
		/// between renders. Keep them unique and constant when editing.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddComponentParameter(1, "AllowResize", true);
			builder.AddComponentParameter(2, "Visible", true);
			builder.AddComponentParameter(3, "ShowHeader", true);
			builder.AddComponentParameter(4, "ShowFooter", true);
			builder.AddComponentParameter(5, "ShowCloseButton", true);
			builder.AddComponentParameter(6, "Width", "90vw");
			builder.AddComponentParameter(7, "Height", "90vh");
			builder.AddComponentParameter(8, "AllowDrag", true);
			builder.AddComponentParameter(9, "Scrollable", true);
			// With this false, a click outside the popup does not close it. Closing happens only
			// through the close button or the footer button.
			builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(11, "BodyCssClass", "zp-popup-body");
			// Wires the popup's Closed event to OnPopupClosed so a close not started by the footer
			// still ends in a cancel.
			builder.AddComponentParameter(12, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

			builder.AddAttribute(13, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
			{
				header.AddMarkupContent(14, "\n\t\tDateien verwalten\n\t");
			}));

			builder.AddAttribute(15, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
			{
				// A flex row at full height: a fixed 250px, separately scrolling category column,
				// and a files area that takes the remaining width.
				body.OpenElement(16, "div");
				body.AddAttribute(17, "data-bs-theme", "light");
				body.AddAttribute(18, "class", "d-flex h-100");

				body.OpenElement(19, "div");
				body.AddAttribute(20, "class", "border-end");
				body.AddAttribute(21, "style", "width: 250px; min-width: 250px; overflow-y: auto;");
				body.OpenComponent<FileAssetCategoriesComponent>(22);
				body.AddComponentParameter(23, "Model", Model);
				body.AddComponentParameter(24, "ReloadCategory", EventCallback.Factory.Create<FileAssetCategoriesReloadCategoryEventArgs>(this, OnFileAssetCategoriesReloadCategory));
				body.AddComponentParameter(25, "SelectedCategoryChanged", EventCallback.Factory.Create<FileAssetCategoriesCategoryChangedEventArgs>(this, OnFileAssetCategoriesSelectedCategoryChanged));
				// Stores the rendered category pane in categoriesComponent.
				body.AddComponentReferenceCapture(26, value => categoriesComponent = (FileAssetCategoriesComponent)value);
				body.CloseComponent();
				body.CloseElement();

				body.AddMarkupContent(27, "\n\n\t\t\t");

				body.OpenElement(28, "div");
				body.AddAttribute(29, "class", "flex-grow-1 ms-3");
				body.AddAttribute(30, "style", "overflow-y: auto;");
				body.OpenComponent<FileAssetFilesComponent>(31);
				body.AddComponentParameter(32, "Model", Model);
				body.AddComponentParameter(33, "ReloadCategory", EventCallback.Factory.Create<FileAssetFilesReloadCategoryEventArgs>(this, OnFileAssetFilesReloadCategory));
				body.AddComponentParameter(34, "SelectedFileChanged", EventCallback.Factory.Create<FileAssetFilesSelectedFileChangedEventArgs>(this, OnFileAssetFilesSelectedFileChanged));
				body.AddComponentParameter(35, "ImportFiles", EventCallback.Factory.Create<FileAssetFilesImportFilesEventArgs>(this, OnFileAssetFilesImportFiles));
				// Stores the rendered files pane so the category handlers can call
				// FillWithCategoryFiles on it.
				body.AddComponentReferenceCapture(36, value => filesComponent = (FileAssetFilesComponent)value);
				body.CloseComponent();
				body.CloseElement();

				body.CloseElement();
			}));

			builder.AddAttribute(37, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
			{
				footer.OpenElement(38, "button");
				footer.AddAttribute(39, "class", "btn btn-secondary");
				// The footer's only button, labelled "Schließen", cancels the modal.
				footer.AddAttribute(40, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
				footer.AddMarkupContent(41, "Schließen");
				footer.CloseElement();
			}));

			builder.CloseComponent();
		}
	}
}
