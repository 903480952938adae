/*
 * A modal popup lets the user pick an article, or explicitly pick none, and closes with a shared
 * result object through the Blazored modal instance it gets as a cascading parameter. The embedded
 * content component reports each pick through SelectedArticleChanged, which copies page and
 * article IDs into that result and enables OK only for an article ID above zero. OK and "no
 * article" both run form validation first, where the content component checks and saves its input.
 * A flag records whether OK or cancel already ran, so closing the popup or disposing the component
 * cancels the modal only if neither has happened yet.
 */
using System;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Main.UI.Base;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect.Configuration.Content;
using NorvoFen.Main.UI.Helper;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect.Configuration;

public sealed class ArticleSelectConfigurationComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// Makes the setup in OnParametersSetAsync run only on the first parameter set, so later
	/// parameter updates keep the same edit context and message store.
	/// </summary>
	private bool everInitialized = false;
	private EditContext? editContext;
	private ValidationMessageStore? messageStore;
	private ArticleSelectConfigurationContentComponent? contentComponent = null;
	/// <summary>
	/// OK starts disabled until an article with an ID above zero is picked.
	/// </summary>
	private bool isOkButtonDisabled = true;
	/// <summary>
	/// Set by OK and by cancel; checked on popup close and on disposal to avoid a second close of
	/// the modal.
	/// </summary>
	private bool didOkOrCancel = false;
	private const string formId = "ArticleSelectConfigurationComponentForm";

	[Inject]
	private MainFormContext Context { get; set; } = null!;

	[Parameter]
	public ArticleSurfaceEditorModel Model { get; set; } = null!;

	[Parameter]
	public FieldCreationAndExchangeCombinedInformation Info { get; set; } = null!;

	/// <summary>
	/// Serves only as the object the EditContext is built around; the checks come from the content
	/// component.
	/// </summary>
	private ArticleSelectConfigurationComponentModel InternalModel { get; } = new ArticleSelectConfigurationComponentModel();

	/// <summary>
	/// Passed to the content component as its Results parameter and handed back as the modal's OK
	/// data.
	/// </summary>
	private readonly ArticleSelectConfigurationComponentResult results = new ArticleSelectConfigurationComponentResult();

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = default!;

	private void updateUi()
	{
		// Example: SelectedArticleId 0 (nothing picked yet) keeps OK disabled; 17 enables it.
		isOkButtonDisabled = (results.SelectedArticleId <= 0);
	}

	private void initiallyFill()
	{

	}

	protected override async Task OnParametersSetAsync()
	{
		await base.OnParametersSetAsync();

		if (everInitialized == false)
		{
			everInitialized = true;
			initiallyFill();
			updateUi();

			if (editContext == null)
			{
				// Created here, before the first render, because the EditForm and both submit
				// paths use this edit context.
				editContext = new EditContext(this.InternalModel);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}
	}

	/// <summary>
	/// The store is cleared first so only this round's messages remain. CheckIsValid may add
	/// messages, and SaveChanges runs in the same pass either way; an exception from either is
	/// logged and added as a message on Info, and any message makes the validation fail.
	/// </summary>
	private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
	{
		try
		{
			messageStore?.Clear();

			contentComponent?.CheckIsValid(messageStore!);

			contentComponent?.SaveChanges();
		}
		catch (System.Exception ex)
		{
			LogAndTraceHelper.LogError(ex);
			messageStore?.Add(() => Info!, ex.Message);
		}
	}

	private async Task HidePopupOK()
	{
		didOkOrCancel = true;
		// The result holds whatever the content component and the selection handler wrote into it.
		await this.BlazoredModal.CloseAsync(ModalResult.Ok(results));
	}

	private async Task HidePopupCancel()
	{
		didOkOrCancel = true;
		await this.BlazoredModal.SafeCancelAsync();
	}

	/// <summary>
	/// Turns a close by the close button, or any close that was not OK or cancel, into a cancel of
	/// the modal.
	/// </summary>
	private async Task OnPopupClosed()
	{
		if (didOkOrCancel == false)
		{
			await HidePopupCancel();
		}
	}

	/// <summary>
	/// Same guard on disposal, so a modal removed without OK or cancel still ends as cancelled.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (didOkOrCancel == false)
		{
			await this.HidePopupCancel();
		}
	}

	private Task OnSelectedArticleChanged(ArticleSelectSelectedArticleChangedEventArgs arg)
	{
		if (arg == null) throw new System.ArgumentNullException(nameof(arg));

		results.SelectedPageId = arg.SelectedPageId;
		results.SelectedArticleId = arg.SelectedArticleId;

		updateUi();

		return Task.CompletedTask;
	}

	/// <summary>
	/// Zeroes both IDs and sets WantNoArticle; the caller checks WantNoArticle before it looks at
	/// any ID.
	/// </summary>
	private Task SetNoArticle()
	{
		results.SelectedPageId = 0;
		results.SelectedArticleId = 0;
		results.WantNoArticle = true;

		return Task.CompletedTask;
	}

	/// <summary>
	/// The "no article" button submits straight away, going through the same validation as OK
	/// before closing with the result.
	/// </summary>
	private async Task SetNoArticleAndSubmitAsync()
	{
		await SetNoArticle();
		await ValidateAndSubmitEditFormAsync(editContext!, this.HidePopupOK);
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
		// Outside clicks do not close the popup; its close button does, and that close is handled
		// by OnPopupClosed.
		builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
		builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
		builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
		builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
		{
			header.AddContent(18, "Artikel auswählen");
		}));
		builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
		{
			body.OpenElement(20, "div");
			body.AddAttribute(21, "class", "h-100");
			body.OpenComponent<EditForm>(22);
			body.AddComponentParameter(23, "id", formId);
			body.AddComponentParameter(24, "EditContext", editContext);
			body.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, (EditContext e) => HidePopupOK()));
			body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
			{
				form.OpenComponent<DataAnnotationsValidator>(27);
				form.CloseComponent();
				form.OpenComponent<ValidationSummary>(29);
				form.CloseComponent();
				form.OpenElement(31, "div");
				form.AddAttribute(32, "class", "p-3");
				form.OpenComponent<ArticleSelectConfigurationContentComponent>(33);
				form.AddComponentParameter(34, "Model", Model);
				form.AddComponentParameter(35, "Results", results);
				form.AddComponentParameter(36, "SelectedArticleChanged", EventCallback.Factory.Create<ArticleSelectSelectedArticleChangedEventArgs>(this, OnSelectedArticleChanged));
				// Keeps a reference to the content component so the validation handler can call
				// it; it stays null until that component has rendered.
				form.AddComponentReferenceCapture(37, component => contentComponent = (ArticleSelectConfigurationContentComponent)component);
				form.CloseComponent();
				form.CloseElement();
			}));
			body.CloseComponent();
			body.CloseElement();
		}));
		builder.AddAttribute(38, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
		{
			footer.OpenElement(39, "button");
			footer.AddAttribute(40, "type", "button");
			footer.AddAttribute(41, "class", "btn btn-primary");
			footer.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, SetNoArticleAndSubmitAsync));
			footer.AddContent(43, "Kein Artikel");
			footer.CloseElement();
			footer.OpenElement(45, "button");
			footer.AddAttribute(46, "type", "button");
			footer.AddAttribute(47, "class", "btn btn-primary");
			// Re-evaluated on each render, so the button follows isOkButtonDisabled after every
			// selection event.
			footer.AddAttribute(48, "disabled", isOkButtonDisabled);
			footer.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext!, this.HidePopupOK)));
			footer.AddContent(50, "OK");
			footer.CloseElement();
			footer.OpenElement(52, "button");
			footer.AddAttribute(53, "class", "btn btn-secondary");
			footer.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			footer.AddContent(55, "Abbrechen");
			footer.CloseElement();
		}));
		builder.CloseComponent();
	}
}
