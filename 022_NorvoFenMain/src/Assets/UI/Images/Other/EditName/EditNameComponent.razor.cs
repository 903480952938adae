/*
 * Shows a modal popup where the user enters a name for a new or an existing album. The name is
 * filled once from AlternativeName or from the category with CategoryId, and each change
 * recomputes canOK, which enables the OK buttons. The EditContext's validation hook checks the
 * name against the category's own Validate. OK closes the modal with an EditNameComponentResult,
 * while Cancel, the close button and disposal all cancel it. The didOkOrCancel flag makes sure the
 * modal is closed only once.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

using Blazored.Modal;
using Blazored.Modal.Services;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.UI.Images.Other.EditName {
	public sealed class EditNameComponent : RalvenorComponentBase, IAsyncDisposable {
		private const string formId = "AssetManagementImagesEditNameComponentForm";

		private EditContext     editContext;
		private ValidationMessageStore messageStore;
		/// <summary>
		/// Set before closing the modal so that OnPopupClosed and DisposeAsync, which fire
		/// afterwards, do not cancel a dialog that has already been closed.
		/// </summary>
		private bool            didOkOrCancel;
		/// <summary>
		/// Drives the disabled state of both the visible OK button and the hidden submit button.
		/// </summary>
		private bool            canOK;

		[Inject]
		private MainFormContext   Context { get; set; }
		private EditNameComponentModel Model { get; } = new EditNameComponentModel();

		[Parameter]
		public bool IsNew  { get; set; }

		[Parameter]
		public int  CategoryId  { get; set; }

		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;
		/// <summary>
		/// Filled by HidePopupOK and handed to the caller as the data of ModalResult.Ok.
		/// </summary>
		private readonly EditNameComponentResult results = new EditNameComponentResult();
		[Parameter]
		public string[] Forbidden { get; set; }

		[Parameter]
		public string AlternativeName { get; set; }

		private string headerTitle => IsNew ? "Neues Album" : "Album umbenennen";

		/// <summary>
		/// An empty or null name, or one matching any Forbidden entry by EqualsNoCase, disables OK.
		/// When Forbidden is null, only a non-empty name is required.
		/// </summary>
		private void updateUi()
		{
			canOK = !string.IsNullOrEmpty(Model.Name)
			        && (Forbidden == null || !Forbidden.Any(f => f.EqualsNoCase(Model.Name)));
		}

		private bool _isInitiallyFilled;

		/// <summary>
		/// OnParametersSetAsync can run several times, so the flag keeps later parameter updates
		/// from overwriting what the user has typed. A non-empty AlternativeName wins. Otherwise an
		/// unknown CategoryId leaves Name null, which shows as an empty box.
		/// </summary>
		private void initiallyFill()
		{
			if (_isInitiallyFilled) {
				return;
			}

			_isInitiallyFilled = true;
			if (string.IsNullOrEmpty(AlternativeName)) {
				var category = MainHost.Instance.Project!.AssetManager!.GetAssetCategoryByID(CategoryId);
				Model.Name = category?.UINameIntelligent;
			} else {
				Model.Name = AlternativeName;
			}
		}

		/// <summary>
		/// Exposes Name to the text box with null mapped to empty. The setter recomputes canOK only
		/// when the value really changes.
		/// </summary>
		private string modelName {
			get { return Model.Name ?? string.Empty; }

			set
			{
				if (Model.Name != value) {
					Model.Name = value;
					updateUi();
				}
			}
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			initiallyFill();
			updateUi();

			// Created only once, because a new EditContext on each parameter update would drop the
			// validation handler and any stored messages.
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
				// Runs only after the first render, when the text box marked focus-me-on-load
				// exists in the page.
				await JSRuntime.InvokeAsync<string>("focusEditor");
			}

		}

		private void HandleValidationRequested(object sender, ValidationRequestedEventArgs args) {
			try {
				messageStore?.Clear();

				try {
					var project = MainHost.Instance.Project;

					// For a new album no category exists yet, so a fresh WebAssetCategory of the
					// project stands in, and the typed name is still checked by the same rules.
					var c = project.AssetManager.GetAssetCategoryByID(CategoryId) ?? new WebAssetCategory(project);
					var previousName = c.UIName;
					// The category's UIName is set only for the check. The finally block restores
					// it even when Validate throws, so validating never renames an existing album.
					try {
						c.UIName = modelName;
						c.Validate(true);
					} finally {
						c.UIName = previousName;
					}

				} catch (ValidationException e) {
					// The message is attached to the modelName field, so ValidationSummary shows
					// it and the form does not count as valid.
					messageStore?.Add(() => modelName, e.Message);
				}

			} catch (Exception e) {
				// Unexpected errors are reported to the host and also shown in the form, rather
				// than leaving the dialog without feedback.
				MainHost.Instance.NotifyAboutException(e);
				messageStore?.Add(() => modelName, e.Message);
			}
		}

		/// <summary>
		/// Even if copying the name fails, the modal still closes with an Ok result.
		/// </summary>
		private async Task HidePopupOK() {
			try {
				results.Name = Model.Name;
			} catch (Exception e) {
				MainHost.Instance.NotifyAboutException(e);
				messageStore?.Add(() => modelName, e.Message);
			}

			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}

		private async Task HidePopupCancel() {
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}

		/// <summary>
		/// Hooked to the popup's Closed event, for example the header close button. Without this
		/// call the modal would stay open, with no result for the caller.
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
		/// The sequence numbers are fixed per call site because Blazor's diffing relies on them. A
		/// new call needs a new, unused number rather than a shifted range.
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
			builder.AddComponentParameter(7, "MinHeight", "190px");
			builder.AddComponentParameter(8, "MaxWidth", "var(--zp-popup-max-width)");
			builder.AddComponentParameter(9, "MaxHeight", "var(--zp-popup-max-height)");
			builder.AddComponentParameter(10, "Width", "var(--zp-popup-min-width)");
			builder.AddComponentParameter(11, "Height", "auto");
			builder.AddComponentParameter(12, "AllowDrag", true);
			builder.AddComponentParameter(13, "Scrollable", true);
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
			{
				header.AddContent(18, headerTitle);
			}));

			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
			{
				body.OpenElement(20, "div");
				body.AddAttribute(21, "class", "h-100 p-4");
				body.OpenComponent<EditForm>(22);
				body.AddComponentParameter(23, "id", formId);
				body.AddComponentParameter(24, "EditContext", editContext);
				// Reached through the hidden submit button, for example when Enter is pressed in
				// the text box. The submit first runs validation, including
				// HandleValidationRequested.
				body.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
				body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
				{
					form.OpenComponent<DataAnnotationsValidator>(27);
					form.CloseComponent();
					form.OpenComponent<ValidationSummary>(29);
					form.CloseComponent();

					form.OpenElement(31, "div");
					form.AddAttribute(32, "class", "zp-form-control");
					form.OpenComponent<DxTextBox>(33);
					form.AddComponentParameter(34, "NullText", "");
					form.AddComponentParameter(35, "CssClass", "w-100 focus-me-on-load");
					// TextChanged fires after a pause in typing, so canOK lags slightly behind the
					// keystrokes.
					form.AddComponentParameter(36, "BindValueMode", BindValueMode.OnDelayedInput);
					form.AddComponentParameter(37, "InputId", "textName");
					form.AddComponentParameter(38, "Text", modelName);
					form.AddComponentParameter(39, "TextChanged", EventCallback.Factory.Create<string>(this, value => modelName = value));
					form.AddComponentParameter(40, "TextExpression", (Expression<Func<string>>)(() => modelName));
					form.CloseComponent();
					form.AddMarkupContent(42, "<label>Name</label>");
					form.CloseElement();

					// An invisible, unfocusable submit button makes Enter submit the form. It
					// shares canOK, so Enter does nothing while the name is empty or forbidden.
					form.OpenElement(44, "button");
					form.AddAttribute(45, "type", "submit");
					form.AddAttribute(46, "class", "d-none");
					form.AddAttribute(47, "aria-hidden", "true");
					form.AddAttribute(48, "tabindex", "-1");
					form.AddAttribute(49, "disabled", !canOK);
					form.AddContent(50, "OK");
					form.CloseElement();
				}));
				body.CloseComponent();
				body.CloseElement();
			}));

			builder.AddAttribute(51, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
			{
				footer.OpenElement(52, "button");
				footer.AddAttribute(53, "type", "button");
				footer.AddAttribute(54, "class", "btn btn-primary");
				footer.AddAttribute(55, "disabled", !canOK);
				// The click passes editContext and HidePopupOK to the base class's
				// ValidateAndSubmitEditFormAsync, instead of closing directly.
				footer.AddAttribute(56, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => ValidateAndSubmitEditFormAsync(editContext, HidePopupOK)));
				footer.AddContent(57, "OK");
				footer.CloseElement();

				footer.OpenElement(59, "button");
				footer.AddAttribute(60, "class", "btn btn-secondary");
				footer.AddAttribute(61, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
				footer.AddContent(62, "Abbrechen");
				footer.CloseElement();
			}));

			builder.CloseComponent();
		}
	}
}
