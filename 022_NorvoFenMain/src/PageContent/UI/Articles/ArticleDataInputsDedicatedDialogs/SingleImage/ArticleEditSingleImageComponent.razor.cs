/*
 * Blazor modal dialog that edits one single-image article and builds its popup by hand in
 * BuildRenderTree. On first render it reads the article's "image" value, and if that value is
 * empty or no matching image asset is found it runs a quick image import. Cancelling that import
 * closes the dialog; picking an image writes its object ID string into the article. OK flushes the
 * child editor, validates through the shared EditContext and, via HidePopupOK, stores the article
 * and closes with its ID. One inline progress state is shared by the whole dialog: while it runs,
 * OK and Cancel do nothing and the buttons are disabled; while it is visible, the body shows a
 * spinner instead of the form.
 */
using System.Linq.Expressions;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Base;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage.Content;
using NorvoFen.Main.PageContent.UI.Articles.Core;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.PageContent.UI.Symlink;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

/// <summary>
/// Dialog for editing an article of type SingleImage.
/// Displays the image with the option to quick-import a new image
/// if none is set or the asset has been removed.
/// </summary>
public sealed class ArticleEditSingleImageComponent : ArticleEditComponentBase<ArticleEditSingleImageComponentModel, ArticleEditSingleImageComponentResult>
{
	[Inject]
	MainFormContext Context { get; set; }

	/// <summary>Gets the component model containing the editable article data.</summary>
	protected override ArticleEditSingleImageComponentModel Model { get; } = new();

	/// <summary>Gets the component result containing the saved article identifier.</summary>
	protected override ArticleEditSingleImageComponentResult Results { get; } = new();

	/// <summary>
	/// Toggled by the footer button. It shows the advanced settings panel and adds a trailing
	/// "auto" row to the form grid.
	/// </summary>
	bool showMore = false;
	/// <summary>
	/// Created in OnInitialized and null before that, which is why isBusy and renderBody check for
	/// null.
	/// </summary>
	ShellInlineProgressState inlineProgress;
	/// <summary>
	/// Filled by the reference capture in renderFormContent and null until the form has rendered,
	/// so every call on it is null-conditional.
	/// </summary>
	ArticleEditSingleImageMainContentComponent mainComponent;
	const string formId = "ArticleEditSingleImageForm";

	string title { get => getTitle(); }

	/// <summary>
	/// True only while the progress state reports IsRunning. It is used to block OK and Cancel and
	/// to disable buttons.
	/// </summary>
	bool isBusy
	{
		get
		{
			ShellInlineProgressState state = inlineProgress;
			bool res = state != null && state.IsRunning;
			return res;
		}
	}

	/// <summary>
	/// Example: with validation errors, no symlink and showMore on, the value is "auto " + "" +
	/// "minmax(0, 1fr)" + " auto" = "auto minmax(0, 1fr) auto". The minmax row takes the remaining
	/// height.
	/// </summary>
	string FormGridRows => (HasValidationErrors ? "auto " : string.Empty) +
	                       (IsSymlinkOrTargetArticle ? "auto " : string.Empty) +
	                       "minmax(0, 1fr)" +
	                       (showMore ? " auto" : string.Empty);

	void updateUi()
	{
	}

	/// <summary>
	/// Content still held by the child editor is flushed first, so validation and storing work on
	/// it. HidePopupOK is then handed to the base ValidateAndSubmitOkAsync as the step to run.
	/// </summary>
	async Task FlushAndValidateAndSubmitOkAsync()
	{
		if (mainComponent != null)
		{
			await mainComponent.FlushEditorContentAsync();
		}

		await ValidateAndSubmitOkAsync(HidePopupOK);
	}

	void initiallyFill()
	{
	}

	protected override void OnInitialized()
	{
		base.OnInitialized();
		// The progress state re-renders through InvokeAsync, so its updates go through the
		// component's renderer context.
		inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		// The incoming parameters are copied into Model on every parameter set, so the model
		// always points at the current article.
		Model.Article = Article;
		Model.ContextInformation = ContextInformation;

		initiallyFill();
		updateUi();

		// The EditContext is created only once. Later parameter sets therefore do not add the
		// validation handler again or replace the message store.
		if (EditContext == null)
		{
			EditContext = new EditContext(Model);
			EditContext.OnValidationRequested += HandleValidationRequested;
			MessageStore = new ValidationMessageStore(EditContext);
			AttachValidationStateTracking(EditContext);
		}
	}

