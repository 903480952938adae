/*
 * Builds the popup's render tree by hand: a resizable, draggable popup with header text, a body
 * and a footer. The body holds an EditForm on the shared EditContext, wrapping the content
 * component. That component gets the same Model and results objects, reports selection changes
 * back, and is captured so that validation can call into it. The OK button passes the EditContext
 * and HidePopupOK to ValidateAndSubmitEditFormAsync, while the other button cancels at once.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MultiplePageSelection.Edit
{
	using Content;

	using DevExpress.Blazor;

	using Microsoft.AspNetCore.Components;
	using Microsoft.AspNetCore.Components.Forms;
	using Microsoft.AspNetCore.Components.Rendering;
	using Microsoft.AspNetCore.Components.Web;

	using NorvoFen.Main.UI.Base;

	public sealed partial class MultiplePageSelectionEditComponent
	{
		override protected void BuildRenderTree(RenderTreeBuilder builder)
		{
			// Sequence numbers are literal constants so the renderer can match frames between
			// renders; each must stay unique in this method and must never be computed at runtime.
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
			// Outside clicks are ignored so that a stray click cannot close the dialog; closing
			// goes through the footer buttons or the popup's close button.
			builder.AddComponentParameter(14, "CloseOnOutsideClick", false);
			builder.AddComponentParameter(15, "BodyCssClass", "zp-popup-body");
			// When the popup reports it closed, OnPopupClosed cancels the modal unless OK or
			// Cancel already ran.
			builder.AddComponentParameter(16, "Closed", EventCallback.Factory.Create<PopupClosedEventArgs>(this, this.OnPopupClosed));

			builder.AddAttribute(17, "HeaderContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => headerBuilder =>
			{
				headerBuilder.AddContent(18, "Seiten auswählen");
			}));

			builder.AddAttribute(19, "BodyContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => bodyBuilder =>
			{
				bodyBuilder.OpenElement(20, "div");
				bodyBuilder.AddAttribute(21, "class", "h-100");

				bodyBuilder.OpenComponent<EditForm>(22);
				bodyBuilder.AddComponentParameter(23, "id", formId);
				// Passing EditContext instead of Model makes the form use the context created in
				// OnParametersSetAsync, so its OnValidationRequested handler runs on submit.
				bodyBuilder.AddComponentParameter(24, "EditContext", this.editContext);
				// A native submit of the form closes with OK only when validation left no messages
				// in the context.
				bodyBuilder.AddComponentParameter(25, "OnValidSubmit", EventCallback.Factory.Create<EditContext>(this, (EditContext _) => this.HidePopupOK()));
				bodyBuilder.AddAttribute(26, "ChildContent", (RenderFragment<EditContext>)(formContext => formBuilder =>
				{
					// DataAnnotationsValidator adds attribute-based checks on Model, and
					// ValidationSummary lists those together with messages added by
					// HandleValidationRequested.
					formBuilder.OpenComponent<DataAnnotationsValidator>(27);
					formBuilder.CloseComponent();

					formBuilder.OpenComponent<ValidationSummary>(29);
					formBuilder.CloseComponent();

					formBuilder.OpenElement(31, "div");
					formBuilder.AddAttribute(32, "class", "p-3");

					formBuilder.OpenComponent<MultiplePageSelectionEditContentComponent>(33);
					formBuilder.AddComponentParameter(34, "Model", this.Model);
					formBuilder.AddComponentParameter(35, "Results", this.results);
					formBuilder.AddComponentParameter(36, "SelectedPageChanged", EventCallback.Factory.Create<SelectedPageChangedEventArgs>(this, this.OnSelectedPageChanged));
					// contentComponent is filled only after the child has rendered; until then the
					// null-conditional calls in HandleValidationRequested skip it.
					formBuilder.AddComponentReferenceCapture(37, component => this.contentComponent = (MultiplePageSelectionEditContentComponent)component);
					formBuilder.CloseComponent();

					formBuilder.CloseElement();
				}));
				bodyBuilder.CloseComponent();

				bodyBuilder.CloseElement();
			}));

			builder.AddAttribute(38, "FooterContentTemplate", (RenderFragment<IPopupElementInfo>)(popupInfo => footerBuilder =>
			{
				footerBuilder.OpenElement(39, "div");

				footerBuilder.OpenElement(40, "button");
				footerBuilder.AddAttribute(41, "type", "button");
				footerBuilder.AddAttribute(42, "class", "btn btn-primary");
				footerBuilder.AddAttribute(43, "disabled", this.isOkButtonDisabled);
				// Because the button is type button, a click does not submit the form natively; it
				// validates the shared EditContext explicitly and hands over HidePopupOK as the
				// next step.
				footerBuilder.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.ValidateAndSubmitEditFormAsync(this.editContext, this.HidePopupOK)));
				footerBuilder.AddContent(45, "OK");
				footerBuilder.CloseElement();

				footerBuilder.OpenElement(47, "button");
				footerBuilder.AddAttribute(48, "class", "btn btn-secondary");
				// Cancel closes without validating or saving the content component's changes.
				footerBuilder.AddAttribute(49, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, this.HidePopupCancel));
				footerBuilder.AddContent(50, "Abbrechen");
				footerBuilder.CloseElement();

				footerBuilder.CloseElement();
			}));

			builder.CloseComponent();
		}
	}
}
