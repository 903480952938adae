/*
 * Shows a modal popup that asks for a folder name. The header and the OK flow are the same for
 * creating a new folder and for renaming one; only the title depends on IsNew. The text box writes
 * into Model.Name, and the footer's OK button submits the EditForm through its form id. A valid
 * submit copies the name into the result and closes with Ok. The cancel button, the popup's Closed
 * event and disposal all cancel, and didOkOrCancel makes sure only one close happens.
 */
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;

namespace NorvoFen.Main.MainMaui.Components.Files.Other.EditName
{
	public sealed class EditNameComponent : RalvenorComponentBase, IAsyncDisposable
	{
		private readonly EditNameComponentModel Model = new EditNameComponentModel();

		private readonly EditNameComponentResult results = new EditNameComponentResult();
		[Inject]
		private MainFormContext Context { get; set; } = null!;
		[Parameter]
		public bool IsNew { get; set; } = false;
		[Parameter]
		public int CategoryId { get; set; } = 0;
		[Parameter]
		public string[]? Forbidden { get; set; } = null;
		[Parameter]
		public string? AlternativeName { get; set; } = null;
		[CascadingParameter]
		private BlazoredModalInstance BlazoredModal { get; set; } = default!;
		/// <summary>
		/// Picks the header text: "Neuer Ordner" when IsNew is true, otherwise "Ordner umbenennen".
		/// </summary>
		private string headerTitle
		{
			get
			{
				if (IsNew)
				{
					return "Neuer Ordner";
				}
				else
				{
					return "Ordner umbenennen";
				}
			}
		}
		private EditContext? editContext;
		private ValidationMessageStore? messageStore;
		private bool didOkOrCancel = false;
		private void updateUi()
		{
		}
		private void initiallyFill()
		{
		}

		protected override async Task OnParametersSetAsync()
		{
			await base.OnParametersSetAsync();

			this.initiallyFill();

			this.updateUi();
			// Created only on the first parameter set, so later parameter updates keep the same
			// context, subscription and message store that the EditForm is bound to.
			if (editContext == null)
			{
				editContext = new EditContext(Model);
				editContext.OnValidationRequested += HandleValidationRequested;
				messageStore = new ValidationMessageStore(editContext);
			}
		}
		/// <summary>
		/// Runs on each validation request and clears this component's own messages. Errors from
		/// DataAnnotationsValidator are kept in that validator's separate store. Exceptions are
		/// reported to the host, not thrown.
		/// </summary>
		private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
		{
			try
			{
				if (messageStore != null)
				{
					messageStore.Clear();
				}
			}
			catch (Exception exc)
			{
				MainHost.Instance.NotifyAboutException(exc);
			}
		}




		/// <summary>
		/// Links the footer's OK button, which sits outside the form markup, to the EditForm
		/// through the HTML form attribute. It must match the id passed at sequence 23.
		/// </summary>
		const string formId = "AssetManagementEditNameComponentForm";
		private async Task HidePopupOK()
		{
			// Copied before closing so the Ok payload carries what was typed. It can be null if
			// the text box was never changed.
			results.Name = Model.Name;
			didOkOrCancel = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(results));
		}
		private async Task HidePopupCancel()
		{
			didOkOrCancel = true;
			await BlazoredModal.SafeCancelAsync();
		}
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
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, OnPopupClosed));

			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(context => header =>
			{
				// AddContent HTML-encodes the title text, unlike the AddMarkupContent calls used
				// elsewhere.
				header.AddContent(18, headerTitle);
			}));

			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(context => body =>
			{
				body.OpenElement(20, "div");
				body.AddAttribute(21, "data-bs-theme", "light");
				body.OpenComponent<EditForm>(22);
				body.AddComponentParameter(23, "id", formId);
				body.AddComponentParameter(24, "EditContext", editContext);
				// Called only after validation passes. The EditContext argument is discarded and
				// the popup closes with Ok.
				body.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, _ => HidePopupOK()));
				body.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => form =>
				{
					form.OpenComponent<DataAnnotationsValidator>(27);
					form.CloseComponent();
					form.AddMarkupContent(28, "\n\t\t\t\t");
					form.OpenComponent<ValidationSummary>(29);
					form.CloseComponent();
					// This nested fragment renders through its own builder, so sequences 40–44
					// here do not collide with the outer numbers.
					form.OpenComponent<DxTextBox>(40);
					form.AddComponentParameter(41, "CssClass", "w-100");
					form.AddComponentParameter(42, "Text", Model.Name);
					// Binds the text box by hand: Text shows Model.Name, and TextChanged writes
					// each new value back into it.
					form.AddComponentParameter(43, "TextChanged", EventCallback.Factory.Create<string>(this, value => Model.Name = value));
					form.CloseComponent();
					form.AddMarkupContent(44, "<label>Name</label>");
				}));
				body.CloseComponent();
				body.CloseElement();
			}));

			builder.AddAttribute(30, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(context => footer =>
			{
				footer.OpenElement(31, "button");
				footer.AddAttribute(32, "class", "btn btn-primary");
				// A button with no type inside a form acts as a submit button. The form attribute
				// makes this footer button submit the EditForm, which runs validation and then
				// OnValidSubmit.
				footer.AddAttribute(33, "form", formId);
				footer.AddContent(34, "OK");
				footer.CloseElement();
				footer.AddMarkupContent(35, "\n\t\t");
				footer.OpenElement(36, "button");
				footer.AddAttribute(37, "class", "btn btn-secondary");
				// Cancels without submitting, so any typed name is dropped.
				footer.AddAttribute(38, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, HidePopupCancel));
				footer.AddContent(39, "Abbrechen");
				footer.CloseElement();
			}));

			builder.CloseComponent();
		}
	}
}
