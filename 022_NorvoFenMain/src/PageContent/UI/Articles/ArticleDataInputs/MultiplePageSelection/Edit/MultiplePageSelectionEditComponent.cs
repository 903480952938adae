/*
 * Shows a modal popup for editing a list of selected pages. On the first parameter set, the
 * incoming Pages list is placed in Model, and an EditContext is built over Model. When validation
 * is requested, the content component checks its input into the message store and then saves its
 * changes. OK closes the modal with the results object. Cancel, a close raised by the popup
 * itself, or disposal without an earlier OK or Cancel all end in a cancel, and the shared
 * didOkOrCancel flag keeps these paths from closing the modal a second time.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit
{
	using System;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.Threading.Tasks;

	using Content;

	using DevExpress.Blazor;

	using CommonInterfaces;

	using AppHost;

	using Blazored.Modal;
	using Blazored.Modal.Services;

	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using Microsoft.AspNetCore.Components.Web;

	using Shell.MainWindow.Context;

	using NorvoFen.Main.UI.Base;
	using NorvoFen.Main.UI.Helper;
	using NorvoFen.Main.UI.Helper;

	public sealed partial class MultiplePageSelectionEditComponent : RalvenorComponentBase, IAsyncDisposable
	{
		[Inject]
		private MainFormContext Context { get; set; } = null!;

		[CascadingParameter]
		private BlazoredModalInstance? BlazoredModal { get; set; } = null!;

		[Parameter]
		public List<SelectedPageInListViewModel> Pages { get; set; } = [];

		private MultiplePageSelectionEditComponentModel Model { get; } = new MultiplePageSelectionEditComponentModel();

		private readonly MultiplePageSelectionEditComponentResult results = new MultiplePageSelectionEditComponentResult();

		/// <summary>
		/// Guards initiallyFill so that Pages goes into Model only on the first parameter set;
		/// later parameter updates from the parent do not replace the list being edited.
		/// </summary>
		private bool everFilled;

		private EditContext editContext = null!;

		private ValidationMessageStore messageStore = null!;

		private MultiplePageSelectionEditContentComponent contentComponent = null!;

		/// <summary>
		/// Set before any close request so that OnPopupClosed and DisposeAsync, which can run after
		/// a close has already been requested, do not cancel again.
		/// </summary>
		private bool didOkOrCancel;

		private bool isOkButtonDisabled;

		private const string formId = "MultiPageSelectionEditForm";

		private void updateUi()
		{
		}

		private void initiallyFill()
		{
			if (!this.everFilled)
			{
				this.everFilled = true;
				// This assigns the same list instance, not a copy, so edits made through Model
				// also show in the Pages parameter's list.
				this.Model.Pages = this.Pages;
			}
		}

		override protected async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			this.initiallyFill();

			this.updateUi();

			// The EditContext is built only once; replacing it on a later parameter set would drop
			// the validation handler and message store tied to it.
			if (this.editContext == null)
			{
				this.editContext = new EditContext(this.Model);
				this.editContext.OnValidationRequested += this.HandleValidationRequested;
				this.messageStore = new ValidationMessageStore(this.editContext);
			}
		}

		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				// Earlier messages are cleared so that errors from a previous OK attempt don't
				// linger; SaveChanges runs right after CheckIsValid, whether or not CheckIsValid
				// added messages.
				this.messageStore?.Clear();
				this.contentComponent?.CheckIsValid(this.messageStore);
				this.contentComponent?.SaveChanges();
			}

			catch (Exception e)
			{
				// An exception from checking or saving is logged and turned into a model-level
				// message, which makes EditContext validation report the form as invalid instead
				// of throwing.
				LogAndTraceHelper.LogError(e);
				this.messageStore?.Add(() => this.Model, e.Message);
			}
		}

		private async Task HidePopupOK()
		{
			this.didOkOrCancel = true;
			await this.BlazoredModal.CloseAsync(ModalResult.Ok(this.results));
		}

		private async Task HidePopupCancel()
		{
			this.didOkOrCancel = true;
			await this.BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Runs when the popup reports it closed; if neither OK nor Cancel ran first, the modal is
		/// cancelled so the caller awaiting its result still gets one.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		/// <summary>
		/// Disposal without an OK or Cancel also cancels, so the awaiting caller is not left
		/// without a result.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!this.didOkOrCancel)
			{
				await this.HidePopupCancel();
			}
		}

		private async Task OnSelectedPageChanged(SelectedPageChangedEventArgs arg)
		{
			this.updateUi();
			await this.InvokeAsync(this.StateHasChanged);
		}
	}
}
