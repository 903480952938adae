/*
 * Shows a modal popup in which the user picks one page from a tree and can switch on child-page
 * inclusion, then closes the Blazored modal with a PageSelectComponentResult or cancels it. The
 * embedded PageSelectContentComponent raises SelectedPageChanged, and OnSelectedPageChanged stores
 * the id in the shared results object and enables OK once the id is positive. The EditContext
 * built in OnParametersSetAsync routes validation requests to HandleValidationRequested, which
 * delegates to the content component. Cancel, the popup's close callback and disposal all lead to
 * a cancelled modal, and didOkOrCancel stops these paths from cancelling a second time or after
 * OK.
 */
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Tools;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components.Forms;
using System.Linq.Expressions;
using System;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.Select.Content;

namespace NorvoFen.Main.Pages.UI.Select;

public sealed class PageSelectComponentModel
{
}

/// <summary>
/// The same instance goes to the content component and comes back as the modal's Ok payload. A
/// SelectedPageId of 0 means nothing is chosen.
/// </summary>
public sealed class PageSelectComponentResult
{
	public int SelectedPageId { get; set; }
	public bool IncludeChildPages { get; set; }
}

/// <summary>
/// Blazor-Komponente für eine Seitenauswahl-Popup-Anzeige.
/// </summary>
public sealed class PageSelectComponent : RalvenorComponentBase, IAsyncDisposable
{
	private readonly PageSelectComponentModel Model = new PageSelectComponentModel();
	private readonly PageSelectComponentResult results = new PageSelectComponentResult();

	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	private PageSelectContentComponent? contentComponent;

	/// <summary>
	/// Set just before closing by OK or Cancel, so the Closed callback and DisposeAsync do not
	/// cancel the modal again.
	/// </summary>
	private bool didOkOrCancel = false;
	private const string formId = "PageSelectComponent";

	[Parameter] public bool AllowIncludeChildPages { get; set; }

	/// <summary>
	/// Gets or sets the BlazoredModalInstance.
	/// This is a cascading parameter that provides access to the current modal instance.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;
	/// <summary>
	/// Starts disabled because no page is selected until the tree reports one.
	/// </summary>
	private bool isOkButtonDisabled = true;

	private void updateUi()
	{
		// Example: id 0 from a tree node without data keeps OK disabled, while id 17 enables it.
		isOkButtonDisabled = results.SelectedPageId <= 0;
	}

	private void initiallyFill()
	{
	}
	
	//
	// Hook-Methoden
	//
	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();
		updateUi();

		// Created only on the first parameter set. Later parameter updates reuse it, so the event
		// subscription and message store are not duplicated.
		if (editContext == null)
		{
			editContext = new EditContext(Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	/// <summary>
	/// Clears old messages, then lets the content component add its own messages and save. An
	/// exception is reported to the host and added as a model-level message, so
	/// EditContext.Validate returns false instead of throwing.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();

			// messageStore is created together with editContext before this handler is subscribed,
			// which is why the null-forgiving operator holds here.
			contentComponent?.CheckIsValid(messageStore!);

			contentComponent?.SaveChanges();
		}
		catch(Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => Model, ex.Message);
		}
	}

	//
	// Popup-Methoden
	//
	private async Task HidePopupOK()
	{
		didOkOrCancel = true;
		// The shared results object is the Ok payload, carrying both SelectedPageId and
		// IncludeChildPages.
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Runs when the popup reports it closed. It cancels only if neither OK nor Cancel already
	/// ended the modal.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// If the component is torn down without a choice, the modal is cancelled rather than left
	/// without a result.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	private async Task OnSelectedPageChanged(PageSelectPageTreeSelectedPageChangedEventArgs arg)
	{
		results.SelectedPageId = arg.SelectedPageId;
		updateUi();

		// InvokeAsync runs the re-render on the renderer's synchronization context, so the OK
		// button's disabled state follows the new selection.
		await InvokeAsync(StateHasChanged);
	}

	//
	// Darstellung
	//
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		// Always visible: the popup lives exactly as long as this component, which the modal
		// service shows and removes.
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
		// Outside clicks do not close it, so the dialog ends only through OK, Cancel or the close
		// button.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddMarkupContent(18, "Seite auswählen");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "h-100");

			body.OpenComponent<EditForm>(22);
			body.AddComponentParameter(23, "id", formId);
			body.AddComponentParameter(24, "EditContext", editContext);
			// A form submit reaches HidePopupOK only when validation passes, which is the same end
			// as the OK button.
			body.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async _ => await HidePopupOK()));
			body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
			{
				form.OpenComponent<DataAnnotationsValidator>(27);
				form.CloseComponent();

				form.OpenComponent<ValidationSummary>(29);
				form.CloseComponent();

				form.OpenComponent<PageSelectContentComponent>(31);
				// Model and results are passed as references, so the content component works on
				// the same objects this dialog returns.
				form.AddComponentParameter(32, "Model", Model);
				form.AddComponentParameter(33, "Results", results);
				form.AddComponentParameter(34, "SelectedPageChanged",
					EventCallback.Factory.Create<PageSelectPageTreeSelectedPageChangedEventArgs>(this, OnSelectedPageChanged));
				// HandleValidationRequested uses this captured reference. Before the first render
				// it is null, and the null-conditional calls skip it.
				form.AddComponentReferenceCapture(35, value => contentComponent = (PageSelectContentComponent)value);
				form.CloseComponent();
			}));
			body.CloseComponent();

			body.CloseElement();
		}));

		builder.AddAttribute(36, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(37, "div");
			footer.AddAttribute(38, "class", "d-flex w-100 justify-content-between");

			// Without the switch, an empty span keeps justify-content-between pushing the buttons
			// to the right edge.
			if (AllowIncludeChildPages)
			{
				footer.OpenComponent<DxCheckBox<bool>>(39);
				footer.AddComponentParameter(40, "CheckType", CheckType.Switch);
				footer.AddComponentParameter(41, "Checked", results.IncludeChildPages);
				footer.AddComponentParameter(42, "CheckedChanged",
					EventCallback.Factory.Create<bool>(this, value => results.IncludeChildPages = value));
				footer.AddComponentParameter(43, "CheckedExpression", (Expression<Func<bool>>)(() => results.IncludeChildPages));
				footer.AddComponentParameter(44, "ChildContent", (RenderFragment)(label =>
				{
					label.AddMarkupContent(45, "Inklusive Unterseiten");
				}));
				footer.CloseComponent();
			}
			else
			{
				footer.AddMarkupContent(46, "<span></span>");
			}

			footer.OpenElement(47, "div");

			footer.OpenElement(48, "button");
			footer.AddAttribute(49, "type", "button");
			footer.AddAttribute(50, "class", "btn btn-primary");
			footer.AddAttribute(51, "disabled", isOkButtonDisabled);
			// The footer lies outside the EditForm, so this button passes the EditContext
			// explicitly to ValidateAndSubmitEditFormAsync instead of relying on a form submit.
			footer.AddAttribute(52, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
				async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
			footer.AddContent(53, "OK");
			footer.CloseElement();

			footer.OpenElement(55, "button");
			footer.AddAttribute(56, "class", "btn btn-secondary");
			footer.AddAttribute(57, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
				async () => await HidePopupCancel()));
			footer.AddContent(58, "Abbrechen");
			footer.CloseElement();

			footer.CloseElement();

			footer.CloseElement();
		}));

		builder.CloseComponent();
	}

	#region Injektionen

	/// <summary>
	/// Gets or sets Context - Injection.
	/// </summary>
	[Inject]
	private MainFormContext Context { get; set; } = default!;

	#endregion
}