	protected override async Task OnAfterRenderAsync(bool firstRender)
	{
		await base.OnAfterRenderAsync(firstRender);

		// Running this only on first render keeps the import prompt from reappearing on later
		// renders.
		if (firstRender)
		{
			// Check whether the saved image still exists; if not, open QuickImport immediately.
			await checkSelectInitialImage();
		}
	}

	/// <summary>
	/// Calls QuickImportImageNew on first open only if:
	/// <list type="bullet">
	///   <item>The article has no image set (<c>image</c> attribute is empty)</item>
	///   <item>The asset referenced by the <c>image</c> attribute is missing / has been deleted</item>
	/// </list>
	/// If the user cancels, the dialog is closed.
	/// </summary>
	async Task checkSelectInitialImage()
	{
		// GetValue falls back to null, and a null Article also gives null here.
		string imageObjectIdString = (string)Article?.Values.GetValue("image", null);
		// The asset lookup is skipped for an empty ID. The result is null if the article or its
		// web project is null, or if the manager finds no asset.
		WebImageAsset currentAsset = string.IsNullOrEmpty(imageObjectIdString) ? null : Article?.WebProject?.AssetManager.GetImageAssetByObjectID(imageObjectIdString);

		// Only prompt if the image is missing or the asset disappeared
		if (string.IsNullOrEmpty(imageObjectIdString) || currentAsset == null)
		{
			// Long steps of the import run through RunLocalProgressAsync. While they run, the
			// dialog body shows the spinner and the buttons stay disabled.
			WebImageAsset newAsset = await GenericSelectionComponentHelper.QuickImportImageNew(Modal,
				true, null,
				async (t, action) => await RunLocalProgressAsync(t, action));

			// An asset the IsNullOrEmpty extension rejects is treated as a cancel.
			if (newAsset.IsNullOrEmpty())
			{
				// User cancelled – nothing to show, close the dialog
				await HidePopupCancel();
				return;
			}

			// Persist the selection into the model immediately
			if (newAsset != null && Model.Article != null)
			{
				// The value is stored as an object ID string built for the Image type.
				Model.Article.Values["image"] =
					WebHelper.BuildObjectIDString(newAsset.ObjectID, ObjectType.Image);
				// Re-render so the main content picks up the newly set image.
				await InvokeAsync(StateHasChanged);
			}
		}
	}

	/// <summary>
	/// Runs whenever the EditContext is validated. It clears old messages, lets the child add its
	/// own, has the child save its edits to the article, and then validates the article. A
	/// ValidationException, or any other exception (which is also logged), becomes a message on the
	/// article's Name field.
	/// </summary>
	void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
	{
		try
		{
			MessageStore?.Clear();
			mainComponent?.CheckIsValid(MessageStore);
			mainComponent?.SaveChanges();

			try
			{
				Model.Article?.Validate(true);
			}
			catch(ValidationException e)
			{
				MessageStore?.Add(() => Model.Article.Name, e.Message);
			}
		}
		catch(Exception e)
		{
			LogAndTraceHelper.LogError(e, null);
			MessageStore?.Add(() => Model.Article.Name, e.Message);
		}
	}

	async Task HidePopupOK()
	{
		// Storing is refused while a progress action runs.
		if (isBusy)
		{
			return;
		}

		try
		{
			// If storing fails, the dialog stays open. The error is added as a validation message
			// and NotifyValidationStateChanged is raised so the summary shows it.
			Model.Article?.Store(StoreInformation.All);
			// The ID is 0 when there is no article.
			Results.ArticleId = Model.Article?.ID ?? 0;
		}
		catch(Exception e)
		{
			LogAndTraceHelper.LogError(e, null);
			MessageStore?.Add(() => Model.Article.Name, e.Message);
			EditContext?.NotifyValidationStateChanged();
			await InvokeAsync(StateHasChanged);
			return;
		}

		// DidOkOrCancel is set before the modal closes with the result that carries the article
		// ID.
		DidOkOrCancel = true;
		await BlazoredModal.CloseAsync(ModalResult.Ok(Results));
	}

