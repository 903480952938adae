/*
 * Collects feedback about a failed import (menu, text, images, other, plus a contact e-mail) in a
 * modal, validates it, sends it through ReportImportFeedbackHelper and shows the outcome.
 * OnInitializedAsync restores the saved e-mail and connects EditContext validation to a message
 * store. SubmitAsync moves Model from Editing through Sending to FinishedSuccess or FinishedError,
 * and ReturnToEditingAsync goes back to Editing. The close paths share didOkOrCancel, so a close
 * that is neither OK nor Cancel still runs CancelAsync unless a send is in progress.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.Operations.Page.Import;
using NorvoFen.Main.Project.Import;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.RuntimeBase.App;
namespace NorvoFen.Main.Websites.UI.Importing;

public sealed partial class ReportImportComponent : RalvenorComponentBase, IAsyncDisposable
{
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Inject]
	private IModalService Modal { get; set; } = null!;

	private ReportImportComponentModel Model { get; } = new();
	private EditContext editContext = null!;
	private ValidationMessageStore messageStore = null!;
	/// <summary>
	/// Set by CloseSuccessAsync and CancelAsync; OnPopupClosed and DisposeAsync read it to decide
	/// whether they must still call CancelAsync.
	/// </summary>
	private bool didOkOrCancel;
	private bool showValidationSummary;
	private const string formId = "ReportImportComponentForm";

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();

		Model.EmailAddress = ReportImportFeedbackHelper.RestorePersistedEmail() ?? string.Empty;

		editContext = new EditContext(Model);
		editContext.OnValidationRequested += HandleValidationRequested;
		messageStore = new ValidationMessageStore(editContext);
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		ValidateInput();
	}

	private bool ValidateInput()
	{
		clearValidationMessages();

		var isValid = true;

		if (string.IsNullOrWhiteSpace(Model.EmailAddress))
		{
			addValidationMessage(() => Model.EmailAddress, "Bitte eine E-Mail-Adresse angeben.");
			isValid = false;
		}
		else if (!StringHelper.IsValidEMailAddress(Model.EmailAddress.Trim()))
		{
			addValidationMessage(() => Model.EmailAddress, "Bitte eine gültige E-Mail-Adresse angeben.");
			isValid = false;
		}

		showValidationSummary = !isValid;
		// Makes the form's validation displays re-read the message store; without it, new or
		// cleared messages would not appear.
		editContext?.NotifyValidationStateChanged();

		return isValid;
	}

	private async Task SubmitAsync()
	{
		if (!ValidateInput())
		{
			return;
		}

		// Saved before sending, so the address is kept even if the send fails.
		ReportImportFeedbackHelper.SavePersistedEmail(Model.EmailAddress);

		Model.CurrentState = ReportImportComponentState.Sending;
		Model.ErrorMessage = string.Empty;
		Model.ErrorDetails = string.Empty;
		// Reset so that a value from an earlier attempt does not carry over into this one.
		Model.AdditionalInfosHandled = false;
		showValidationSummary = false;

		// Renders the Sending state before the network work starts; while in that state,
		// OnPopupClosing blocks closes made by the user.
		await InvokeAsync(StateHasChanged);

		try
		{
			await ReportImportFeedbackHelper.EnsureProxyConnectedAsync(Context.MainForm);
			MainHost.Instance.ApplyCulture();

			var info = ReportImportFeedbackHelper.CreateInformation(new ReportImportFeedbackInput
			{
				IsMenuWrong = Model.IsMenuWrong,
				IsTextWrong = Model.IsTextWrong,
				IsImagesWrong = Model.IsImagesWrong,
				IsOtherWrong = Model.IsOtherWrong,
				OtherDetails = Model.OtherDetails,
				EmailAddress = Model.EmailAddress
			});

			var result = await ReportImportFeedbackHelper.SendAsync(Context.MainForm, info);

			Model.AdditionalInfosHandled = ReportImportFeedbackHelper.HandleAdditionalInfos(result);
			Model.CurrentState = ReportImportComponentState.FinishedSuccess;
		}
		catch (Exception exception)
		{
			// Any failure while connecting, building or sending ends here, and finally re-renders
			// in both outcomes.
			Model.CurrentState = ReportImportComponentState.FinishedError;
			Model.ErrorMessage = exception.GetMessageIntelligent();
			Model.ErrorDetails = exception.ToString();
		}
		finally
		{
			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task ReturnToEditingAsync()
	{
		Model.CurrentState = ReportImportComponentState.Editing;
		Model.ErrorMessage = string.Empty;
		Model.ErrorDetails = string.Empty;

		await InvokeAsync(StateHasChanged);
	}

	private async Task CloseSuccessAsync()
	{
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok());
	}

	private async Task CancelAsync()
	{
		// Read before the modal is cancelled; the import is only offered if no send was started.
		var wantOpenImportAfterCancel = Model.CurrentState == ReportImportComponentState.Editing && wantsUiTestOpenExternalPagesImportAfterCancel();
		ReportImportFeedbackHelper.SavePersistedEmail(Model.EmailAddress);
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();

		if (wantOpenImportAfterCancel)
		{
			// Waits 150 ms after the cancel before the page import from the web project opens.
			await Task.Delay(150);
			await new MainTreeImportPagesController(Context, null, Modal).ImportPagesFromWebProject();
		}
	}

	private Task OnPopupClosing(PopupClosingEventArgs e)
	{
		// Programmatic closes always go through; other closes are refused only while a send is
		// running.
		if (e.CloseReason != PopupCloseReason.Programmatically && Model.CurrentState == ReportImportComponentState.Sending)
		{
			e.Cancel = true;
		}

		return Task.CompletedTask;
	}

	private async Task OnPopupClosed()
	{
		// A close during Sending does not cancel, so the outcome of the send is not cut short.
		if (!didOkOrCancel && Model.CurrentState != ReportImportComponentState.Sending)
		{
			await CancelAsync();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel && Model.CurrentState != ReportImportComponentState.Sending)
		{
			await CancelAsync();
		}
	}

	private void clearValidationMessages()
	{
		messageStore?.Clear();
		showValidationSummary = false;
	}

	private void addValidationMessage<TValue>(System.Linq.Expressions.Expression<Func<TValue>> accessor, string message)
	{
		messageStore?.Add(FieldIdentifier.Create(accessor), message);
	}

	private static bool wantsUiTestOpenExternalPagesImportAfterCancel()
	{
		if (!ProducerCommandLineInfo.Current.WantUiTestMode)
		{
			return false;
		}

		// Uses the first of three keys that has a value. Only text that bool.TryParse accepts as
		// true enables it, so "yes" or a missing value gives false.
		var rawValue = ProducerCommandLineInfo.Current.GetValue("uitest-open-external-pages-import-after-feedback")
			?? ProducerCommandLineInfo.Current.GetValue("uitest-open-external-pages-import")
			?? ProducerCommandLineInfo.Current.GetValue("uitest-open-web-project-import-after-feedback");

		return bool.TryParse(rawValue, out var wantOpen) && wantOpen;
	}
}
