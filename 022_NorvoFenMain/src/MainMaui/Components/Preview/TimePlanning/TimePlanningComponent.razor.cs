/*
 * Modal dialog for creating, changing or deleting the one reminder attached to an article.
 * TimePlanningComponentHelper opens it through Blazored.Modal inside ModalRefCountGuard and waits
 * for the result. When parameters are set, an existing reminder is copied into Model, and the
 * date, time and title editors write back into Model. Store checks Model, combines date and time
 * into Due and saves; Delete removes the stored reminder. Both then close the modal with Ok(true),
 * while Cancel, ESC and disposal all end in a cancel, with didOkOrCancel making sure only the
 * first close path acts.
 */
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Toast;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing.TimePlanning;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.MainMaui.Components.Preview.TimePlanning;

public sealed class TimePlanningComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Form state held apart from the stored reminder; nullable date and time let the editors stay
	/// empty, and an Id above 0 means a stored reminder was loaded.
	/// </summary>
	private sealed class TimePlanningModel
	{
		public int Id { get; set; }
		public string? Title { get; set; }
		public DateTime? Date { get; set; }
		public TimeSpan? Time { get; set; }
	}

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; }

	[Parameter]
	public int ArticleId { get; set; }

	private TimePlanningModel Model { get; } = new TimePlanningModel();

	/// <summary>
	/// Set by isValid and shown as a red alert under the form while it is not empty.
	/// </summary>
	private string? errorMessage = null;

	/// <summary>
	/// Set by each closing path, so OnPopupClosed and DisposeAsync do not cancel a modal that was
	/// already closed.
	/// </summary>
	private bool didOkOrCancel = false;
	/// <summary>
	/// Shared by the EditForm id and the Save button's form attribute, which links the button to
	/// the form.
	/// </summary>
	private const string formId = "timePlanningNotificationForm";
	
	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
	}

	/// <summary>
	/// A stored reminder must exist for the Delete button to appear.
	/// </summary>
	private bool canDelete => Model.Id > 0;

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// For an ArticleId of 0 or less nothing is loaded and Model keeps its current values.
		if (ArticleId > 0)
		{
			var existingModelFromDb = new MauiInternalPreviewTimeTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId);
			if (existingModelFromDb != null)
			{
				Model.Id = existingModelFromDb.Id;
				Model.Title = existingModelFromDb.Title;
				// Due is split in two: a Due at 14:30 gives Date as midnight of that day and Time
				// as 14:30:00.
				Model.Date = existingModelFromDb.Due.Date;
				Model.Time = existingModelFromDb.Due.TimeOfDay;
			}
		}
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}


	private async Task Store()
	{
		// On failure the dialog stays open and errorMessage appears in the next render.
		if (!isValid())
			return;

		// Loading the stored reminder again lets a save update it in place with its Id; without
		// one, a new model is filled.
		MauiInternalPreviewTimeTimePlanningReminderApiModel item = new MauiInternalPreviewTimeTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId) ?? new MauiInternalPreviewTimeTimePlanningReminderApiModel();

		WebArticle? a = MainHost.Instance.Project.ArticleManager.GetArticleByID(ArticleId);

		item.Title = Model.Title;
		// The .Value reads are covered by isValid; .Date drops any time part, so midnight plus
		// 09:15 gives 09:15 on the chosen day.
		item.Due = Model.Date.Value.Date.Add(Model.Time.Value);
		item.ArticleId = ArticleId;
		// PageId becomes 0 when the article cannot be found.
		item.PageId = a?.PageID ?? 0;

		new MauiInternalPreviewTimeTimePlanningScriptCommunicationImplementation().StoreReminder(item);

		Toast.ShowSuccess("Erinnerung erfolgreich gespeichert.");
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(true));
	}

	bool isValid()
	{
		if (Model.Date == null || Model.Time == null)
		{
			errorMessage = "Bitte geben Sie ein Datum und eine Uhrzeit an.";
			return false;
		}
		// Uses the same combination as Store and compares it with local DateTime.Now; a moment
		// equal to now still passes.
		var date = Model.Date.Value.Date.Add(Model.Time.Value);

		if (date < DateTime.Now)
		{
			errorMessage = "Das Datum und die Uhrzeit müssen in der Zukunft liegen.";
			return false;
		}

		errorMessage = null;
		return true;
	}

	private async Task Delete()
	{
		// Looks up the stored reminder again to get the Id to delete.
		var item = new MauiInternalPreviewTimeTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId) ?? new MauiInternalPreviewTimeTimePlanningReminderApiModel();

		new MauiInternalPreviewTimeTimePlanningScriptCommunicationImplementation().DeleteReminderById(item.Id);

		Toast.ShowSuccess("Erinnerung erfolgreich gelöscht.");
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(true));
	}

	/// <summary>
	/// Runs after every close of the popup, including the ones Store and Delete start.
	/// </summary>
	private async Task OnPopupClosed()
	{
		// Bei ESC-Aufruf gibt es keinen expliziten OK/Cancel, dann wird hier danach geschaut
		// und ggf. Cancel ausgeführt.
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Cancels the modal only if no button path has already closed it.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		// für den Fall, dass die Component anders beendet wird, dann wird Abort gerufen
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Visible stays true because Blazored.Modal controls the lifetime; with CloseOnOutsideClick
	/// off, only the buttons, the close button and ESC end the dialog.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", false);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "Width", "480px");
		builder.AddComponentParameter(7, "Height", "380px");
		builder.AddComponentParameter(8, "AllowDrag", true);
		builder.AddComponentParameter(9, "Scrollable", true);
		builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		// The templates ignore IPopupElementInfo and render fixed content.
		builder.AddComponentParameter(12, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(0, "Erinnerung")));
		builder.AddComponentParameter(13, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddComponentParameter(14, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "data-bs-theme", "light");

		// EditForm gets the id that the footer's Save button uses through its form attribute.
		builder.OpenComponent<EditForm>(2);
		builder.AddAttribute(3, "id", formId);
		builder.AddComponentParameter(4, "Model", Model);
		builder.AddComponentParameter(5, "ChildContent", (RenderFragment<EditContext>)(_ => renderFormContent));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();
		builder.OpenComponent<ValidationSummary>(1);
		builder.CloseComponent();

		builder.OpenElement(2, "div");
		builder.AddAttribute(3, "class", "d-flex gap-3 pb-3");

		builder.OpenElement(4, "div");
		builder.AddAttribute(5, "class", "flex-grow-1");
		builder.AddMarkupContent(6, "<label>Datum</label>");
		// Date, DateChanged and DateExpression together form a two-way binding to Model.Date; the
		// time and memo editors below follow the same pattern.
		builder.OpenComponent<DxDateEdit<DateTime?>>(7);
		builder.AddComponentParameter(8, "CssClass", "");
		builder.AddComponentParameter(9, "InputId", "deOverview");
		builder.AddComponentParameter(10, "Date", Model.Date);
		builder.AddComponentParameter(11, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.Date = value));
		builder.AddComponentParameter(12, "DateExpression", (Expression<Func<DateTime?>>)(() => Model.Date));
		builder.CloseComponent();
		builder.CloseElement();

		builder.OpenElement(13, "div");
		builder.AddAttribute(14, "class", "flex-grow-1");
		builder.AddMarkupContent(15, "<label>Uhrzeit</label>");
		builder.OpenComponent<DxTimeEdit<TimeSpan?>>(16);
		builder.AddComponentParameter(17, "CssClass", "");
		builder.AddComponentParameter(18, "InputId", "teOverview");
		builder.AddComponentParameter(19, "Time", Model.Time);
		builder.AddComponentParameter(20, "TimeChanged", EventCallback.Factory.Create<TimeSpan?>(this, value => Model.Time = value));
		builder.AddComponentParameter(21, "TimeExpression", (Expression<Func<TimeSpan?>>)(() => Model.Time));
		builder.CloseComponent();
		builder.CloseElement();

		builder.CloseElement();

		builder.OpenElement(22, "div");
		builder.AddAttribute(23, "class", "pb-3");
		builder.OpenElement(24, "div");
		builder.AddAttribute(25, "class", "zp-form-control");
		builder.OpenComponent<DxMemo>(26);
		builder.AddComponentParameter(27, "ResizeMode", MemoResizeMode.Disabled);
		builder.AddComponentParameter(28, "CssClass", "");
		builder.AddComponentParameter(29, "Rows", 3);
		builder.AddComponentParameter(30, "InputId", "memoOverview");
		builder.AddComponentParameter(31, "Text", Model.Title);
		builder.AddComponentParameter(32, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.Title = value));
		builder.AddComponentParameter(33, "TextExpression", (Expression<Func<string?>>)(() => Model.Title));
		builder.CloseComponent();
		builder.AddMarkupContent(34, "<label>Titel</label>");
		builder.CloseElement();
		builder.CloseElement();

		// Filled only after a failed Store, and cleared by the next valid one.
		if (!string.IsNullOrEmpty(errorMessage))
		{
			builder.OpenElement(35, "div");
			builder.AddAttribute(36, "class", "alert alert-danger");
			builder.AddAttribute(37, "role", "alert");
			builder.AddContent(38, errorMessage);
			builder.CloseElement();
		}
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "class", "d-flex justify-content-between w-100");

		builder.OpenElement(2, "div");
		// The left div is always rendered, even when empty, so justify-content-between keeps Save
		// and Cancel on the right.
		if (canDelete)
		{
			builder.OpenElement(3, "button");
			builder.AddAttribute(4, "class", "btn btn-primary");
			builder.AddAttribute(5, "style", "min-width: auto;");
			builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Delete));
			builder.AddContent(7, "Löschen");
			builder.CloseElement();
		}
		builder.CloseElement();

		builder.OpenElement(8, "div");

		builder.OpenElement(9, "button");
		// Besides onclick calling Store, the form attribute ties this button to the EditForm
		// outside the footer.
		builder.AddAttribute(10, "form", formId);
		builder.AddAttribute(11, "class", "btn btn-primary");
		builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Store));
		builder.AddContent(13, "Speichern");
		builder.CloseElement();

		builder.OpenElement(14, "button");
		builder.AddAttribute(15, "class", "btn btn-secondary");
		builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(17, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();

		builder.CloseElement();
	}
}






/// <summary>
/// Extension on IModalService, so callers open the reminder dialog with
/// modal.EditTimePlanningNotificationComponent(articleId).
/// </summary>
public static class TimePlanningComponentHelper
{
	public static async Task<Blazored.Modal.Services.ModalResult> EditTimePlanningNotificationComponent(this Blazored.Modal.Services.IModalService modal, int articleId)
	{
		// Instanzzählung korrigieren (wichtig!)
		return await ModalRefCountGuard.GuardCallAsync(async () =>
		{
			// UseCustomLayout makes Blazored.Modal leave out its own frame, so the RalvenorDxPopup
			// supplies the header, body and footer.
			ModalOptions options = new() { UseCustomLayout = true };
			ModalParameters parameters = new();

			// The key must match the ArticleId parameter name on TimePlanningComponent.
			parameters.Add("ArticleId", articleId);

			IModalReference modalRef = modal.Show<TimePlanningComponent>(string.Empty, parameters: parameters, options: options);

			// Finishes when the dialog closes: Ok(true) after Store or Delete, a cancelled result
			// otherwise.
			Blazored.Modal.Services.ModalResult result = await modalRef.Result;
			return result;
		});
	}
}