	async Task ToggleShowMode()
	{
		showMore = !showMore;
		// The child component is told as well, so it can show or hide its own extra controls.
		mainComponent?.ShowHideExtraControls(showMore);
		await InvokeAsync(StateHasChanged);
	}

	string GetButtonCss()
	{
		return "btn btn-outline-primary " + (showMore ? "active" : string.Empty);
	}

	async Task OnAdvancedMoreClick()
	{
		await AdvancedArticleSettingsEditComponentHelper.ShowAdvancedArticleSettingsEditComponent(Modal, Model.Article, null);
	}

	/// <summary>
	/// The title falls back in order: the style's intelligent UI name, then the article style's
	/// widget name, then the fixed text "Bild".
	/// </summary>
	string getTitle()
	{
		string s = Model.Article?.GetStyle()?.UINameIntelligent;

		if(!string.IsNullOrWhiteSpace(s))
		{
			return s;
		}

		s = Model.Article?.ArticleStyle?.WidgetName;

		if(!string.IsNullOrWhiteSpace(s))
		{
			return s;
		}

		return "Bild";
	}

	/// <summary>
	/// Ignored while a progress action runs; otherwise the base cancel handling closes the dialog.
	/// </summary>
	async Task HidePopupCancel()
	{
		if (isBusy)
		{
			return;
		}

		await base.HidePopupCancel();
	}

	async Task RunLocalProgressAsync(string text, Func<Task> action)
	{
		// Hands the action and text to the shared progress state, which is what isBusy and the
		// spinner read.
		await inlineProgress.RunImmediateAsync(action, text);
	}

