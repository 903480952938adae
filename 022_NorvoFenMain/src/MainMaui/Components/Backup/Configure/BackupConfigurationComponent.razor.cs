/*
 * Runs the backup settings dialog as a modal popup with four tabs. Each tab is a child component
 * that edits one shared model and one shared results object. The OK button submits the edit form,
 * and its validation hook has every tab check its inputs, save them, and then validate the whole
 * model. Only a form with no validation messages reaches the OK handler, which stores the tabs'
 * data and closes the modal with an OK result. Cancel, the popup's own close and disposal all end
 * in a cancel, and a flag stops a second cancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.MainMaui.Components.Backup.Configure.Content;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.Components.Modals;
using NorvoFen.Main.MainMaui.Components.Pictures;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.MainMaui.Components.Backup.Configure;

public sealed class BackupConfigurationComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// The footer OK button is linked to the form through the HTML form attribute, because the
	/// button sits in the popup footer outside the EditForm element. Both uses must keep the same
	/// value.
	/// </summary>
	private const string formId = "ConfigureBackupForm";

	[CascadingParameter] private BlazoredModalInstance BlazoredModal { get; set; }

	[Inject] private MainFormContext Context { get; set; }

	private BackupConfigurationComponentModel Model { get; set; } =
		new BackupConfigurationComponentModel();

	private readonly BackupConfigurationComponentResult results = new BackupConfigurationComponentResult();

	private BackupConfigurationGeneralComponent generalComponent;
	private BackupConfigurationLocationComponent locationComponent;
	private BackupConfigurationIntervalComponent intervalComponent;
	private BackupConfigurationElementsComponent elementsComponent;

	/// <summary>
	/// Created once around the model. The form is given this context instead of a model, so the
	/// validation handler and message store below are attached to it.
	/// </summary>
	private EditContext editContext;
	private ValidationMessageStore messageStore;

	/// <summary>
	/// Set before closing by OK or cancel, so that the Closed callback and DisposeAsync do not send
	/// a second cancel.
	/// </summary>
	private bool didOkOrCancel;

	protected override async Task OnInitializedAsync()
	{
		await base.OnInitializedAsync();
		// Builds the context only when none exists, so the handler is subscribed once and the
		// store stays bound to the same context.
		if (editContext == null)
		{
			editContext = new EditContext(this.Model);
			editContext.OnValidationRequested += HandleValidationRequested;
			messageStore = new ValidationMessageStore(editContext);
		}
	}

	/// <summary>
	/// Has each tab that has been created copy its form state into the model. Tabs whose reference
	/// is still null are skipped.
	/// </summary>
	private void storeModel()
	{
		generalComponent?.StoreModel();
		locationComponent?.StoreModel();
		intervalComponent?.StoreModel();
		elementsComponent?.StoreModel();
	}

	/// <summary>
	/// Runs whenever the EditForm validates, as on an OK submit. Any message left in the store
	/// fails validation and blocks OnValidSubmit, so the order matters: clear the store, let every
	/// tab add its messages, save each tab, then validate the model as a whole.
	/// </summary>
	private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Wir löschen ALLE Nachrichten X, weil sie möglicherweise in der Zeit
			// nach dem OnInitializedAsync() gesetzt wurden, jedoch vor dem
			// Drücken des OK- oder CANCEL-Buttons.
			messageStore?.Clear();
			generalComponent?.CheckIsValid(messageStore);
			locationComponent?.CheckIsValid(messageStore);
			intervalComponent?.CheckIsValid(messageStore);
			elementsComponent?.CheckIsValid(messageStore);

			// Wenn Validate() aufgerufen wird, MUSS alles gültig/plausibel sein.
			generalComponent?.SaveChanges();
			locationComponent?.SaveChanges();
			intervalComponent?.SaveChanges();
			elementsComponent?.SaveChanges();

			// Wenn alles gültig/plausibel ist, dann prüfen wir die
			// darunterliegenden Abhängigkeiten.
			try
			{
				this.Model.Validate();
			}
			catch (ValidationException ex)
			{
				// Model-level errors are attached to the WantBackups field, so they show in the
				// ValidationSummary and stop the submit.
				messageStore?.Add(() => this.Model.WantBackups, ex.Message);
			}
		}
		catch (Exception ex)
		{
			// Any other error is reported to the host and also added as a message, so it fails
			// validation instead of escaping the event handler.
			NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => this.Model.WantBackups, ex.Message);
		}
	}

	/// <summary>
	/// Called only from OnValidSubmit. It stores the tabs into the model, marks the dialog as
	/// finished and closes the modal with OK, carrying the results object. If storing throws, the
	/// flag stays unset and the error is shown as a validation message.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			// Macht die Änderungen im Form in diesem Model.
			storeModel();

			// Übergibt die OK-Änderungen an den Aufrufer.
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}
		catch (Exception ex)
		{
			NorvoFen.Main.AppHost.MainHost.Instance.NotifyAboutException(ex);
			messageStore?.Add(() => this.Model.WantBackups, ex.Message);
		}
	}

	private async Task HidePopupCancel()
	{
		// Übergibt die Cancel-Änderungen an den Aufrufer.
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Handles the popup's Closed event, such as the header close button. A close not caused by OK
	/// or cancel is turned into a cancel.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!this.didOkOrCancel)
			await this.HidePopupCancel();
	}

	/// <summary>
	/// Takes the same cancel path when the component is torn down without OK or cancel having run.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (!this.didOkOrCancel)
			await this.HidePopupCancel();
	}

	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		// The sequence numbers in this builder are fixed constants that Blazor uses to compare
		// renders. They must stay unique and unchanged between renders.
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
		// Clicks outside the popup leave it open, so it closes through the footer buttons or the
		// header close button.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(headerInfo => header =>
		{
			header.AddMarkupContent(18, "\n\t\tBackup konfigurieren\n\t");
		}));

		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(bodyInfo => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "data-bs-theme", "light");
			body.OpenComponent<EditForm>(22);
			body.AddComponentParameter(23, "id", formId);
			// Passing the EditContext, not a model, is what makes HandleValidationRequested run on
			// every submit.
			body.AddComponentParameter(24, "EditContext", editContext);
			// OnValidSubmit fires only when validation left no messages in the store.
			body.AddComponentParameter(25, "OnValidSubmit",
				EventCallback.Factory.Create<EditContext>(this, async submitContext => await HidePopupOK()));
			body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
			{
				form.OpenComponent<DataAnnotationsValidator>(27);
				form.CloseComponent();
				form.OpenComponent<ValidationSummary>(29);
				form.CloseComponent();

				form.OpenComponent<DxTabs>(31);
				// With on-demand rendering, a tab's component is created only once the tab is
				// shown. That is why the captured references below may be null and every call on
				// them uses the null-conditional operator.
				form.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
				form.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
				form.AddAttribute(34, "ChildContent", (RenderFragment)(tabs =>
				{
					tabs.OpenComponent<DxTabPage>(35);
					tabs.AddComponentParameter(36, "Text", "Backup");
					tabs.AddAttribute(37, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenComponent<BackupConfigurationGeneralComponent>(38);
						// All four tabs receive the same model and results instances, so their
						// edits land in one shared object.
						page.AddComponentParameter(39, "Model", this.Model);
						page.AddComponentParameter(40, "ModalResults", results);
						// Captures the created child so that validation, saving and storing can
						// call it directly.
						page.AddComponentReferenceCapture(41,
							value => generalComponent = (BackupConfigurationGeneralComponent)value);
						page.CloseComponent();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(43);
					tabs.AddComponentParameter(44, "Text", "Speicherort");
					tabs.AddAttribute(45, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenComponent<BackupConfigurationLocationComponent>(46);
						page.AddComponentParameter(47, "Model", this.Model);
						page.AddComponentParameter(48, "ModalResults", results);
						page.AddComponentReferenceCapture(49,
							value => locationComponent = (BackupConfigurationLocationComponent)value);
						page.CloseComponent();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(51);
					tabs.AddComponentParameter(52, "Text", "Intervall");
					tabs.AddAttribute(53, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenComponent<BackupConfigurationIntervalComponent>(54);
						page.AddComponentParameter(55, "Model", this.Model);
						page.AddComponentParameter(56, "ModalResults", results);
						page.AddComponentReferenceCapture(57,
							value => intervalComponent = (BackupConfigurationIntervalComponent)value);
						page.CloseComponent();
					}));
					tabs.CloseComponent();

					tabs.OpenComponent<DxTabPage>(59);
					tabs.AddComponentParameter(60, "Text", "Elemente");
					tabs.AddAttribute(61, "ChildContent", (RenderFragment)(page =>
					{
						page.OpenComponent<BackupConfigurationElementsComponent>(62);
						page.AddComponentParameter(63, "Model", this.Model);
						page.AddComponentParameter(64, "ModalResults", results);
						page.AddComponentReferenceCapture(65,
							value => elementsComponent = (BackupConfigurationElementsComponent)value);
						page.CloseComponent();
					}));
					tabs.CloseComponent();
				}));
				form.CloseComponent();
			}));
			body.CloseComponent();
			body.CloseElement();
		}));

		builder.AddAttribute(66, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(footerInfo => footer =>
		{
			footer.OpenElement(67, "button");
			footer.AddAttribute(68, "class", "btn btn-primary");
			// Clicking this button submits the EditForm named by formId, which starts validation.
			footer.AddAttribute(69, "form", formId);
			footer.AddContent(70, "OK");
			footer.CloseElement();

			footer.OpenElement(72, "button");
			footer.AddAttribute(73, "class", "btn btn-secondary");
			// Cancel skips validation and closes the modal as cancelled.
			footer.AddAttribute(74, "onclick",
				EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddContent(75, "Abbrechen");
			footer.CloseElement();
		}));

		builder.CloseComponent();
	}
}
