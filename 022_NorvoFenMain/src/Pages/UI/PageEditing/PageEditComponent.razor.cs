/*
 * Shows a modal dialog that edits one web page of the current project through tabbed sub-editors.
 * The static helper opens the dialog inside ModalRefCountGuard, passing the page id, the tab to
 * start on and an attribute search text. It hands back a result only when the dialog was
 * confirmed. The component looks up the page, wraps the shared model in one EditContext and
 * renders a popup with an EditForm over five tabs. On a validation request each child editor
 * checks and then writes its edits, and the page validates itself. OK stores the page and closes
 * with its id; Cancel, the close button and disposal all end in one cancel, guarded by
 * didOkOrCancel.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.PageEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBusinessLogic.Display;
using NorvoFen.RuntimeBusinessLogic.Rendering.Algorithms.Constructor;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Source.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.Source.File;
using NorvoFen.RuntimeBusinessLogic.Webbing.Source.Urls;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.LicensingV17;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Source.Form;

namespace NorvoFen.Main.Pages.UI.PageEditing
{
	/// <summary>
	/// The single instance is passed as Model to every tab component, so all tabs read and edit the
	/// same Page; Page is filled in OnParametersSetAsync before rendering.
	/// </summary>
	public sealed class PageEditComponentModel
	{
		public WebPage? Page { get; set; }
		public List<string> FolderNameList { get; set; } = new();
		public List<string> FileNameList { get; set; } = new();
		public List<string> FileTypeList { get; set; } = new();
	}

	public sealed class PageEditComponentResult
	{
		/// <summary>
		/// Stays 0 unless HidePopupOK stored the page; it then takes Model.Page.ID, or 0 when Page
		/// is null.
		/// </summary>
		public int PageId { get; set; } = 0;
	}

	public static class PageEditComponentHelper
	{
		/// <summary>
		/// Returns null for any unconfirmed close (Cancel, close button, disposal); otherwise the
		/// PageEditComponentResult passed to ModalResult.Ok in HidePopupOK.
		/// </summary>
		public static async Task<PageEditComponentResult?> ShowPageEditComponentIntelli(
			this IModalService modal,
			int pageId,
			StartAtPage? startAtPage,
			string? initialAttributeSearchText = null)
		{
			var res = await modal.ShowPageEditComponent(pageId, startAtPage, initialAttributeSearchText);
			return res.Confirmed == true ? res.GetData<PageEditComponentResult>() : null;
		}

		private static async Task<ModalResult> ShowPageEditComponent(
			this IModalService modal,
			int pageId,
			StartAtPage? startAtPage,
			string? initialAttributeSearchText)
		{
			// Both showing and awaiting the modal run inside the guard callback, so the guarded
			// region lasts until the dialog's result arrives.
			var result = await ModalRefCountGuard.GuardCallAsync(async () =>
			   {
				   var options = new ModalOptions()
				   {
					   UseCustomLayout = true
				   };

				   // nameof keeps these keys tied to the component's [Parameter] property names,
				   // so renaming a property cannot silently break the binding.
				   var parameters = new ModalParameters
				   {
					   { nameof(PageEditComponent.PageId), pageId },
					   { nameof(PageEditComponent.StartAtPage), startAtPage },
					   { nameof(PageEditComponent.InitialAttributeSearchText), initialAttributeSearchText }
				   };

				   // The title is empty because RalvenorDxPopup draws its own header under
				   // UseCustomLayout.
				   var reference = modal.Show<PageEditComponent>(string.Empty, parameters, options);
				   // Completes only when the component calls CloseAsync or SafeCancelAsync on its
				   // BlazoredModalInstance.
				   var result = await reference.Result;
				   return result;
			   });

			return result;
		}


	}

	public sealed class PageEditComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private EditContext? editContext;
		private ValidationMessageStore? messageStore;

		/// <summary>
		/// Set by AddComponentReferenceCapture in buildTabs once a tab's content has rendered;
		/// until then they are null and the null-conditional calls skip that tab's checks and
		/// saves.
		/// </summary>
		PageEditAttributesComponent? attributesComponent;
		PageEditOpenGraphComponent? openGraphComponent;
		PageEditPageComponent? pageComponent;
		PageEditPermissionsComponent? permissionsComponent;
		PageEditSeoComponent? seoComponent;

		[Parameter]
		public int PageId { get; set; }

		[Parameter]
		public StartAtPage? StartAtPage { get; set; }

		[Parameter]
		public string? InitialAttributeSearchText { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;

		[Inject]
		private MainFormContext Context { get; set; } = null!;

		private PageEditComponentModel Model { get; } = new();

		private readonly PageEditComponentResult results = new();

		/// <summary>
		/// Indexes follow the tab order in buildTabs: 0 Name, 1 SEO, 2 Social Media, 3 Attribute, 4
		/// Berechtigungen.
		/// </summary>
		private int activeTabIndex = 0;

		private bool showVisibility = false; // Sichtbarkeit wird in dieser Dialogbox nicht mehr editiert.

		private bool showPermissions = false;

		private const string formId = "PageEditForm";

		/// <summary>
		/// Set before closing, so the later Closed event and DisposeAsync do not cancel a second
		/// time after OK or Cancel.
		/// </summary>
		private bool didOkOrCancel = false;



		/// <summary>
		/// Runs on every parameter update, so the license flags and the page are re-read each time;
		/// a missing page throws instead of opening an empty editor.
		/// </summary>
		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();
			initiallyFill();
			updateUi();

			WebPage? webPage = MainHost.Instance.Project.PageManager.GetPageByID(PageId);
			Model.Page = webPage ?? throw new InvalidOperationException($"Seite mit ID {PageId} nicht gefunden.");

			// The EditContext is created only once, so the validation handler is subscribed once
			// and the message store stays bound to the same context across re-renders.
			if (editContext == null)
			{
				editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}

		protected override async Task OnAfterRenderAsync(bool firstRender)
		{
			await base.OnAfterRenderAsync(firstRender);

			if (firstRender)
			{
				// For example, StartAtPage.OpenGraph gives index 2 (Social Media); null or any
				// other value keeps the current index, 0 by default.
				activeTabIndex = StartAtPage switch
				{
					NorvoFen.Main.Pages.UI.PageEditing.StartAtPage.Seo => 1,
					NorvoFen.Main.Pages.UI.PageEditing.StartAtPage.OpenGraph => 2,
					NorvoFen.Main.Pages.UI.PageEditing.StartAtPage.Attributes => 3,
					_ => activeTabIndex
				};

				// activeTabIndex changes after the first render, so a re-render is needed for
				// DxTabs to switch to the chosen tab.
				await InvokeAsync(StateHasChanged);
			}
		}

		void updateUi()
		{

		}

		/// <summary>
		/// The permissions tab needs the UserManagement feature, an enabled user management and a
		/// current user that is not flagged non-admin; a null CurrentUser makes the comparison
		/// false, so the tab stays visible in that case.
		/// </summary>
		private void initiallyFill()
		{
			showVisibility = LicenseManager.Instance.HasFeature(FeatureTypes.Detail2Visibility);

			showPermissions = LicenseManager.Instance.HasFeature(FeatureTypes.UserManagement);
			if (showPermissions == true)
			{
				if (MainHost.Instance.Project.SettingsGeneral.CurrentUser?.IsAdministrator == false
					|| MainHost.Instance.Project.SettingsGeneral.UserManagementDisabled == true)
				{
					showPermissions = false;
				}
			}
		}

		/// <summary>
		/// Every check runs before any save, and Page.Validate runs last so it sees the values the
		/// editors just wrote. Any message left in the store makes the EditContext invalid, which
		/// keeps EditForm from raising OnValidSubmit.
		/// </summary>
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				messageStore?.Clear();

				attributesComponent?.CheckIsValid(messageStore);
				openGraphComponent?.CheckIsValid(messageStore);
				pageComponent?.CheckIsValid(messageStore);
				permissionsComponent?.CheckIsValid(messageStore);
				seoComponent?.CheckIsValid(messageStore);

				attributesComponent?.SaveChanges();
				openGraphComponent?.SaveChanges();
				pageComponent?.SaveChanges();
				permissionsComponent?.SaveChanges();
				seoComponent?.SaveChanges();

				try
				{
					Model.Page?.Validate(true);
				}
				catch (NorvoFen.RuntimeBase.App.ValidationException ex)
				{
					// Page-level validation errors are attached to the Name field, because the
					// page has no finer field to bind them to.
					messageStore?.Add(() => Model.Page!.Name, ex.Message);
				}
			}
			catch (Exception ex)
			{
				// Unexpected errors are reported and also added as messages, so the form counts as
				// invalid instead of closing.
				MainHost.Instance.NotifyAboutException(ex);
				messageStore?.Add(() => Model.Page!.Name, ex.Message);
			}
		}

		private async Task HidePopupOK()
		{
			try
			{
				// If storing fails, the return below keeps the dialog open with the error shown
				// and didOkOrCancel unset.
				Model.Page?.Store(StoreInformation.All);
				results.PageId = Model.Page?.ID ?? 0;
			}
			catch (Exception ex)
			{
				MainHost.Instance.NotifyAboutException(ex);
				messageStore?.Add(() => Model.Page!.Name, ex.Message);
				return;
			}

			didOkOrCancel = true;
			var modalResult = ModalResult.Ok(results);
			await BlazoredModal.CloseAsync(modalResult);
		}

		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Closed is also raised by the header close button, and there the dialog still has to end
		/// as a cancel so the awaiting caller gets a result.
		/// </summary>
		private async Task OnPopupClosed()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// Disposing the dialog without OK or Cancel cancels it as well, so the modal's awaited
		/// result is still completed.
		/// </summary>
		public async ValueTask DisposeAsync()
		{
			if (!didOkOrCancel)
			{
				await HidePopupCancel();
			}
		}

		/// <summary>
		/// Raised by the Name tab; only the SEO tab reacts, and only if it has already rendered.
		/// </summary>
		private void OnNeedRebuildOthers()
		{
			seoComponent?.RebuildLists();
		}

		/// <summary>
		/// Sequence numbers stay unique fixed literals across header (18), body (20–84) and footer
		/// (86–95) so the render diff can match frames; new elements need unused numbers.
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
			builder.AddComponentParameter(7, "MinHeight", "min(90vw, 700px)");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(11, "Height", "min(90vw, 700px)");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			// Outside clicks are ignored, so only the buttons or the close button can end the
			// dialog and pass through didOkOrCancel.
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));
			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => header => header.AddContent(18, "Seite")));
			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildBody));
			builder.AddAttribute(85, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(_ => buildFooter));
			builder.CloseComponent();
		}

		private void buildBody(RenderTreeBuilder builder)
		{
			builder.OpenElement(20, "div");
			builder.AddAttribute(21, "class", "h-100");
			builder.OpenComponent<EditForm>(22);
			builder.AddComponentParameter(23, "id", formId);
			builder.AddComponentParameter(24, "EditContext", editContext);
			// Reached only after validation succeeds; HidePopupOK then stores the page and closes.
			builder.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, async _ => await HidePopupOK()));
			builder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(_ => buildForm));
			builder.CloseComponent();
			builder.CloseElement();
		}

		private void buildForm(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DataAnnotationsValidator>(27);
			builder.CloseComponent();
			builder.OpenComponent<ValidationSummary>(29);
			builder.CloseComponent();

			builder.OpenComponent<DxTabs>(31);
			// Tab content is rendered when a tab is first shown, so the captured references of
			// unvisited tabs can stay null.
			builder.AddComponentParameter(32, "RenderMode", TabsRenderMode.OnDemand);
			builder.AddComponentParameter(33, "TabsPosition", TabsPosition.Left);
			builder.AddComponentParameter(34, "ActiveTabIndex", activeTabIndex);
			// Writing the index back keeps re-renders on the tab the user chose instead of
			// returning to the start tab.
			builder.AddComponentParameter(35, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => { activeTabIndex = value; }));
			builder.AddAttribute(36, "ChildContent", (RenderFragment)buildTabs);
			builder.CloseComponent();
		}

		private void buildTabs(RenderTreeBuilder builder)
		{
			builder.OpenComponent<DxTabPage>(37);
			builder.AddComponentParameter(38, "Text", "Name");
			builder.AddAttribute(39, "ChildContent", (RenderFragment)(tab =>
			{
				tab.OpenElement(40, "div");
				tab.OpenComponent<PageEditPageComponent>(41);
				tab.AddComponentParameter(42, "PageId", PageId);
				tab.AddComponentParameter(43, "Model", Model);
				// Only the Name tab receives this callback, which asks the SEO tab to rebuild its
				// lists.
				tab.AddComponentParameter(44, "NeedRebuildOthers", EventCallback.Factory.Create(this, OnNeedRebuildOthers));
				tab.AddComponentReferenceCapture(45, value => pageComponent = (PageEditPageComponent)value);
				tab.CloseComponent();
				tab.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(47);
			builder.AddComponentParameter(48, "Text", "SEO");
			builder.AddAttribute(49, "ChildContent", (RenderFragment)(tab =>
			{
				tab.OpenElement(50, "div");
				tab.OpenComponent<PageEditSeoComponent>(51);
				tab.AddComponentParameter(52, "PageId", PageId);
				tab.AddComponentParameter(53, "Model", Model);
				tab.AddComponentReferenceCapture(54, value => seoComponent = (PageEditSeoComponent)value);
				tab.CloseComponent();
				tab.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(56);
			builder.AddComponentParameter(57, "Text", "Social Media");
			builder.AddAttribute(58, "ChildContent", (RenderFragment)(tab =>
			{
				tab.OpenElement(59, "div");
				tab.OpenComponent<PageEditOpenGraphComponent>(60);
				tab.AddComponentParameter(61, "PageId", PageId);
				tab.AddComponentParameter(62, "Model", Model);
				tab.AddComponentReferenceCapture(63, value => openGraphComponent = (PageEditOpenGraphComponent)value);
				tab.CloseComponent();
				tab.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(65);
			builder.AddComponentParameter(66, "Text", "Attribute");
			builder.AddAttribute(67, "ChildContent", (RenderFragment)(tab =>
			{
				tab.OpenElement(68, "div");
				tab.AddAttribute(69, "class", "h-100");
				tab.OpenComponent<PageEditAttributesComponent>(70);
				tab.AddComponentParameter(71, "PageId", PageId);
				tab.AddComponentParameter(72, "Model", Model);
				// The initial search text goes only to the Attribute tab, the tab
				// StartAtPage.Attributes opens.
				tab.AddComponentParameter(73, "InitialSearchText", InitialAttributeSearchText);
				tab.AddComponentReferenceCapture(74, value => attributesComponent = (PageEditAttributesComponent)value);
				tab.CloseComponent();
				tab.CloseElement();
			}));
			builder.CloseComponent();

			builder.OpenComponent<DxTabPage>(76);
			builder.AddComponentParameter(77, "Text", "Berechtigungen");
			// Hidden unless initiallyFill allowed permissions for this license and user.
			builder.AddComponentParameter(78, "Visible", showPermissions);
			builder.AddAttribute(79, "ChildContent", (RenderFragment)(tab =>
			{
				tab.OpenElement(80, "div");
				tab.OpenComponent<PageEditPermissionsComponent>(81);
				tab.AddComponentParameter(82, "PageId", PageId);
				tab.AddComponentParameter(83, "Model", Model);
				tab.AddComponentReferenceCapture(84, value => permissionsComponent = (PageEditPermissionsComponent)value);
				tab.CloseComponent();
				tab.CloseElement();
			}));
			builder.CloseComponent();
		}

		private void buildFooter(RenderTreeBuilder builder)
		{
			builder.OpenElement(86, "button");
			builder.AddAttribute(87, "type", "button");
			builder.AddAttribute(88, "class", "btn btn-primary");
			// type=button keeps the browser from submitting the form directly; the click hands
			// editContext and HidePopupOK to ValidateAndSubmitEditFormAsync instead.
			builder.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
			builder.AddContent(90, "OK");
			builder.CloseElement();

			builder.OpenElement(92, "button");
			builder.AddAttribute(93, "class", "btn btn-secondary");
			// Cancel closes without storing the page, so the helper returns null.
			builder.AddAttribute(94, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
			builder.AddContent(95, "Abbrechen");
			builder.CloseElement();
		}
	}
}