	/// <summary>
	/// Sequence numbers are hard-coded and shared with the template methods below, so each must
	/// stay unique and fixed for render diffing. The close button is hidden while busy, and clicks
	/// outside the popup do not close it.
	/// </summary>
	protected override void BuildRenderTree(RenderTreeBuilder builder)
	{
		builder.OpenComponent<RalvenorDxPopup>(0);
		builder.AddComponentParameter(1, "AllowResize", true);
		builder.AddComponentParameter(2, "Visible", true);
		builder.AddComponentParameter(3, "ShowHeader", true);
		builder.AddComponentParameter(4, "ShowFooter", true);
		builder.AddComponentParameter(5, "ShowCloseButton", !isBusy);
		builder.AddComponentParameter(6, "MinWidth", "var(--zp-popup-min-width)");
		builder.AddComponentParameter(7, "MinHeight", "var(--zp-popup-min-height)");
		builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
		builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
		builder.AddComponentParameter(10, "Width", "min(90vw, 980px)");
		builder.AddComponentParameter(11, "Height", "auto");
		builder.AddComponentParameter(12, "AllowDrag", true);
		builder.AddComponentParameter(13, "Scrollable", false);
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		// All three templates ignore the popup info argument and render from component state.
		builder.AddAttribute(16, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderHeader));
		builder.AddAttribute(18, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderBody));
		builder.AddAttribute(47, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => renderFooter));
		builder.CloseComponent();
	}

	void renderHeader(RenderTreeBuilder builder)
	{
		builder.AddContent(17, title);
	}

	void renderBody(RenderTreeBuilder builder)
	{
		builder.OpenElement(19, "div");
		builder.AddAttribute(20, "class", "h-100");

		ShellInlineProgressState state = inlineProgress;
		// The spinner depends on IsVisible, while isBusy depends on IsRunning.
		if (state != null && state.IsVisible)
		{
			builder.OpenElement(21, "div");
			builder.AddAttribute(22, "class", "d-flex align-items-center justify-content-center p-4");
			builder.AddAttribute(23, "style", "min-height: 320px;");
			builder.AddAttribute(24, "data-testid", "zp-single-image-loading");
			builder.OpenComponent<LoadingSpinner>(25);
			builder.AddComponentParameter(26, "AlternativeText", inlineProgress.Text);
			builder.CloseComponent();
			builder.CloseElement();
		}
		else
		{
			// A valid form submit takes the same flush, validate and store path as the OK button.
			Func<EditContext, Task> onValidSubmit = _ => FlushAndValidateAndSubmitOkAsync();

			builder.OpenComponent<EditForm>(27);
			builder.AddComponentParameter(28, "id", formId);
			builder.AddComponentParameter(29, "class", "gap-3 p-3 zp-css-grid");
			// The grid row template is passed as a CSS variable that changes with validation
			// errors, symlink state and showMore.
			builder.AddComponentParameter(30, "style", "--zp-grid-rows: " + FormGridRows + ";");
			builder.AddComponentParameter(31, "EditContext", EditContext);
			builder.AddComponentParameter(32, "OnValidSubmit", EventCallback.Factory.Create(this, onValidSubmit));
			builder.AddAttribute(33, "ChildContent", (RenderFragment<EditContext>)(_ => renderFormContent));
			builder.CloseComponent();
		}

		builder.CloseElement();
	}

	void renderFormContent(RenderTreeBuilder builder)
	{
		builder.OpenComponent<DataAnnotationsValidator>(34);
		builder.CloseComponent();

		// The summary is shown only when there are errors, which matches the leading "auto" row in
		// FormGridRows.
		if (HasValidationErrors)
		{
			builder.OpenComponent<ValidationSummary>(35);
			builder.CloseComponent();
		}

		builder.OpenComponent<SymlinkInfoComponent>(36);
		builder.AddComponentParameter(37, "AttachedType", SymlinkInfoElementType.Article);
		builder.AddComponentParameter(38, "IsSymlinkOrTargetArticle", IsSymlinkOrTargetArticle);
		builder.CloseComponent();

		builder.OpenComponent<ArticleEditSingleImageMainContentComponent>(40);
		builder.AddComponentParameter(41, "Model", Model);
		// Keeps mainComponent pointing at the rendered child so the flush, validation and toggle
		// calls can reach it.
		builder.AddComponentReferenceCapture(42, value => mainComponent = (ArticleEditSingleImageMainContentComponent)value);
		builder.CloseComponent();

		if (showMore)
		{
			builder.OpenElement(43, "div");
			builder.OpenComponent<AdvancedArticleSettingsComponent>(44);
			builder.AddComponentParameter(45, "Article", Model.Article);
			builder.AddComponentParameter(46, "MoreClick", EventCallback.Factory.Create(this, OnAdvancedMoreClick));
			builder.CloseComponent();
			builder.CloseElement();
		}
	}

	void renderFooter(RenderTreeBuilder builder)
	{
		builder.OpenElement(48, "div");
		builder.AddAttribute(49, "class", "d-flex flex-grow-1 justify-content-between");

		builder.OpenElement(50, "button");
		// aria-pressed and the "active" class both reflect showMore.
		builder.AddAttribute(51, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, ToggleShowMode));
		builder.AddAttribute(52, "class", GetButtonCss());
		builder.AddAttribute(53, "style", "min-width: 0;");
		builder.AddAttribute(54, "title", "Erweiterte Einstellungen");
		builder.AddAttribute(55, "aria-pressed", showMore);
		builder.AddAttribute(56, "disabled", isBusy);
		builder.AddMarkupContent(57, "<i class=\"zp-btn-only-icon bi bi-sliders\"></i>");
		builder.CloseElement();

		builder.OpenElement(59, "div");

		builder.OpenElement(60, "button");
		builder.AddAttribute(61, "type", "button");
		builder.AddAttribute(62, "class", "btn btn-primary");
		// OK is also disabled while the base reports IsOkButtonBusy.
		builder.AddAttribute(63, "disabled", isBusy || IsOkButtonBusy);
		builder.AddAttribute(64, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, FlushAndValidateAndSubmitOkAsync));
		builder.AddContent(65, "OK");
		builder.CloseElement();

		builder.OpenElement(67, "button");
		builder.AddAttribute(68, "class", "btn btn-secondary");
		builder.AddAttribute(69, "disabled", isBusy);
		builder.AddAttribute(70, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
		builder.AddContent(71, "Abbrechen");
		builder.CloseElement();

		builder.CloseElement();
		builder.CloseElement();
	}
}
