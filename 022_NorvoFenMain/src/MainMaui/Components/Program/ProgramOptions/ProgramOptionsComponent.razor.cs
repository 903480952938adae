/*
 * Shows a modal program-options dialog as a resizable popup whose body is a form with one tab per
 * options area, and each tab hosts a child component that edits and saves its own settings. OK
 * submits the form. Once validation passes, HidePopupOK asks each child that has been created to
 * save, gathers restart and menu-reload flags plus close actions into a
 * ProgramOptionsComponentResult, and closes the modal with it. Cancel, the popup's own close and
 * disposal all end in HidePopupCancel, and the didOkOrCancel flag keeps a finished dialog from
 * being cancelled again. Save errors appear in the form's validation summary and keep the dialog
 * open.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Program.ProgramOptions.Content;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Program.ProgramOptions;

public sealed class ProgramOptionsComponent : RalvenorComponentBase, IAsyncDisposable
{
	[Inject]
	private MainFormContext Context { get; set; } = null!;

	/// <summary>
	/// When true, the Cache tab is shown as well; the helper that opens this dialog passes no
	/// parameters, so it stays false there.
	/// </summary>
	[Parameter]
	public bool Extended { get; set; }

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	private EditContext editContext = null!;
	private ValidationMessageStore messageStore = null!;

	private ProgramOptionsLoggingComponent loggingComponent = null!;
	private ProgramOptionsActionsComponent actionsComponent = null!;
	private ProgramOptionsCacheComponent cacheComponent = null!;
	private ProgramOptionsMonitorComponent monitorComponent = null!;
	private ProgramOptionsDesignComponent designComponent = null!;
	private ProgramOptionsMoreOptionsComponent moreOptionsComponent = null!;

	/// <summary>
	/// Placeholder model with no properties for the EditContext; error messages are attached to it
	/// so the summary can show errors that belong to no field.
	/// </summary>
	private readonly object Model = new();
	private readonly ProgramOptionsComponentResult results = new();

	/// <summary>
	/// Set before the modal is closed through OK or Cancel, so that the Closed callback and
	/// DisposeAsync do not cancel a second time.
	/// </summary>
	private bool didOkOrCancel;

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		editContext = new EditContext(Model);
		// Each submit raises this event before OnValidSubmit, so messages from an earlier failed
		// save are cleared and OK can be tried again.
		editContext.OnValidationRequested += HandleValidationRequested;
		messageStore = new ValidationMessageStore(editContext);
	}

	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);

			// don't bother localizing this one:
			var message = exc.Message;
			messageStore?.Add(() => Model, message);
		}
	}

	private async Task HidePopupOK()
	{
		// Flags are read from the children before saving; a child whose tab was never opened is
		// still null and counts as false.
		results.NeedAskRestart =
			loggingComponent?.NeedAskRestart == true
			|| moreOptionsComponent?.NeedAskRestart == true
			|| designComponent?.NeedAskRestart == true;


		results.NeedReloadMenu =
			moreOptionsComponent?.NeedReloadMenu == true;


		try
		{
			// Saves run one after another in tab order; if one throws, the later ones are skipped
			// while the earlier saves stay done.
			if (loggingComponent != null) await loggingComponent.SaveChangesAsync();
			if (actionsComponent != null) await actionsComponent.SaveChangesAsync();
			if (cacheComponent != null) await cacheComponent.SaveChangesAsync();
			if (monitorComponent != null) await monitorComponent.SaveChangesAsync();
			if (designComponent != null) await designComponent.SaveChangesAsync();
			if (moreOptionsComponent != null) await moreOptionsComponent.SaveChangesAsync();


			if (actionsComponent != null)
			{
				// Close actions are taken over only after every save has succeeded, and are handed
				// back in the result.
				results.DialogCloseActions.AddRange(actionsComponent.DialogCloseActions);
			}
		}
		catch (Exception exc)
		{
			MainHost.Instance.NotifyAboutException(exc);

			// don't bother localizing this one:
			var message = exc.Message;
			messageStore?.Add(() => Model, message);
			// Returning here leaves the dialog open, with the exception message shown in the
			// ValidationSummary.
			return;
		}


		{
			// Set first, because closing the modal disposes this component, and its DisposeAsync
			// would otherwise cancel.
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}
	}

	/// <summary>
	/// Ties the footer's OK button, which sits outside the EditForm, to the form, so that clicking
	/// it submits the form.
	/// </summary>
	private const string formId = "ProgramOptionsForm";

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Reached when the popup closes some other way, such as through its header close button; that
	/// counts as Cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// The actions tab can ask for an immediate close; this takes the OK path, so all pending
	/// changes are saved first.
	/// </summary>
	private async Task OnWantCloseImmediately()
	{
		await HidePopupOK();
	}

	/// <summary>
	/// Makes sure the modal is cancelled if the component goes away before OK or Cancel has run.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", true);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(11, "Height", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", true);
		// With outside clicks ignored, the dialog ends only through OK, Cancel or the close
		// button.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderHeader));
		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderBody));
		builder.AddAttribute(19, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => RenderFooter));
		builder.CloseComponent();
	}

	private static void RenderHeader(RenderTreeBuilder builder)
	{
		builder.AddMarkupContent(0, "Programmoptionen");
	}

	private void RenderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "div");
		builder.AddAttribute(1, "data-bs-theme", "light");

		builder.OpenComponent<EditForm>(2);
		builder.AddComponentParameter(3, "id", formId);
		builder.AddComponentParameter(4, "EditContext", editContext);
		// Runs only when validation leaves no messages; the OK button reaches it through the form
		// attribute.
		builder.AddComponentParameter(5, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async e => await HidePopupOK()));
		builder.AddAttribute(6, "ChildContent", (RenderFragment<EditContext>)(_ => RenderForm));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void RenderForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(0);
		builder.CloseComponent();

		builder.OpenComponent<ValidationSummary>(1);
		builder.CloseComponent();

		builder.OpenComponent<DxTabs>(2);
		// With on-demand rendering, a tab's child component is created when that tab is first
		// shown, so its reference field stays null until then.
		builder.AddComponentParameter(3, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(4, "TabsPosition", TabsPosition.Left);
		builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTabs);
		builder.CloseComponent();
	}

	private void RenderTabs(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DxTabPage>(0);
		builder.AddComponentParameter(1, "Text", "Protokoll");
		builder.AddAttribute(2, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenComponent<ProgramOptionsLoggingComponent>(0);
			// HidePopupOK uses this captured reference to read the flags and to save.
			page.AddComponentReferenceCapture(1, value => loggingComponent = (ProgramOptionsLoggingComponent)value);
			page.CloseComponent();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(3);
		builder.AddComponentParameter(4, "Text", "Aktionen");
		builder.AddAttribute(5, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenComponent<ProgramOptionsActionsComponent>(0);
			page.AddComponentParameter(1, "WantCloseImmediately", EventCallback.Factory.Create(this, OnWantCloseImmediately));
			page.AddComponentReferenceCapture(2, value => actionsComponent = (ProgramOptionsActionsComponent)value);
			page.CloseComponent();
		}));
		builder.CloseComponent();

		// Sequence numbers 6 to 8 are skipped when Extended is false, so the later tabs keep their
		// numbers and the render diff stays stable.
		if (Extended)
		{
			builder.OpenComponent<DxTabPage>(6);
			builder.AddComponentParameter(7, "Text", "Cache");
			builder.AddAttribute(8, "ChildContent", (RenderFragment)(page =>
			{
				page.OpenComponent<ProgramOptionsCacheComponent>(0);
				page.AddComponentReferenceCapture(1, value => cacheComponent = (ProgramOptionsCacheComponent)value);
				page.CloseComponent();
			}));
			builder.CloseComponent();
		}

		builder.OpenComponent<DxTabPage>(9);
		builder.AddComponentParameter(10, "Text", "Überwachen");
		builder.AddAttribute(11, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenComponent<ProgramOptionsMonitorComponent>(0);
			page.AddComponentReferenceCapture(1, value => monitorComponent = (ProgramOptionsMonitorComponent)value);
			page.CloseComponent();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(12);
		builder.AddComponentParameter(13, "Text", "Design");
		builder.AddAttribute(14, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenComponent<ProgramOptionsDesignComponent>(0);
			page.AddComponentReferenceCapture(1, value => designComponent = (ProgramOptionsDesignComponent)value);
			page.CloseComponent();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(15);
		builder.AddComponentParameter(16, "Text", "Weiteres");
		builder.AddAttribute(17, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenComponent<ProgramOptionsMoreOptionsComponent>(0);
			page.AddComponentReferenceCapture(1, value => moreOptionsComponent = (ProgramOptionsMoreOptionsComponent)value);
			page.CloseComponent();
		}));
		builder.CloseComponent();
	}

	private void RenderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(0, "button");
		builder.AddAttribute(1, "form", formId);
		builder.AddAttribute(2, "class", "btn btn-primary");
		builder.AddContent(3, "OK");
		builder.CloseElement();

		builder.OpenElement(4, "button");
		builder.AddAttribute(5, "class", "btn btn-secondary");
		// This button has no form attribute, so it cancels without submitting or validating the
		// form.
		builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await HidePopupCancel()));
		builder.AddContent(7, "Abbrechen");
		builder.CloseElement();
	}
}
