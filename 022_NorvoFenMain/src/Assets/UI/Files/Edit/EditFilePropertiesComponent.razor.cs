/*
 * Shows a modal popup for editing one file asset's properties, split across four tabs (name,
 * output, file, advanced) that all receive the same model. On the first parameter set the asset is
 * loaded by id from the project's asset manager, and an edit context is built over the model. When
 * validation is requested, each rendered tab reports errors into a shared message store and writes
 * its edits into the asset, which then validates itself. A valid submit stores the asset and
 * closes the modal with its id. Cancel, closing the popup or disposal cancel the modal instead.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Data.Caching;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Edit.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.Main.Assets.UI.Files.Edit;

public sealed class EditFilePropertiesComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// One model instance is passed by reference to every tab component, so their edits land on the
	/// same asset object that OK stores.
	/// </summary>
	private EditFilePropertiesComponentModel Model { get; } = new();
	#region Parameters one-way

	/// <summary>
	/// the id of the file.
	/// </summary>
	[Parameter]
	public int FileAssetId { get; set; }
	#endregion Parameters

	#region Cascading values parameter

	/// <summary>
	/// This is the modal that hosts the component; it is used either to close with a result or to
	/// cancel.
	/// </summary>
	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;
	#endregion

	/// <summary>
	/// updates the ui.
	/// </summary>
	private void updateUi()
	{

	}
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;

	#region Injected services

	[Inject]
	private MainFormContext Context { get; set; } = default!;
	#endregion Injected services

	/// <summary>
	/// This flag is set before the modal is closed through OK or cancel, so the popup-closed
	/// handler and DisposeAsync do not cancel a second time.
	/// </summary>
	private bool didOkOrCancel = false;

	/// <summary>
	/// This runs at most once per component instance, so later parameter sets keep the already
	/// loaded asset, with any edits on it, instead of reloading it.
	/// </summary>
	private void initiallyFill()
	{
		if (_initiallyFilled)
			return;
		_initiallyFilled = true;

		var prj = MainHost.Instance.Project;
		Model.FileAsset = prj.AssetManager.GetFileAssetByID(FileAssetId, DataCacheUsage.UseCache);
	}

	#region Lifecycle methods

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();
		updateUi();

		// The edit context is built only once and then reused, so the validation handler is
		// subscribed a single time.
		if (this.editContext == null)
		{
			this.editContext = new Microsoft.AspNetCore.Components.Forms.EditContext(Model);
			this.editContext.OnValidationRequested += HandleValidationRequested;
			this.messageStore = new Microsoft.AspNetCore.Components.Forms.ValidationMessageStore(this.editContext);
		}
	}

	/// <summary>
	/// This result object is reused; only its FileAssetId is set, in HidePopupOK.
	/// </summary>
	private readonly EditFilePropertiesComponentResult results = new();

	/// <summary>
	/// zeigt die Validierungsmeldungen wenn OK gedrückt wurde.
	/// Die Eingaben müssen gültig sein.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="args"></param>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			// Clearing first drops messages from an earlier attempt, so only the current check
			// decides whether the form is valid.
			messageStore?.Clear();

			// A tab component field stays null until that tab's content has been rendered, so an
			// unrendered tab adds no checks and saves nothing.
			nameComponent?.CheckIsValid(messageStore);
			outputComponent?.CheckIsValid(messageStore);
			fileComponent?.CheckIsValid(messageStore);
			advancedComponent?.CheckIsValid(messageStore);

			// Saving runs even if a check above added messages, so the edits are written into the
			// shared asset before its own validation checks the combined state.
			this.nameComponent?.SaveChanges();
			this.outputComponent?.SaveChanges();
			this.fileComponent?.SaveChanges();
			this.advancedComponent?.SaveChanges();

			try
			{
				this.Model.FileAsset?.Validate(true);
			}
			catch (ValidationException exc)
			{
				// Errors from the asset's own validation are attached to the Name field, so they
				// appear in the validation summary and block the valid submit.
				messageStore?.Add(() => Model.FileAsset!.Name, exc.Message);
			}
		}
		catch (Exception exc)
		{
			// Any other failure is reported to the host and also recorded as a message, which
			// keeps the form invalid.
			MainHost.Instance.NotifyAboutException(exc);
			messageStore?.Add(() => Model.FileAsset!.Name, exc.Message);
		}


	}

	private async Task HidePopupOK()
	{
		try
		{
			// All information of the asset is stored, and then its id is recorded for the caller;
			// if no asset is loaded, the id is 0.
			this.Model.FileAsset?.Store(StoreInformation.All);

			this.results.FileAssetId = this.Model.FileAsset?.ID ?? 0;
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);

			messageStore?.Add(() => Model.FileAsset!.Name, ex.Message);
			// Returning here leaves the popup open with the error shown, and didOkOrCancel stays
			// false.
			return;
		}

		didOkOrCancel = true;
		await this.BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private const string formId = "FileAssetEditForm";

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await BlazoredModal.SafeCancelAsync();
	}

	public async ValueTask DisposeAsync()
	{
		// If the component is disposed without OK or cancel, the modal is cancelled here rather
		// than left open.
		if (!this.didOkOrCancel)
		{
			await this.HidePopupCancel();
		}
	}

	private EditFilePropertiesNameComponent? nameComponent;
	private EditFilePropertiesOutputComponent? outputComponent;
	private EditFilePropertiesFileComponent? fileComponent;
	private EditFilePropertiesAdvancedComponent? advancedComponent;
	private bool _initiallyFilled = false;

	private async Task OnPopupClosed()
	{
		// user clicked on x-cross or ESC
		if (!this.didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	#endregion Lifecycle methods
	/// <summary>
	/// The index is kept in the component and fed back to DxTabs through ActiveTabIndexChanged, so
	/// re-renders stay on the tab the user chose.
	/// </summary>
	private int activeTabIndex = 0;

	#region Rendering

	/// <summary>
	/// The popup is always visible while this component exists; closing happens through the modal
	/// instance, and clicks outside the popup do not close it.
	/// </summary>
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
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed",
			EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(18, "Eigenschaften")));
		builder.AddAttribute(19, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddAttribute(72, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "h-100");

		builder.OpenComponent<EditForm>(22);
		builder.AddComponentParameter(23, "id", formId);
		builder.AddComponentParameter(24, "EditContext", editContext);
		builder.AddComponentParameter(25, "OnValidSubmit",
			EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
		builder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(_ => renderForm));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderForm(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(27);
		builder.CloseComponent();

		builder.OpenComponent<ValidationSummary>(29);
		builder.CloseComponent();

		builder.OpenComponent<DxTabs>(31);
		builder.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
		builder.AddComponentParameter(34, "ActiveTabIndex", activeTabIndex);
		builder.AddComponentParameter(35, "ActiveTabIndexChanged",
			EventCallback.Factory.Create<int>(this, value => activeTabIndex = value));
		builder.AddAttribute(36, "ChildContent", (RenderFragment)renderTabPages);
		builder.CloseComponent();
	}

	private void renderTabPages(RenderTreeBuilder builder)
	{
		// Each tab component gets the asset id and the shared model, and its instance is captured
		// into a field so validation can call CheckIsValid and SaveChanges on it.
		builder.OpenComponent<DxTabPage>(37);
		builder.AddComponentParameter(38, "Text", "Name");
		builder.AddAttribute(39, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenElement(40, "div");
			page.OpenComponent<EditFilePropertiesNameComponent>(41);
			page.AddComponentParameter(42, "FileAssetId", FileAssetId);
			page.AddComponentParameter(43, "Model", Model);
			page.AddComponentReferenceCapture(44, reference => nameComponent = (EditFilePropertiesNameComponent)reference);
			page.CloseComponent();
			page.CloseElement();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(46);
		builder.AddComponentParameter(47, "Text", "Ausgabe");
		builder.AddAttribute(48, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenElement(49, "div");
			page.OpenComponent<EditFilePropertiesOutputComponent>(50);
			page.AddComponentParameter(51, "FileAssetId", FileAssetId);
			page.AddComponentParameter(52, "Model", Model);
			page.AddComponentReferenceCapture(53, reference => outputComponent = (EditFilePropertiesOutputComponent)reference);
			page.CloseComponent();
			page.CloseElement();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(55);
		builder.AddComponentParameter(56, "Text", "Datei");
		builder.AddAttribute(57, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenElement(58, "div");
			page.OpenComponent<EditFilePropertiesFileComponent>(59);
			page.AddComponentParameter(60, "FileAssetId", FileAssetId);
			page.AddComponentParameter(61, "Model", Model);
			page.AddComponentReferenceCapture(62, reference => fileComponent = (EditFilePropertiesFileComponent)reference);
			page.CloseComponent();
			page.CloseElement();
		}));
		builder.CloseComponent();

		builder.OpenComponent<DxTabPage>(64);
		builder.AddComponentParameter(65, "Text", "Weiteres");
		builder.AddAttribute(66, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenElement(67, "div");
			page.OpenComponent<EditFilePropertiesAdvancedComponent>(68);
			page.AddComponentParameter(69, "FileAssetId", FileAssetId);
			page.AddComponentParameter(70, "Model", Model);
			page.AddComponentReferenceCapture(71, reference => advancedComponent = (EditFilePropertiesAdvancedComponent)reference);
			page.CloseComponent();
			page.CloseElement();
		}));
		builder.CloseComponent();
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(73, "button");
		builder.AddAttribute(74, "type", "button");
		builder.AddAttribute(75, "class", "btn btn-primary");
		builder.AddAttribute(76, "onclick",
			EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
		builder.AddContent(77, "OK");
		builder.CloseElement();

		builder.OpenElement(79, "button");
		builder.AddAttribute(80, "class", "btn btn-secondary");
		builder.AddAttribute(81, "onclick",
			EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(82, "Abbrechen");
		builder.CloseElement();
	}

	#endregion Rendering
}
