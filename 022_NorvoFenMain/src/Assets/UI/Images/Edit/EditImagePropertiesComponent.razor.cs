/*
 * Shows a modal popup for editing an image asset's properties without touching the stored asset
 * until OK. On first parameter set it looks the asset up by ImageAssetId, copies it into
 * Model.ImageAsset and builds an EditContext on Model. The three tab components receive the same
 * Model and are captured by reference. When the form validates, they check and save their edits
 * into the copy. After a valid submit, HidePopupOK copies the edits back onto the original, stores
 * it and closes with a result. Cancel, the close button or disposal without OK close the modal as
 * cancelled.
 */
using System;
using DevExpress.Blazor;
using Blazored.Modal;
using Blazored.Modal.Services;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.Assets.UI.Images.Edit.Content;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.Assets.UI.Images.Edit;

/// <summary>
/// Shared by reference with every tab page; ImageAsset stays null when no asset has the given ID.
/// </summary>
public sealed class EditImagePropertiesComponentModel
{
	public WebImageAsset? ImageAsset { get; set; }
}

/// <summary>
/// Sent back through ModalResult.Ok; DidSomethingChange is filled during validation, ImageAssetId
/// only after a successful store.
/// </summary>
public sealed class EditImagePropertiesComponentResult
{
	public int ImageAssetId { get; set; }

	public bool DidSomethingChange { get; set; }
}

