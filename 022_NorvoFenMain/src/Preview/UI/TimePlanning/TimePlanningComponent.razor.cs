/*
 * A Blazor modal popup for creating, changing or deleting the reminder found for an article. When
 * parameters are set, it loads an existing reminder into the private model, splitting its due time
 * into date and time. Store checks that both are given and lie in the future, then saves the
 * reminder with the article's page ID; Delete removes it. Store, Delete and cancel set
 * didOkOrCancel, so the Closed callback and DisposeAsync cancel the modal only when no button path
 * has run. The render tree is built by hand: a DevExpress popup with date, time and title fields,
 * plus a Delete button that appears only for a stored reminder.
 */
#nullable disable
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UI.InlineEditing.TimePlanning;
using NorvoFen.Main.Preview.UI.Utilities;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.Preview.UI.TimePlanning
{
	public sealed class TimePlanningComponent : RalvenorComponentBase, IAsyncDisposable
	{
    /// <summary>
    /// Supplied by Blazored.Modal when the component is shown through IModalService; every close
    /// and cancel in this component goes through it.
    /// </summary>
    [CascadingParameter]
    BlazoredModalInstance BlazoredModal { get; set; }
      
		[Parameter]
		public int ArticleId { get; set; }
    
    /// <summary>
    /// Set by isValid and rendered as a red alert under the form while non-empty.
    /// </summary>
    private string errorMessage = null;

    /// <summary>
    /// Becomes true once Store, Delete or cancel has ended the modal, which keeps OnPopupClosed and
    /// DisposeAsync from cancelling a second time.
    /// </summary>
    private bool didOkOrCancel;

    private const string formId = "timePlanningNotificationForm";

    /// <summary>
    /// Created once per component and changed in place by the input callbacks, so edited values
    /// survive re-rendering.
    /// </summary>
    private TimePlanningModel Model { get; } = new();
    
		protected override async Task OnInitializedAsync()
		{
			await base.OnInitializedAsync();
		}
    
    /// <summary>
    /// Id stays 0 unless an existing reminder was loaded, so the Delete button appears only in that
    /// case.
    /// </summary>
    private bool canDelete => Model.Id > 0;

    protected override async Task OnParametersSetAsync()
		{
      await base.OnParametersSetAsync();
      
      // This runs on every parameter set and refills the model from storage whenever a reminder
      // exists. An ArticleId of zero or less skips the lookup and leaves the form empty for a new
      // reminder.
      if (ArticleId > 0)
      {
        InternalPreviewTimePlanningReminderApiModel reminder = new InternalPreviewTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId);
        
        if (reminder != null)
        {
          Model.Id = reminder.Id;
          Model.Title = reminder.Title;
          // Due is split in two: Date keeps the day at 00:00 and Time the offset from it. For
          // example, 14:30 on some day becomes that day at 00:00 plus 14:30:00; Store and isValid
          // join the parts back.
          Model.Date = reminder.Due.Date;
          Model.Time = reminder.Due.TimeOfDay;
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
			// On failure, errorMessage is set and the popup stays open; because Store runs as an
			// event callback on this component, the re-render shows the message.
			if (!isValid())
				return;

      // The reminder is fetched again so that an existing Id is kept on the stored record; when
      // there is none, a new empty model is filled instead.
      InternalPreviewTimePlanningReminderApiModel apiModel = new InternalPreviewTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId) ?? new ();

      var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(ArticleId);

      apiModel.Title = Model.Title;
      // isValid has already ruled out a null Date or Time, so .Value does not throw here.
      apiModel.Due = Model.Date.Value.Date.Add(Model.Time.Value);
      apiModel.ArticleId = ArticleId;
      // An article that cannot be found yields PageId 0 instead of an exception.
      apiModel.PageId = article?.PageID ?? 0;
      
      new InternalPreviewTimePlanningScriptCommunicationImplementation().StoreReminder(apiModel);
      
      Toast.ShowSuccess("Erinnerung erfolgreich gespeichert.");

      // Set before closing, so a Closed callback or DisposeAsync that follows does not cancel the
      // already closed modal.
      didOkOrCancel = true;
      
      await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }
    
    private bool isValid()
    {
      if (Model.Date == null || Model.Time == null)
      {
        errorMessage = "Bitte geben Sie ein Datum und eine Uhrzeit an.";
        return false;
      }

      // The date part plus the time of day is compared with local DateTime.Now. For example, today
      // with a time one minute ago fails, while one minute ahead passes.
      var dateTime = Model.Date.Value.Date.Add(Model.Time.Value);

      if (dateTime < DateTime.Now)
      {
        errorMessage = "Das Datum und die Uhrzeit müssen in der Zukunft liegen.";
        return false;
      }
      
      errorMessage = null;
      return true;
    }

    private async Task Delete()
    {
      // The reminder is looked up by article again; if none exists, the empty model's Id of 0 is
      // what reaches DeleteReminderById.
      InternalPreviewTimePlanningReminderApiModel apiModel = new InternalPreviewTimePlanningScriptCommunicationImplementation().GetReminderByArticleId(ArticleId) ?? new ();
      
      new InternalPreviewTimePlanningScriptCommunicationImplementation().DeleteReminderById(apiModel.Id);
      
      Toast.ShowSuccess("Erinnerung erfolgreich gelöscht.");

      didOkOrCancel = true;
      
      await BlazoredModal.CloseAsync(ModalResult.Ok(true));
    }

    /// <summary>
    /// Runs whenever the popup reports it has closed, and cancels the modal only if no button path
    /// has run.
    /// </summary>
    private async Task OnPopupClosed()
    {
      if (!didOkOrCancel)
        await HidePopupCancel();
    }

    /// <summary>
    /// A component torn down without Store, Delete or cancel still cancels its modal through
    /// HidePopupCancel.
    /// </summary>
    public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
        await HidePopupCancel();
    }

    /// <summary>
    /// Sequence numbers only need to stay constant per call site for Blazor's diffing, so the gaps
    /// between them do no harm.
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
      // Clicking outside does not close the popup, so a stray click cannot discard the entered
      // values.
      builder.AddComponentParameter(10, "CloseOnOutsideClick", false);
      // A close of the popup is routed into OnPopupClosed, which decides whether the modal still
      // has to be cancelled.
      builder.AddComponentParameter(11, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, new Func<Task>(OnPopupClosed)));

      builder.AddAttribute(12, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
      {
        header.AddMarkupContent(13, "Erinnerung");
      }));

      builder.AddAttribute(14, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
      {
        body.OpenElement(15, "div");
        body.AddAttribute(16, "class", "h-100");
        body.OpenComponent<EditForm>(17);
        body.AddComponentParameter(18, "id", formId);
        body.AddComponentParameter(19, "Model", Model);
        body.AddAttribute(20, "ChildContent", (RenderFragment<EditContext>)(editContext => form =>
        {
          // The model carries no data annotations, so the checks that block saving are the ones in
          // isValid, not this validator.
          form.OpenComponent<DataAnnotationsValidator>(21);
          form.CloseComponent();
          form.OpenComponent<ValidationSummary>(23);
          form.CloseComponent();

          form.OpenElement(25, "div");
          form.AddAttribute(26, "class", "d-flex gap-3 pb-3");

          form.OpenElement(27, "div");
          form.AddAttribute(28, "class", "flex-grow-1");
          form.AddMarkupContent(29, "<label>Datum</label>");
          form.OpenComponent<DxDateEdit<DateTime?>>(30);
          form.AddComponentParameter(31, "CssClass", "");
          form.AddComponentParameter(32, "InputId", "deOverview");
          form.AddComponentParameter(33, "Date", Model.Date);
          // Value, change callback and expression together form the two-way binding; the callback
          // writes straight into Model, and the time and title fields below follow the same
          // pattern.
          form.AddComponentParameter(34, "DateChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.Date = value));
          form.AddComponentParameter(35, "DateExpression", (Expression<Func<DateTime?>>)(() => Model.Date));
          form.CloseComponent();
          form.CloseElement();

          form.OpenElement(37, "div");
          form.AddAttribute(38, "class", "flex-grow-1");
          form.AddMarkupContent(39, "<label>Uhrzeit</label>");
          form.OpenComponent<DxTimeEdit<TimeSpan?>>(40);
          form.AddComponentParameter(41, "CssClass", "");
          form.AddComponentParameter(42, "InputId", "teOverview");
          form.AddComponentParameter(43, "Time", Model.Time);
          form.AddComponentParameter(44, "TimeChanged", EventCallback.Factory.Create<TimeSpan?>(this, value => Model.Time = value));
          form.AddComponentParameter(45, "TimeExpression", (Expression<Func<TimeSpan?>>)(() => Model.Time));
          form.CloseComponent();
          form.CloseElement();

          form.CloseElement();

          form.OpenElement(47, "div");
          form.AddAttribute(48, "class", "pb-3");
          form.OpenElement(49, "div");
          form.AddAttribute(50, "class", "zp-form-control");
          form.OpenComponent<DxMemo>(51);
          form.AddComponentParameter(52, "ResizeMode", MemoResizeMode.Disabled);
          form.AddComponentParameter(53, "CssClass", "");
          form.AddComponentParameter(54, "Rows", 3);
          form.AddComponentParameter(55, "InputId", "memoOverview");
          form.AddComponentParameter(56, "Text", Model.Title);
          form.AddComponentParameter(57, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.Title = value));
          form.AddComponentParameter(58, "TextExpression", (Expression<Func<string>>)(() => Model.Title));
          form.CloseComponent();
          // This label follows the memo inside zp-form-control, whereas the date and time labels
          // come before their inputs.
          form.AddMarkupContent(60, "<label>Titel</label>");
          form.CloseElement();
          form.CloseElement();

          // Rendered only after a failed isValid; a successful check clears the message.
          if (!string.IsNullOrEmpty(errorMessage))
          {
            form.OpenElement(61, "div");
            form.AddAttribute(62, "class", "alert alert-danger");
            form.AddAttribute(63, "role", "alert");
            form.AddContent(64, errorMessage);
            form.CloseElement();
          }
        }));
        body.CloseComponent();
        body.CloseElement();
      }));

      builder.AddAttribute(65, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
      {
        footer.OpenElement(66, "div");
        footer.AddAttribute(67, "class", "d-flex justify-content-between w-100");

        footer.OpenElement(68, "div");
        // The left-hand div is always emitted, even when empty, so the justify-content-between
        // layout keeps Save and Cancel on the right.
        if (canDelete)
        {
          footer.OpenElement(69, "button");
          footer.AddAttribute(70, "class", "btn btn-primary");
          footer.AddAttribute(71, "style", "min-width: auto;");
          footer.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Delete)));
          footer.AddMarkupContent(73, "Löschen");
          footer.CloseElement();
        }
        footer.CloseElement();

        footer.OpenElement(75, "div");
        footer.OpenElement(76, "button");
        footer.AddAttribute(77, "type", "button");
        footer.AddAttribute(78, "class", "btn btn-primary");
        footer.AddAttribute(79, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(Store)));
        footer.AddContent(80, "Speichern");
        footer.CloseElement();
        footer.OpenElement(82, "button");
        footer.AddAttribute(83, "class", "btn btn-secondary");
        footer.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(HidePopupCancel)));
        footer.AddContent(85, "Abbrechen");
        footer.CloseElement();
        footer.CloseElement();

        footer.CloseElement();
      }));

      builder.CloseComponent();
    }
    
    /// <summary>
    /// Holds the edited values; Date and Time are nullable so that isValid can detect an empty
    /// field.
    /// </summary>
    private sealed class TimePlanningModel
    {
      public int Id { get; set; }

      public string Title { get; set; }

      public DateTime? Date { get; set; }

      public TimeSpan? Time { get; set; }
    }
  }
}
