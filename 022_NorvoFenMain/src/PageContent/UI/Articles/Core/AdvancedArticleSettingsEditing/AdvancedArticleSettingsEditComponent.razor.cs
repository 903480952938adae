/*
 * Shows a modal dialog that edits an article's advanced settings on three tabs: Allgemein,
 * Sichtbarkeit and Weiteres. Each parameter set refreshes the shared Model and creates the
 * EditContext only once. Each tab receives Article, NameRaw and the same Model, and is captured by
 * reference so validation can reach it. When the EditContext validates, HandleValidationRequested
 * lets every rendered tab check its input, then save it, then validates the article. OK closes the
 * modal with ModalResult.Ok, while Cancel, closing the popup or disposal cancels it, and
 * didOkOrCancel keeps these paths from closing twice.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Reading;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.UI.Articles.Core.AdvancedArticleSettingsEditing
{
	public sealed partial class AdvancedArticleSettingsEditComponent : RalvenorComponentBase, IAsyncDisposable
	{
		/// <summary>
		/// Created once and then reused, so validation state and field tracking survive later
		/// parameter sets.
		/// </summary>
		private EditContext editContext;
		private ValidationMessageStore messageStore;
		/// <summary>
		/// A single instance for the component's lifetime, because the EditContext is bound to this
		/// object; only its properties are reassigned.
		/// </summary>
		private readonly AdvancedArticleSettingsEditComponentModel Model = new AdvancedArticleSettingsEditComponentModel();

		[Parameter]
		public WebArticle Article { get; set; }

		[Parameter]
		public string NameRaw { get; set; }

		[Inject]
		MainFormContext Context { get; set; }

		[CascadingParameter]
		BlazoredModalInstance BlazoredModal { get; set; }

		/// <summary>
		/// Sent as the payload of ModalResult.Ok when the dialog closes with OK.
		/// </summary>
		private readonly AdvancedArticleSettingsEditComponentResult results = new AdvancedArticleSettingsEditComponentResult();

		/// <summary>
		/// This and the next two references stay null until their tab has rendered its component,
		/// which is why validation calls them with ?.
		/// </summary>
		private AdvancedSettingsGeneralComponent generalComponent;

		private AdvancedSettingsVisibilityComponent visibilityComponent;

		private AdvancedSettingsMoreComponent moreComponent;

		private const string formId = "AdvancedArticleSettingsEditForm";

		private int activeTabIndex;    // Index of the initial active tab

		/// <summary>
		/// Set before any close call, so OnPopupClosed and DisposeAsync do not issue a second
		/// cancel after OK or Cancel.
		/// </summary>
		private bool didOkOrCancel;

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			// These hooks run before Model is refreshed, so they see the values from the previous
			// parameter set.
			initiallyFill();
			updateUi();

			// A null Article stops the dialog here, after the hooks above have already run.
			Model.Article = Article ?? throw new InvalidOperationException("Artikel ist null.");
			Model.NameRaw = NameRaw;
			Model.ItemTemplateNames = new ItemTemplateManager(MainHost.Instance.ScopedTemplateContentReadController).GetItemTemplateNames(Article?.StyleName, false);
			Model.ObjectIdDropDownListValues = !string.IsNullOrWhiteSpace(NameRaw) ? new List<string> { ProducerStringHelper.MakeValidObjectID(NameRaw.Trim(), "_") ?? string.Empty } : new List<string>();

			// The check keeps a repeated parameter set from subscribing the handler a second time,
			// which would run every check and save twice per validation.
			if (this.editContext == null)
			{
				this.editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}

		/// <summary>
		/// Steps run in this order: clear, let every rendered tab check, let every rendered tab
		/// save, then validate the article. Saving runs even when a check has added messages. An
		/// exception thrown by a tab aborts the remaining steps; it is logged and reported like a
		/// validation error.
		/// </summary>
		private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args)
		{
			try
			{
				messageStore?.Clear();

				generalComponent?.CheckIsValid(messageStore);
				visibilityComponent?.CheckIsValid(messageStore);
				moreComponent?.CheckIsValid(messageStore);

				generalComponent?.SaveChanges();
				visibilityComponent?.SaveChanges();
				moreComponent?.SaveChanges();

				try
				{
					Model.Article?.Validate(true);
				}
				catch (NorvoFen.RuntimeBase.App.ValidationException ex)
				{
					// Messages are attached to the Article.Name field, so ValidationSummary lists
					// them and the context counts as invalid.
					messageStore?.Add(() => Model.Article!.Name, ex.Message);
				}
			}
			catch (Exception exception)
			{
				NorvoFen.CommonInterfaces.LogAndTraceHelper.LogError(exception);
				messageStore?.Add(() => Model.Article!.Name, exception.Message);
			}
		}

		private async Task HidePopupOK()
		{
			didOkOrCancel = true;
			// The results object becomes the payload that the caller's awaited modal Result
			// receives.
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}

		private async Task OnPopupClosed()
		{
			// The popup's Closed event also fires after the OK or Cancel paths, so the flag turns
			// only other closes into a cancel.
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		public async ValueTask DisposeAsync()
		{
			// Cancels on disposal as well, so the caller awaiting the modal Result still gets an
			// answer.
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// The popup is always Visible, so its lifetime follows the Blazored modal; with
		/// CloseOnOutsideClick false, it closes only through the buttons or the close button.
		/// </summary>
		protected override void BuildRenderTree(RenderTreeBuilder builder)
		{
			builder.OpenComponent<RalvenorDxPopup>(0);
			builder.AddAttribute(1, "AllowResize", true);
			builder.AddAttribute(2, "Visible", true);
			builder.AddAttribute(3, "ShowHeader", true);
			builder.AddAttribute(4, "ShowFooter", true);
			builder.AddAttribute(5, "ShowCloseButton", true);
			builder.AddAttribute(6, "MinWidth", "var(--zp-popup-min-width)");
			builder.AddAttribute(7, "MinHeight", "var(--zp-popup-min-height)");
			builder.AddAttribute(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddAttribute(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddAttribute(10, "Width", "var(--zp-popup-min-width)");
			builder.AddAttribute(11, "Height", "var(--zp-popup-min-height)");
			builder.AddAttribute(12, "AllowDrag", true);
			builder.AddAttribute(13, "Scrollable", true);
			builder.AddAttribute(14, "CloseOnOutsideClick", false);
			builder.AddAttribute(15, "BodyCssClass", "zp-popup-body");
			builder.AddAttribute(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header => header.AddContent(18, "Einstellungen")));
			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => renderBody));
			builder.AddAttribute(66, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => renderFooter));
			builder.CloseComponent();
		}

		private void renderBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(20, "div");
			builder.AddAttribute(21, "class", "h-100");

			builder.OpenComponent<EditForm>(22);
			builder.AddAttribute(23, "id", formId);
			builder.AddAttribute(24, "EditContext", editContext);
			// OnValidSubmit also closes with OK when the form is submitted directly and passes
			// validation.
			builder.AddAttribute(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
			builder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(context => renderForm));
			builder.CloseComponent();

			builder.CloseElement();
		}

		private void renderForm(RenderTreeBuilder builder)
		{
			// Adds attribute-based validation on Model alongside the custom
			// HandleValidationRequested checks.
			builder.OpenComponent<DataAnnotationsValidator>(27);
			builder.CloseComponent();

			builder.OpenComponent<ValidationSummary>(29);
			builder.CloseComponent();

			builder.OpenComponent<DxTabs>(31);
			// In OnDemand mode a tab's component is created only when that tab is shown, which
			// leaves unvisited tabs' references null.
			builder.AddAttribute(32, "RenderMode", TabsRenderMode.OnDemand);
			builder.AddAttribute(33, "TabsPosition", TabsPosition.Left);
			builder.AddAttribute(34, "ActiveTabIndex", activeTabIndex);
			// Stores the chosen tab so that re-rendering the dialog keeps the same tab selected.
			builder.AddAttribute(35, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => activeTabIndex = value));
			builder.AddAttribute(36, "ChildContent", (RenderFragment)renderTabPages);
			builder.CloseComponent();
		}

		/// <summary>
		/// All three tabs receive the same Model instance, so values one tab writes into Model are
		/// visible to the others.
		/// </summary>
		private void renderTabPages(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DxTabPage>(37);
			builder.AddAttribute(38, "Text", "Allgemein");
			builder.AddAttribute(39, "ChildContent", (RenderFragment)(page =>
			{
				page.OpenElement(40, "div");
				page.OpenComponent<AdvancedSettingsGeneralComponent>(41);
				page.AddAttribute(42, "Article", Article);
				page.AddAttribute(43, "NameRaw", NameRaw);
				page.AddAttribute(44, "Model", Model);
				page.AddComponentReferenceCapture(45, component => generalComponent = (AdvancedSettingsGeneralComponent)component);
				page.CloseComponent();
				page.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(47);
			builder.AddAttribute(48, "Text", "Sichtbarkeit");
			builder.AddAttribute(49, "ChildContent", (RenderFragment)(page =>
			{
				page.OpenElement(50, "div");
				page.OpenComponent<AdvancedSettingsVisibilityComponent>(51);
				page.AddAttribute(52, "Article", Article);
				page.AddAttribute(53, "NameRaw", NameRaw);
				page.AddAttribute(54, "Model", Model);
				page.AddComponentReferenceCapture(55, component => visibilityComponent = (AdvancedSettingsVisibilityComponent)component);
				page.CloseComponent();
				page.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(57);
			builder.AddAttribute(58, "Text", "Weiteres");
			builder.AddAttribute(59, "ChildContent", (RenderFragment)(page =>
			{
				page.OpenElement(60, "div");
				page.OpenComponent<AdvancedSettingsMoreComponent>(61);
				page.AddAttribute(62, "Article", Article);
				page.AddAttribute(63, "NameRaw", NameRaw);
				page.AddAttribute(64, "Model", Model);
				page.AddComponentReferenceCapture(65, component => moreComponent = (AdvancedSettingsMoreComponent)component);
				page.CloseComponent();
				page.CloseElement();
			}));
			builder.CloseComponent();
		}

		private void renderFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(67, "div");

			builder.OpenElement(68, "button");
			// type="button" keeps this button from submitting the form by itself; submission goes
			// through ValidateAndSubmitEditFormAsync with HidePopupOK.
			builder.AddAttribute(69, "type", "button");
			builder.AddAttribute(70, "class", "btn btn-primary");
			builder.AddAttribute(71, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
			builder.AddContent(72, "OK");
			builder.CloseElement();

			builder.AddMarkupContent(73, " ");

			builder.OpenElement(74, "button");
			builder.AddAttribute(75, "class", "btn btn-secondary");
			// Cancel skips validation, so the tabs' SaveChanges calls are not made on this path.
			builder.AddAttribute(76, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			builder.AddContent(77, "Abbrechen");
			builder.CloseElement();

			builder.CloseElement();
		}
	}
}