public sealed class EditImagePropertiesComponent : RalvenorComponentBase,
	IAsyncDisposable
{
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	/// <summary>
	/// Set before the modal is closed so that OnPopupClosed and DisposeAsync do not cancel a dialog
	/// that already ended.
	/// </summary>
	private bool didOkOrCancel;

	/// <summary>
	/// Guards initiallyFill, because OnParametersSetAsync runs on every parameter set and refilling
	/// would replace the copy and discard edits made in the tabs.
	/// </summary>
	private bool _initiallyFilled;
	private void initiallyFill()
	{
		// Initialisieren
		if (_initiallyFilled) return;
		_initiallyFilled = true;

		var project = MainHost.Instance.Project;

		// On a miss Model.ImageAsset stays null, so a later OK throws "Bild ist null." and the
		// dialog stays open.
		originalImageAsset = project.AssetManager.GetImageAssetByID(ImageAssetId);
		if (originalImageAsset is null) return; // Nicht gefunden!

		// The tabs edit this fresh copy, which keeps the original asset unchanged until
		// HidePopupOK copies the edits back.
		var applyImageAsset = new WebImageAsset(project);
		applyImageAsset.CopyFrom(originalImageAsset, StoreInformation.All); // Access, but not modify
		Model.ImageAsset = applyImageAsset;
	}

	protected override async System.Threading.Tasks.Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		initiallyFill();

		updateUi();

		// EditContext und Validationsmechanismen einrichten
		if (editContext is null)
		{
			// Created only once and bound to Model, because messageStore and the validation
			// handler are tied to this instance.
			editContext = new(model: Model);

			// Reagiere auf den EditContext-Validationsprozess vom <EditForm>
			editContext.OnValidationRequested += HandleValidationRequested;

			messageStore = new(editContext);
		}
	}

	private int activeTabIndex;

	[Parameter]
	public int ImageAssetId
	{
		get;
		set;
	}

	private WebImageAsset? originalImageAsset;

	private EditImagePropertiesNameComponent? nameComponent;
	private EditImagePropertiesFileComponent? fileComponent;
	private EditImagePropertiesAdvancedComponent? advancedComponent;

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	/// <summary>
	/// Runs each time the form asks for validation. The stored messages are cleared, then each tab
	/// adds its own messages and saves its values into the copy, even when a check failed. The copy
	/// then gets an ObjectID if needed and runs its own validation. Any message left in the store
	/// makes the form invalid, so OnValidSubmit and HidePopupOK are skipped.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();

			nameComponent?.CheckIsValid(messageStore);
			fileComponent?.CheckIsValid(messageStore);
			advancedComponent?.CheckIsValid(messageStore);

			// Geänderte Werte übernehmen
			var nameResult = nameComponent?.SaveChanges();
			var fileResult = fileComponent?.SaveChanges();
			var advancedResult = advancedComponent?.SaveChanges();

			var didSomethingChange = false;
			// An empty ObjectID always counts as a change. Example: if the copy has ObjectID ""
			// and all three tabs return false, it gets a generated ID and DidSomethingChange is
			// true.
			if (string.IsNullOrEmpty(Model.ImageAsset?.ObjectID))
			{
				didSomethingChange = true;

				if (Model.ImageAsset is not null)
				{
					Model.ImageAsset.ObjectID =
						MainHost.Instance.Project.AssetManager.GenerateAssetObjectID(Model.ImageAsset);
				}
			}
			// A tab that was never opened has no captured component and yields null, which counts
			// as no change.
			didSomethingChange = didSomethingChange || (nameResult ?? false);
			didSomethingChange = didSomethingChange || (fileResult ?? false);
			didSomethingChange = didSomethingChange || (advancedResult ?? false);
			results.DidSomethingChange = didSomethingChange;

			// Try to validate the Asset
			try
			{
				Model.ImageAsset?.Validate(true);
			}
			catch (RuntimeBase.App.ValidationException ex)
			{
				// The message is attached to the Name field so that it shows in the
				// ValidationSummary and marks the form invalid.
				messageStore?.Add(() => Model.ImageAsset!.Name, ex.Message);
			}
		}
		catch (Exception ex)
		{
			// Any other failure is reported and also turned into a message, which keeps the dialog
			// open.
			MainHost.Instance.NotifyAboutException(ex);

			messageStore?.Add(() => Model.ImageAsset!.Name, ex.Message);
		}
	}

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	private EditImagePropertiesComponentModel Model { get; } = new();

	private const string
		formId = "ImageAssetEditForm";

	private void updateUi()
	{
	}

	/// <summary>
	/// Shared between the validation handler and HidePopupOK, and returned as the modal's data.
	/// </summary>
	private readonly EditImagePropertiesComponentResult results = new();

	/// <summary>
	/// If either asset is null or storing throws, the error is shown in the form and the method
	/// returns early without closing.
	/// </summary>
	private async Task HidePopupOK()
	{
		try
		{
			// Send model to the original image asset
			var x = this.originalImageAsset ??
				throw new InvalidOperationException("Bild ist null.");

			var y = this.Model.ImageAsset ??
				throw new InvalidOperationException("Bild ist null.");

			x.CopyFrom(y, StoreInformation.All);

			// The CommitState is set to JustChanged for the Store call and reset to Unchanged
			// right after.
			x.CommitState = RuntimeBase.Model.CommitState.JustChanged;
			x.Store(StoreInformation.All);
			x.CommitState = RuntimeBase.Model.CommitState.Unchanged;

			results.ImageAssetId = x.ID;
		}
		catch (Exception ex)
		{
			MainHost.Instance.NotifyAboutException(ex);

			this.messageStore?.Add(() => this.Model.ImageAsset!.Name, ex.Message);
			return;
		}

		// Set before CloseAsync so that the Closed callback and disposal triggered by closing do
		// not cancel as well.
		didOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;

		await BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Fires when the popup is closed by its close button. In that case it cancels the modal,
	/// unless OK or Cancel already ended it.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	public async ValueTask DisposeAsync()
	{
		if (!didOkOrCancel)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Sequence numbers are fixed constants that must stay unique: 0–19 popup, 20–28 body, 29–68
	/// form and tabs, 69–79 footer.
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
			(RenderFragment<IPopupElementInfo>)(_ => header => header.AddMarkupContent(18, "Eigenschaften")));
		builder.AddAttribute(19, "BodyContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddAttribute(69, "FooterContentTemplate",
			(RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	private void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(20, "div");
		builder.AddAttribute(21, "class", "h-100");

		builder.OpenComponent<EditForm>(22);
		builder.AddComponentParameter(23, "id", formId);
		builder.AddComponentParameter(24, "class", "d-flex flex-column h-100");
		builder.AddComponentParameter(25, "style", "min-height: 0;");
		builder.AddComponentParameter(26, "EditContext", editContext);
		builder.AddComponentParameter(27, "OnValidSubmit",
			EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
		builder.AddAttribute(28, "ChildContent", (RenderFragment<EditContext>)(_ => renderFormContent));
		builder.CloseComponent();

		builder.CloseElement();
	}

	private void renderFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(29);
		builder.CloseComponent();

		builder.OpenComponent<ValidationSummary>(31);
		builder.CloseComponent();

		builder.OpenComponent<DxTabs>(33);
		builder.AddComponentParameter(34, "CssClass", "flex-grow-1");
		// OnDemand creates a tab's component only when the tab is first shown, so the references
		// stay null and those tabs skip checking and saving.
		builder.AddComponentParameter(35, "RenderMode", TabsRenderMode.OnDemand);
		builder.AddComponentParameter(36, "TabsPosition", TabsPosition.Left);
		builder.AddComponentParameter(37, "ActiveTabIndex", activeTabIndex);
		builder.AddComponentParameter(38, "ActiveTabIndexChanged",
			EventCallback.Factory.Create<int>(this, value => activeTabIndex = value));
		builder.AddAttribute(39, "ChildContent", (RenderFragment)(tabs =>
		{
			addTabPage<EditImagePropertiesNameComponent>(tabs, 40, "Name", c => nameComponent = c);
			addTabPage<EditImagePropertiesFileComponent>(tabs, 50, "Datei", c => fileComponent = c);
			addTabPage<EditImagePropertiesAdvancedComponent>(tabs, 60, "Weiteres", c => advancedComponent = c);
		}));
		builder.CloseComponent();
	}

	/// <summary>
	/// Uses sequence through sequence+8, so the tab base numbers (40, 50, 60) must be at least nine
	/// apart.
	/// </summary>
	private void addTabPage<TComponent>(
		RenderTreeBuilder builder,
		int sequence,
		string text,
		Action<TComponent> captureReference)
		where TComponent : IComponent
	{
		builder.OpenComponent<DxTabPage>(sequence);
		builder.AddComponentParameter(sequence + 1, "Text", text);
		builder.AddAttribute(sequence + 2, "ChildContent", (RenderFragment)(page =>
		{
			page.OpenElement(sequence + 3, "div");
			page.AddAttribute(sequence + 4, "class", "h-100");
			page.OpenComponent<TComponent>(sequence + 5);
			page.AddComponentParameter(sequence + 6, "ImageAssetId", ImageAssetId);
			page.AddComponentParameter(sequence + 7, "Model", Model);
			// Stores the child instance so that HandleValidationRequested can call CheckIsValid
			// and SaveChanges on it.
			page.AddComponentReferenceCapture(sequence + 8, reference => captureReference((TComponent)reference));
			page.CloseComponent();
			page.CloseElement();
		}));
		builder.CloseComponent();
	}

	private void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(70, "button");
		builder.AddAttribute(71, "type", "button");
		builder.AddAttribute(72, "class", "btn btn-primary");
		// The OK button is type "button", so it does not submit the form natively; its click
		// passes editContext and HidePopupOK to ValidateAndSubmitEditFormAsync.
		builder.AddAttribute(73, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
			() => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
		builder.AddContent(74, "OK");
		builder.CloseElement();

		builder.OpenElement(76, "button");
		builder.AddAttribute(77, "class", "btn btn-secondary");
		builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(79, "Abbrechen");
		builder.CloseElement();
	}
}
