/*
 * Options dialog that hosts six option sections inside a Blazored modal. OK reads restart and
 * menu-reload flags from the sections and saves each section that exists. It then copies the
 * actions section's close actions into the result and closes the modal with it. A failed save is
 * reported and shown as a form message, and the dialog stays open. Cancel, closing from outside,
 * and disposal all go through HidePopupCancel, guarded by didOkOrCancel.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Program.ProgramOptions.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Program.ProgramOptions;

public sealed partial class ProgramOptionsComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Parameter]
	public bool Extended { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	private EditContext editContext;
	private ValidationMessageStore messageStore;

	private ProgramOptionsLoggingComponent loggingComponent;
	private ProgramOptionsActionsComponent actionsComponent;
	private ProgramOptionsCacheComponent cacheComponent;
	private ProgramOptionsMonitorComponent monitorComponent;
	private ProgramOptionsDesignComponent designComponent;
	private ProgramOptionsMoreOptionsComponent moreOptionsComponent;

	/// <summary>
	/// Set once OK succeeds or cancel runs, so OnPopupClosed and DisposeAsync do not cancel a
	/// second time or after an OK close.
	/// </summary>
	private bool didOkOrCancel;
	private bool actionBusy;

	private const string formId = "ProgramOptionsForm";

	[Inject]
	private MainFormContext Context { get; set; }

	/// <summary>
	/// Empty model for the EditContext; save errors are attached to a field identifier on this
	/// object so the form can display them.
	/// </summary>
	private readonly object Model = new object();
	private readonly ProgramOptionsComponentResult results = new();

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		this.editContext = new EditContext(this.Model);
		this.editContext.OnValidationRequested += this.HandleValidationRequested;
		this.messageStore = new ValidationMessageStore(this.editContext);
	}

	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Each validation request drops messages left by an earlier failed save before the
			// form is checked again.
			this.messageStore?.Clear();
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);

			this.messageStore?.Add(() => Model, ex.Message);
		}
	}

	private async Task HidePopupOK()
	{
		try
		{
			// Read before any save; a section that is null counts as false through the == true
			// comparison.
			this.results.NeedAskRestart = this.loggingComponent?.NeedAskRestart == true
			                              || this.moreOptionsComponent?.NeedAskRestart == true
			                              || this.designComponent?.NeedAskRestart == true;

			this.results.NeedReloadMenu = this.moreOptionsComponent?.NeedReloadMenu == true;


			// Sections save one at a time in this order, and a throw skips the remaining ones.
			if (this.loggingComponent != null) await this.loggingComponent.SaveChangesAsync();
			if (this.actionsComponent != null) await this.actionsComponent.SaveChangesAsync();
			if (this.cacheComponent != null) await this.cacheComponent.SaveChangesAsync();
			if (this.monitorComponent != null) await this.monitorComponent.SaveChangesAsync();
			if (this.designComponent != null) await this.designComponent.SaveChangesAsync();
			if (this.moreOptionsComponent != null) await this.moreOptionsComponent.SaveChangesAsync();

			if (this.actionsComponent != null)
			{
				// Only reached when every save succeeded, so a failed attempt adds nothing and a
				// retry adds the actions once.
				this.results.DialogCloseActions.AddRange(this.actionsComponent.DialogCloseActions);
			}
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);

			this.messageStore?.Add(() => Model, ex.Message);

			// Leaves didOkOrCancel false and the modal open, so the user can correct input and
			// press OK again.
			return;
		}

		this.didOkOrCancel = true;

		await this.BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		this.didOkOrCancel = true;

		await this.BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
		{
			await this.HidePopupCancel();
		}
	}

	private async Task OnWantCloseImmediately()
	{
		await this.HidePopupOK();
	}

	private async Task OnActionBusyChanged(bool busy)
	{
		this.actionBusy = busy;

		// InvokeAsync runs StateHasChanged on the component's dispatcher, so this callback can
		// come from any thread.
		await InvokeAsync(StateHasChanged);
	}

	/// <summary>
	/// If the component is torn down without OK or cancel, the modal is still cancelled.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!this.didOkOrCancel)
		{
			await this.HidePopupCancel();
		}
	}
}
